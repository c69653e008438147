// Stand-in for Unity's engine core: objects, components, transforms and the player loop (lifecycle
// messages found by name, coroutines, Invoke, scene loading). Unity can't be had here; the start
// (host/) registers the build list and runs the frames. Not Unity's code: written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied, and only its own components: children are not
            // copied, unlike Unity, which copies the whole hierarchy.
            return Engine.Clone((GameObject)original);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Clone((GameObject)original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform(this);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            Engine.WakeAll();
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Engine.Wake(this);
            return component;
        }

        public void SendMessage(string methodName, object value = null)
        {
            int receivers = value == null ? Engine.Send(this, methodName) : Engine.Send(this, methodName, value);
            if (receivers == 0)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        internal Component CopyTo(GameObject copy)
        {
            Component component = (Component)MemberwiseClone();
            component.gameObject = copy;
            component.awoken = component.started = false;
            return component;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, body = routine });
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.routines.RemoveAll(r => r.body == routine);
        }

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(InvokeLater(methodName, time));
        }

        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// World values only: a child keeps its own position, scale and angles, and is active only
    /// while its parent is.
    /// </summary>
    public class Transform
    {
        public readonly GameObject gameObject;
        public Transform parent;
        public Vector3 position, localScale = Vector3.one;
        Vector3 angles;

        internal Transform(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public Vector3 eulerAngles
        {
            get { return new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)); }
            set { angles = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return eulerAngles; }
            set { eulerAngles = value; }
        }

        public Quaternion rotation
        {
            get { return new Quaternion { eulerAngles = eulerAngles }; }
            set { eulerAngles = value.eulerAngles; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        static float Wrap(float angle)
        {
            return (angle % 360 + 360) % 360;
        }
    }

    public static class Time
    {
        public static float timeScale = 1, time, deltaTime, fixedDeltaTime = Engine.step;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>The start's key command: the key is down in the next frame.</summary>
        public static void Press(KeyCode key)
        {
            down.Add(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// The player loop: each Step is one frame of Engine.step real seconds, in Unity's order.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Every frame is exactly 0.02 s, unlike Unity's measured frame time, so deltaTime is 0.02
        /// times timeScale. At scale 1 FixedUpdate runs once a frame, at 0.5 every other frame and
        /// at 0 never, while Update still runs.
        /// </summary>
        public const float step = 0.02f;
        public static List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        internal static List<Routine> routines = new List<Routine>();
        internal static List<Action> nextFrame = new List<Action>();
        internal static Scene scene;
        internal static int pending = -1;
        internal static double realTime;
        static List<KeyValuePair<string, Action>> buildList = new List<KeyValuePair<string, Action>>();
        static double gameTime, fixedTime;
        static int frame;
        static bool loading;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wakeAt;
            public int wakeFrame;
        }

        public static void AddScene(string name, Action build)
        {
            buildList.Add(new KeyValuePair<string, Action>(name, build));
        }

        internal static int IndexOf(string name)
        {
            return buildList.FindIndex(s => s.Key == name);
        }

        /// <summary>Takes a prefab out of the scene: it is only copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            return prefab;
        }

        public static void Step()
        {
            frame++;
            realTime += step;
            Time.deltaTime = step * Time.timeScale;
            gameTime += Time.deltaTime;
            Time.time = (float)gameTime;
            List<Action> actions = nextFrame.ToList();
            nextFrame.Clear();
            actions.ForEach(a => a());
            foreach (MonoBehaviour b in Live().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime - 1e-6; fixedTime -= Time.fixedDeltaTime)
            {
                Live().Where(b => b.started).ToList().ForEach(b => Call(b, "FixedUpdate"));
            }
            Live().Where(b => b.started).ToList().ForEach(b => Call(b, "Update"));
            foreach (Routine r in routines.ToList())
            {
                if (!r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (routines.Contains(r) && frame >= r.wakeFrame && gameTime >= r.wakeAt - 1e-9)
                {
                    Resume(r);
                }
            }
            Input.down.Clear();
            if (pending >= 0)
            {
                Load();
            }
        }

        static List<MonoBehaviour> Live()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        static void Load()
        {
            int index = pending;
            pending = -1;
            // Objects of the old scene are only dropped from the list, and OnDestroy is never
            // called, unlike Unity.
            objects.RemoveAll(g => !Root(g).kept);
            routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
            scene = new Scene { name = buildList[index].Key, buildIndex = index };
            loading = true;
            buildList[index].Value();
            loading = false;
            WakeAll();
        }

        static GameObject Root(GameObject g)
        {
            return g.transform.parent == null ? g : Root(g.transform.parent.gameObject);
        }

        internal static GameObject Clone(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            copy.components = original.components.Select(c => c.CopyTo(copy)).ToList();
            Wake(copy);
            return copy;
        }

        internal static void WakeAll()
        {
            objects.ToList().ForEach(Wake);
        }

        /// <summary>Awake, and AudioSource's playOnAwake, once an object is first active in a scene.</summary>
        internal static void Wake(GameObject g)
        {
            if (loading || !g.activeInHierarchy || !objects.Contains(g))
            {
                return;
            }
            // Only Awake and playOnAwake happen here; this loop never sends OnEnable or OnDisable,
            // unlike Unity.
            foreach (Component c in g.components.Where(c => !c.awoken).ToList())
            {
                c.awoken = true;
                AudioSource source = c as AudioSource;
                if (source != null && source.playOnAwake)
                {
                    source.Play();
                }
                Call(c, "Awake");
            }
        }

        internal static void Resume(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                {
                    routines.Remove(r);
                    return;
                }
            }
            catch (Exception e)
            {
                routines.Remove(r);
                Debug.LogError(e);
                return;
            }
            // Only WaitForSeconds is understood: any other yielded value, including a nested
            // IEnumerator, waits one frame, whereas Unity runs a yielded IEnumerator to its end
            // first.
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.wakeAt = gameTime + (wait == null ? 0 : wait.seconds);
            r.wakeFrame = frame + 1;
            if (!routines.Contains(r))
            {
                routines.Add(r);
            }
        }

        /// <summary>Calls a message on every script of the object; returns how many had it.</summary>
        public static int Send(GameObject g, string method, params object[] args)
        {
            return g.components.OfType<MonoBehaviour>().ToList().Count(b => Call(b, method, args));
        }

        internal static bool Call(Component c, string method, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null)
            {
                return false;
            }
            ParameterInfo[] parameters = m.GetParameters();
            try
            {
                m.Invoke(c, args.Select((a, i) => Convert(a, parameters[i].ParameterType)).ToArray());
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            return type.IsEnum ? Enum.Parse(type, value.ToString()) : System.Convert.ChangeType(value, type);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return Engine.scene;
        }

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            // A name missing from the build list gives -1, which leaves no load pending, so the
            // call does nothing; Unity logs an error.
            Engine.pending = Engine.IndexOf(sceneName);
        }
    }
}
