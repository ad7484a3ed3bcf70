// Stand-in for the Unity engine: objects, components and the frame loop, run plainly so that the
// game's scripts can be played from a console. Only what the scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal float fDestroyAt = float.MaxValue;
        internal bool bDestroyed, bKept;

        internal virtual bool Alive { get { return !bDestroyed; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && o.Alive; }
        public static bool operator ==(Object a, Object b) { return (!a || !b) ? !a && !b : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object o, float t = 0)
        {
            o.fDestroyAt = Math.Min(o.fDestroyAt, Time.time + t);
            Engine.doomed.Add(o);
        }

        public static void DestroyObject(Object o, float t = 0) { Destroy(o, t); }
        public static void DontDestroyOnLoad(Object o) { ((o as Component)?.gameObject ?? o).bKept = true; }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g && g.activeSelf).SelectMany(g => g.components).OfType<T>().Where(c => c).ToArray();
        }
    }

    public class GameObject : Object
    {
        public List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string sName)
        {
            name = sName;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool b) { activeSelf = b; }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(c => c); }

        // As Unity's serializer does, public GUIStyle fields start as styles named after the field.
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            foreach (FieldInfo f in type.GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
            {
                f.SetValue(c, new GUIStyle { name = f.Name });
            }
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public bool enabled = true;
        internal bool bAwoken, bStarted;

        internal override bool Alive { get { return !bDestroyed && gameObject.Alive; } }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object o) { Engine.Report(o.ToString()); }
        public void Invoke(string sMethod, float t) { Engine.invokes.Add((this, sMethod, Time.time + t)); }
    }

    public class Transform : Component
    {
        public Vector3 position, localEulerAngles;

        public Quaternion rotation
        {
            get { return new Quaternion { eulerAngles = localEulerAngles }; }
            set { localEulerAngles = value.eulerAngles; }
        }

        public Vector3 forward
        {
            get
            {
                double x = localEulerAngles.x * Math.PI / 180, y = localEulerAngles.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
            }
        }

        public void Rotate(float x, float y, float z) { localEulerAngles += new Vector3(x, y, z); }
    }

    // The host's side: scenes, frames and what a user would see or hear outside OnGUI.
    public static class Engine
    {
        public static float fStep = 1 / 30f;
        public static List<GameObject> objects = new List<GameObject>();
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static List<string> log = new List<string>();
        public static string sScene, sPendingScene;
        public static bool bQuit;
        internal static List<Object> doomed = new List<Object>();
        internal static List<(MonoBehaviour, string, float)> invokes = new List<(MonoBehaviour, string, float)>();
        static HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();

        public static void Report(string s) { log.Add(s); }

        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            invokes.Clear();
            pairs.Clear();
            log.Clear();
            PlayerPrefs.values.Clear();
            sScene = sPendingScene = null;
            bQuit = false;
            Time.time = 0;
            Time.timeScale = 1;
            Screen.width = 1920;
            Screen.height = 1080;
        }

        public static void Send(Component c, string sMethod, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethod(sMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(c, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Report("exception in " + c.GetType().Name + "." + sMethod + ": " + e.InnerException);
            }
        }

        public static void SendAll(GameObject g, string sMethod, params object[] args)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
            {
                Send(b, sMethod, args);
            }
        }

        static bool Runs(Component c)
        {
            return c && c.gameObject.activeSelf && c.fDestroyAt > Time.time && c.gameObject.fDestroyAt > Time.time;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.ToList().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }

        public static void Frame()
        {
            // Each frame advances a fixed 1/30 s times timeScale here, while Unity measures real
            // frame time.
            Time.deltaTime = fStep * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.bAwoken))
            {
                // Awake runs at the start of the next frame in this stub, just before Start. Unity
                // calls it as soon as the component is added or its scene loads.
                b.bAwoken = Runs(b);
                if (b.bAwoken) Send(b, "Awake");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.bStarted && b.enabled))
            {
                b.bStarted = Runs(b);
                if (b.bStarted) Send(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.bStarted && b.enabled))
            {
                if (Runs(b)) Send(b, "Update");
            }

            List<Collider> colliders = objects.SelectMany(g => g.components).OfType<Collider>().Where(c => Runs(c) && c.enabled).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            foreach (Collider t in colliders.Where(c => c.isTrigger))
            {
                // Every collider is treated as a sphere of its radius. Only OnTriggerStay and
                // OnTriggerExit are sent, never OnTriggerEnter, unlike Unity.
                foreach (Collider c in colliders.Where(c => c.gameObject != t.gameObject && (c.transform.position - t.transform.position).magnitude < c.radius + t.radius))
                {
                    now.Add((t, c));
                    SendAll(t.gameObject, "OnTriggerStay", c);
                }
            }
            foreach ((Collider t, Collider c) in pairs.Where(p => !now.Contains(p) && colliders.Contains(p.Item1) && colliders.Contains(p.Item2)))
            {
                SendAll(t.gameObject, "OnTriggerExit", c);
            }
            pairs = now;

            foreach ((MonoBehaviour b, string sMethod, float t) in invokes.Where(i => i.Item3 <= Time.time).ToList())
            {
                invokes.Remove((b, sMethod, t));
                if (Runs(b)) Send(b, sMethod);
            }

            GUI.controls.Clear();
            GUI.bUsed = false;
            GUI.color = Color.white;
            // OnGUI runs once per frame here, while Unity calls it several times per frame, once
            // per GUI event.
            foreach (MonoBehaviour b in Behaviours().Where(b => b.bStarted && b.enabled))
            {
                if (Runs(b)) Send(b, "OnGUI");
            }

            foreach (Object o in doomed.Where(o => o.fDestroyAt <= Time.time).ToList())
            {
                o.bDestroyed = true;
                doomed.Remove(o);
            }
            if (sPendingScene != null)
            {
                objects.Where(g => !g.bKept).ToList().ForEach(g => g.bDestroyed = true);
                sScene = sPendingScene;
                sPendingScene = null;
                Report("scene " + sScene);
                scenes[sScene]();
            }
            objects.RemoveAll(g => !g);
            Input.down.Clear();
            Input.up.Clear();
            Input.axes.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sName) { Engine.sPendingScene = sName; }
    }
}
