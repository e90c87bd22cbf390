// Stand-in for the engine (UnityEngine), not the real engine: cameras, lights, renderers, animation,
// particles and audio with the members that the game's scripts use. Nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A perspective camera with a screen of pixelWidth by pixelHeight.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, farClipPlane = 1000f;
        public int pixelWidth = 1280, pixelHeight = 720;

        /// <summary>The camera tagged MainCamera.</summary>
        public static Camera main { get { return Host.Components<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }

        float Tan { get { return (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
        float Aspect { get { return (float)pixelWidth / pixelHeight; } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((v.x / (v.z * Tan * Aspect) + 1f) * pixelWidth / 2f, (v.y / (v.z * Tan) + 1f) * pixelHeight / 2f, v.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 d = new Vector3((position.x * 2f / pixelWidth - 1f) * Tan * Aspect, (position.y * 2f / pixelHeight - 1f) * Tan, 1f);
            return new Ray(transform.position, transform.rotation * d);
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public Color color = Color.white;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        Material own;
        public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        AnimationCurve width = new AnimationCurve();

        public int positionCount { get { return points.Length; } set { System.Array.Resize(ref points, value); } }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) { return points[index]; }
        /// <summary>As in the engine, this gives a copy: changing it leaves the line as it is.</summary>
        public AnimationCurve widthCurve { get { return new AnimationCurve(width.keys); } set { width = value; } }
    }

    public class AnimationCurve
    {
        public readonly List<(float time, float value)> keys;
        public AnimationCurve() { keys = new List<(float, float)>(); }
        internal AnimationCurve(List<(float, float)> keys) { this.keys = keys.ToList(); }
        public int AddKey(float time, float value) { keys.Add((time, value)); return keys.Count - 1; }
    }

    /// <summary>
    /// Plays states by name. A state that the host gave a clip lasts that long and, where the clip has
    /// an event at its end, calls that method on its object when it ends.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, (float length, string endEvent)> clips = new Dictionary<string, (float, string)>();
        string state;
        float stateTime;
        bool ended;

        public void AddClip(string stateName, float length, string endEvent) { clips[stateName] = (length, endEvent); }

        /// <summary>Starts the state, unless it is playing already.</summary>
        public void Play(string stateName)
        {
            if (stateName == state && !ended) return;
            state = stateName;
            stateTime = 0f;
            ended = false;
        }

        internal void Tick(float dt)
        {
            if (state == null || ended || !clips.TryGetValue(state, out var clip)) return;
            stateTime += dt;
            if (stateTime < clip.length) return;
            ended = true;
            if (clip.endEvent != null) SendMessage(clip.endEvent);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioClip : Object { }

    /// <summary>No sound device here: a source keeps what it last played and whether it plays.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public AudioClip lastPlayed { get; private set; }
        public void Play() { isPlaying = clip != null; lastPlayed = clip; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
    }

    public class Sprite : Object { }
}
