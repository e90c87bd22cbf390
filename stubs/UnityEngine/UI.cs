// Stand-in for the engine's UI (UnityEngine.UI and UnityEngine.EventSystems), not the real one:
// the members that the game's scripts use, and the button clicks and drags that the host sends.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : Behaviour
    {
        internal static Selectable selected;
        public bool interactable = true;
        public Image image;
        public void Select() { selected = this; }
    }

    public class Button : Selectable
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>A click runs the button's calls while it is active and interactable.</summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }

        /// <summary>The calls set on the button in the scene: a method by name on a target, with its arguments.</summary>
        public class ButtonClickedEvent
        {
            public readonly List<(Component target, string method, object[] arguments)> calls = new List<(Component, string, object[])>();

            public void AddPersistentListener(Component target, string method, params object[] arguments) { calls.Add((target, method, arguments)); }

            public void Invoke()
            {
                foreach (var call in calls) Host.Call(call.target, call.method, call.arguments);
            }
        }
    }

    public class Slider : Selectable
    {
        float current;
        public float minValue = 0f, maxValue = 1f;
        public float value { get { return current; } set { current = Math.Clamp(value, minValue, maxValue); } }
    }

    public class Dropdown : Selectable
    {
        int current;
        public Text captionText;
        public List<OptionData> options = new List<OptionData>();

        /// <summary>Picking an entry shows its text in the caption.</summary>
        public int value
        {
            get { return current; }
            set
            {
                current = value;
                if (captionText != null && value < options.Count) captionText.text = options[value].text;
            }
        }

        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public enum LoadSceneMode { Single }

    /// <summary>A load takes effect at the end of the frame: every object not kept goes, then the host builds the new scene.</summary>
    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(int sceneBuildIndex) { Host.pendingScene = sceneBuildIndex; }

        public static void LoadScene(string sceneName)
        {
            int index = Array.IndexOf(Host.Scenes, sceneName);
            if (index < 0) Console.WriteLine("Scene '" + sceneName + "' is not in the build settings.");
            else Host.pendingScene = index;
        }

        public static Scene GetActiveScene() { return new Scene { name = Host.Scenes[Host.activeScene], buildIndex = Host.activeScene }; }

        internal static void Loaded(Scene scene) { sceneLoaded?.Invoke(scene, LoadSceneMode.Single); }
    }
}
