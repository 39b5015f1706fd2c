// Stand-in for the Unity engine (UnityEngine): Instantiate's copy of a hierarchy. Every component
// is cloned with its field values; references to objects inside the copied hierarchy point at
// their clones, references to anything else (assets, other objects) are kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static GameObject Clone(GameObject source, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = CopyObjects(source, map);
            clone.name = source.name + "(Clone)";
            if (parent != null) clone.transform.SetParent(parent, false);
            foreach (var pair in map)
                if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            return clone;
        }

        static GameObject CopyObjects(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            go.selfActive = source.selfActive;
            go.tag = source.tag;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                if (child.destroyed) continue;
                GameObject childCopy = CopyObjects(child.gameObject, map);
                childCopy.transform.SetParent(go.transform, false);
            }
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engine = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(All))
                {
                    if (f.IsInitOnly) continue;
                    if (f.Name == "parentTransform" || f.Name == "children" || f.Name == "started" || f.Name == "coroutines") continue;
                    bool serialized = f.IsPublic && (f.Attributes & FieldAttributes.NotSerialized) == 0 || f.GetCustomAttribute<SerializeField>() != null;
                    if (!engine && !serialized) continue;
                    object value = f.GetValue(from);
                    f.SetValue(to, Map(value, map, engine));
                }
            if (from is ParticleSystem p) ((ParticleSystem)to).main.startColor = p.main.startColor;
        }

        static object Map(object value, Dictionary<Object, Object> map, bool engine)
        {
            if (value is Object o) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : value; }
            if (value is Array array && !engine)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(copy.GetValue(i), map, engine), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && !engine)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Map(item, map, engine));
                return copy;
            }
            return value;
        }

        /// <summary>A new component's public string fields start as "", as Unity's serializer leaves them.</summary>
        internal static void InitStrings(Component c)
        {
            for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(All))
                    if (f.IsPublic && f.FieldType == typeof(string) && f.GetValue(c) == null && !f.IsInitOnly) f.SetValue(c, "");
        }
    }
}
