// Stand-in for the Unity engine (UnityEngine): objects, game objects, components, behaviours.
// Plain and headless: it keeps the scene's objects and runs the scripts' messages, it draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class Object
    {
        internal bool destroyed;
        string objectName = "";
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && this == null; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = GameObjectOf(original);
            GameObject clone = Cloner.Clone(source, null);
            clone.transform.position = source.transform.position;
            clone.transform.rotation = source.transform.rotation;
            return Pick(original, source, clone);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = GameObjectOf(original);
            GameObject clone = Cloner.Clone(source, null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return Pick(original, source, clone);
        }
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = GameObjectOf(original);
            return Pick(original, source, Cloner.Clone(source, parent));
        }
        static GameObject GameObjectOf(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            return original as GameObject ?? ((Component)original).gameObject;
        }
        static T Pick<T>(T original, GameObject source, GameObject clone) where T : Object
        {
            if (original is GameObject) return clone as T;
            int i = source.components.IndexOf(original as Component);
            return clone.components[i] as T;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            Host.pendingDestroys.Add(new KeyValuePair<double, Object>(Time.time + t, obj));
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            bool rect = Array.IndexOf(types, typeof(RectTransform)) >= 0;
            Add(rect ? new RectTransform() : new Transform());
            Host.roots.Add(this);
            foreach (Type t in types) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy
        {
            get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        /// <summary>
        /// This only sets the flag; Unity's SetActive also sends OnEnable or OnDisable to the
        /// enabled behaviours of the object and its children, and this stub sends neither.
        /// </summary>
        public void SetActive(bool value) { selfActive = value; }
        public string tag { get; set; } = "Untagged";

        internal Component Add(Component c)
        {
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Host.behaviours.Add(mb);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Cloner.InitStrings(c);
            return Add(c);
        }
        public T GetComponent<T>()
        {
            foreach (Component c in components) if (!c.destroyed && c is T t) return t;
            return default(T);
        }

        public T[] GetComponentsInChildren<T>() { return transform.GetComponentsInChildren<T>(); }

        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject root in Host.roots.ToArray())
            {
                if (root.destroyed || root.transform.parent != null) continue;
                if (name.StartsWith("/") && root.name != parts[0]) continue;
                GameObject found = FindActive(root.transform, parts[0], parts.Length > 1 ? parts[1] : null);
                if (found != null) return found;
            }
            return null;
        }
        static GameObject FindActive(Transform t, string name, string rest)
        {
            if (!t.gameObject.selfActive) return null;
            if (t.gameObject.name == name)
            {
                if (rest == null) return t.gameObject;
                Transform child = t.Find(rest);
                if (child != null && child.gameObject.activeInHierarchy) return child.gameObject;
            }
            foreach (Transform child in t.children.ToArray())
            {
                GameObject found = FindActive(child, name, rest);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }
        static void Collect<T>(Transform t, List<T> found)
        {
            if (!t.gameObject.activeInHierarchy) return;
            foreach (Component c in t.gameObject.components) if (!c.destroyed && c is T x) found.Add(x);
            foreach (Transform child in t.children) Collect(child, found);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here, so changing it sends no OnEnable or OnDisable. In Unity,
        /// enabled is a property, and setting it sends those messages to a MonoBehaviour.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting;
        internal MonoBehaviour owner;
        internal bool done;
        internal double resumeAt;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this };
            co.stack.Push(routine);
            coroutines.Add(co);
            Host.Step(co);
            return co;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; coroutines.Remove(routine); } }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (co.stack.Contains(routine)) StopCoroutine(co);
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }
}

namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : System.Attribute
    {
        /// <summary>
        /// The type is dropped and AddComponent never reads this attribute, so adding a class
        /// marked with it adds nothing more. Unity adds the required component as well.
        /// </summary>
        public RequireComponent(System.Type type) { }
    }
}
