// Stand-in for the Unity engine: objects, components and their hierarchy. A destroyed object
// compares equal to null, Awake runs once an object is active, and Update and coroutines run
// in Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object x, Object y) => Dead(x) ? Dead(y) : ReferenceEquals(x, y);
        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object other) => this == other as Object;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destruction here is immediate: the object and its children leave Engine.objects and
        /// compare equal to null at once, while Unity delays actual destruction until after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.SetParent(null);
                Engine.Remove(go);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
        }

        /// <summary>
        /// The stub marks the root of the target's hierarchy as kept even when the target is a
        /// child; Unity applies DontDestroyOnLoad only to root objects and warns for others.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.kept = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.objects.Add(this);
            foreach (Type type in components.Where(t => t != typeof(RectTransform)))
            {
                AddComponent(type);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy)
            {
                Awaken(component);
            }
            return component;
        }

        public void SetActive(bool value)
        {
            active = value;
            foreach (GameObject go in Engine.objects.ToArray().Where(o => o.activeInHierarchy && o.transform.IsChildOf(transform)))
            {
                foreach (Component component in go.components.ToArray())
                {
                    Awaken(component);
                }
            }
        }

        /// <summary>
        /// Only Awake is sent on activation; this stub never sends OnEnable, OnDisable or Start,
        /// which Unity sends on activation and before the first Update.
        /// </summary>
        static void Awaken(Component component)
        {
            if (component is MonoBehaviour behaviour && !behaviour.awoken)
            {
                behaviour.awoken = true;
                Engine.Call(behaviour, "Awake");
            }
        }

        /// <summary>
        /// Calls the method of that name on every MonoBehaviour here, with the value or with none
        /// where the method takes no argument.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                received |= Engine.Call(behaviour, methodName, value);
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Runs the named coroutine up to its first yield; Engine.Frame goes on with it.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName, Engine.AnyInstance).Invoke(this, null);
            Coroutine coroutine = new Coroutine { name = methodName, routine = routine };
            coroutines.Add(coroutine);
            coroutine.Step(this);
        }

        public void StopCoroutine(string methodName)
        {
            coroutines.RemoveAll(c => c.name == methodName);
        }
    }

    internal class Coroutine
    {
        public string name;
        public IEnumerator routine;
        public float resumeAt;

        public void Step(MonoBehaviour owner)
        {
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e);
                more = false;
            }
            if (!more)
            {
                owner.coroutines.Remove(this);
            }
            resumeAt = Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Transform root => parent == null ? this : parent.root;

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public bool IsChildOf(Transform other) => this == other || (parent != null && parent.IsChildOf(other));

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Follows a path of child names such as "Body/Seat"; inactive children are found too.
        /// </summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(c => c.name == part);
                if (found == null)
                {
                    return null;
                }
            }
            return found;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin;
        public Vector2 offsetMax;
    }
}
