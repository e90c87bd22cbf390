// Stand-in for the engine (UnityEngine), not the real engine: the host part that runs the frames,
// the scripts' messages, timers, destruction and scene loads. The example drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        sealed class Timer { public double due; public Object owner; public Action action; }

        /// <summary>The build settings: scene names in build index order.</summary>
        public static string[] Scenes = new string[0];
        internal static int activeScene = -1, pendingScene = -1;
        internal static double time;
        static List<GameObject> objects = new List<GameObject>();
        static List<Timer> timers = new List<Timer>();
        static List<Object> toDestroy = new List<Object>();
        static List<MonoBehaviour> unawoken = new List<MonoBehaviour>();
        static int deferring;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>A fresh start of the program: no objects, no time, settings read again from their file.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList()) Kill(o);
            objects = new List<GameObject>();
            timers = new List<Timer>();
            toDestroy = new List<Object>();
            unawoken = new List<MonoBehaviour>();
            time = 0;
            activeScene = pendingScene = -1;
            Time.timeScale = 1f;
            Input.Hold();
            Physics.touching.Clear();
            PlayerPrefs.Reload();
        }

        /// <summary>Loads the first scene at once.</summary>
        public static void Start(int scene) { Load(scene); }

        /// <summary>Keeps an object out of the scene, as a prefab: not found, not updated, only copied.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject o in go.Tree()) { o.inScene = false; objects.Remove(o); }
            return go;
        }

        /// <summary>Every object of the scene, active or not.</summary>
        public static IEnumerable<GameObject> Objects() { return Live().ToList(); }

        public static void Frames(int count, params KeyCode[] keys)
        {
            Input.Hold(keys);
            for (int i = 0; i < count; i++) Frame();
            Input.Hold();
        }

        /// <summary>One frame of 0.02 s of game time with one physics step.</summary>
        public static void Frame()
        {
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            time += Time.deltaTime;
            Starts();
            if (Time.timeScale > 0f)
            {
                Each("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            Starts();
            Each("Update");
            foreach (Animator a in Components<Animator>()) a.Tick(Time.deltaTime);
            foreach (Timer t in timers.Where(t => t.due <= time + 1e-6).OrderBy(t => t.due).ToList())
            {
                if (t.owner == null) timers.Remove(t);
                else if (Host.GameObjectOf(t.owner).activeInHierarchy) { timers.Remove(t); t.action(); }
            }
            foreach (Object o in toDestroy.ToList()) Kill(o);
            toDestroy.Clear();
            if (pendingScene >= 0) Load(pendingScene);
            Input.EndFrame();
        }

        static void Load(int index)
        {
            pendingScene = -1;
            foreach (GameObject o in Live().Where(o => !o.kept).ToList()) Kill(o);
            activeScene = index;
            Deferred(() => SceneManager.Loaded(new Scene { name = Scenes[index], buildIndex = index }));
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(o => !o.destroyed); }

        /// <summary>The components of that type on active objects, but for disabled behaviours.</summary>
        public static List<T> Components<T>() where T : Component
        {
            return Live().Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().Where(c => !(c is Behaviour b) || b.enabled).ToList();
        }

        internal static GameObject GameObjectOf(Object o) { return o is Component c ? c.gameObject : (GameObject)o; }

        internal static void Register(GameObject o) { o.inScene = true; objects.Add(o); }

        // Objects made while the host builds a scene, or while an object is copied, get their fields
        // first: their Awake comes when that is done, in the order they were made.
        static void Deferred(Action make)
        {
            deferring++;
            try { make(); }
            finally { deferring--; }
            if (deferring > 0) return;
            List<MonoBehaviour> list = unawoken;
            unawoken = new List<MonoBehaviour>();
            foreach (MonoBehaviour b in list) Awake(b);
        }

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            if (deferring > 0) unawoken.Add(b);
            else Awake(b);
        }

        static void Awake(MonoBehaviour b)
        {
            if (b.awoken || b.destroyed || !b.gameObject.inScene || !b.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        internal static void Awaken(GameObject go)
        {
            if (deferring > 0) return;
            foreach (GameObject o in go.Tree().ToList())
                foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>()) Awake(b);
        }

        static void Starts()
        {
            foreach (MonoBehaviour b in Components<MonoBehaviour>().Where(b => b.awoken && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Components<MonoBehaviour>().Where(b => b.started))
                if (b.isActiveAndEnabled) Call(b, message);
        }

        /// <summary>Calls a script's method by name, private ones too; an exception is printed and the frame goes on.</summary>
        internal static bool Call(Component target, string name, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name, args.Length), out MethodInfo m))
            {
                m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[(type, name, args.Length)] = m;
            }
            if (m == null) return false;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + " in " + type.Name + "." + name + ": " + e.InnerException.Message);
            }
            return true;
        }

        /// <summary>Runs an action after that much game time, unless its owner is gone by then.</summary>
        internal static void Schedule(Object owner, float seconds, Action action)
        {
            timers.Add(new Timer { due = time + seconds, owner = owner, action = action });
        }

        internal static void Destroy(Object obj) { if (obj) toDestroy.Add(obj); }

        static void Kill(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.parent = null;
                foreach (GameObject o in go.Tree().ToList())
                {
                    foreach (Component c in o.components.ToList()) Ending(c);
                    o.destroyed = true;
                    foreach (Component c in o.components) c.destroyed = true;
                    objects.Remove(o);
                }
            }
            else if (obj is Component c)
            {
                Ending(c);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        // As in the engine, a script that was awake hears OnDestroy once, before it is gone.
        static void Ending(Component c) { if (c is MonoBehaviour b && b.awoken && !b.destroyed) Call(b, "OnDestroy"); }

        // Copies the object with its children and components; the copy's fields that point inside the
        // original point inside the copy.
        internal static T Clone<T>(T original, Transform parent, Func<GameObject, Vector3> place) where T : Object
        {
            GameObject source = GameObjectOf(original);
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = null;
            Deferred(() =>
            {
                copy = Copy(source, parent, map);
                copy.name = source.name + "(Clone)";
                copy.transform.position = place(source);
                foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                    for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            object value = f.GetValue(pair.Key);
                            if (value is Object o && map.TryGetValue(o, out Object inside)) value = inside;
                            else if (value is Array a) value = a.Clone();
                            f.SetValue(pair.Value, value);
                        }
            });
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.parent = parent;
            foreach (Component c in source.components.Where(c => !(c is Transform)).ToList()) map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children.ToList()) Copy(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}
