// Stand-in for the Unity engine (not Unity itself): objects, components and the life cycle that the
// game's scripts rely on, just enough for them to run under the host loop in Host.cs.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal virtual bool dead => destroyed;
        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (Dead(a) && Dead(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        static bool Dead(Object o) => o is null || o.dead;
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = Copy(original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = original.transform.position;
            if (copy.activeInHierarchy) Host.AwakeTree(copy);
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
            go.components.Clear();
            foreach (Component c in source.components)
            {
                Component copy = (Component)c.MemberwiseClone();
                copy.gameObject = go;
                if (copy is MonoBehaviour m) m.awoken = m.started = false;
                go.components.Add(copy);
            }
            go.transform.children = new List<Transform>();
            go.transform.parentTransform = parent;
            parent?.children.Add(go.transform);
            foreach (Transform child in source.transform.children) Copy(child.gameObject, go.transform);
            return go;
        }

        /// <summary>
        /// Marks the object dead and unhooks a game object from its parent at once, where Unity
        /// waits until the end of the frame. OnDestroy is never called here. A destroyed component
        /// stays in its object's list, so GetComponent can still return it, though it compares
        /// equal to null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                go.transform.parentTransform?.children.Remove(go.transform);
                Remove(go);
            }
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            Host.scene.Remove(go);
            foreach (Transform child in go.transform.children) Remove(child.gameObject);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.scene.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).FirstOrDefault(found => found != null);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Host.AwakeTree(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            if (c is Transform && components.Count > 0) components[0] = c;
            else components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy) Host.Awake(m);
            return c;
        }

        /// <summary>
        /// The options argument is never read, whereas Unity reports an error when a message sent
        /// with RequireReceiver finds no handler.
        /// </summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray()) Host.Call(m, methodName, value);
        }

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool dead => destroyed || gameObject.destroyed;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));

        /// <summary>
        /// Returns nothing, where Unity returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(System.Collections.IEnumerator routine) => Host.Step(new Host.Routine { owner = this, body = routine });
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
