// A stand-in for the Unity engine: the base of every engine object, with Unity's null rules,
// Destroy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal virtual bool Dead => destroyed;
        string objectName;
        public string name
        {
            get => this is Component c && c.gameObject != null ? c.gameObject.name : objectName;
            set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.Dead, bNull = b is null || b.Dead;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;

        public static void Destroy(Object obj) => Engine.Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Clone(original, null, t => { t.position = position; t.rotation = rotation; });
        public static T Instantiate<T>(T original, Transform parent) where T : Object
            => Clone(original, parent, null);

        static T Clone<T>(T original, Transform parent, Action<Transform> place) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<object, object>();
            GameObject copy = CopyTree(source, map);
            foreach (var pair in map)
                if (pair.Value is Component c) Remap(c, map);
            Transform ct = copy.transform;
            if (parent != null) ct.SetParentRaw(parent);
            place?.Invoke(ct);
            copy.name = source.name + "(Clone)";
            // The root copy is always made active here. Unity's Instantiate keeps the original's
            // active state, so an inactive original gives an inactive clone.
            copy.activeSelf = true;
            Engine.Awaken(copy);
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            map[source] = copy;
            foreach (var comp in source.components)
            {
                if (comp is Transform t)
                {
                    copy.transform.localPosition = t.localPosition;
                    copy.transform.localRotation = t.localRotation;
                    copy.transform.localScale = t.localScale;
                    map[comp] = copy.transform;
                    continue;
                }
                Component c = comp.CloneRaw();
                c.gameObject = copy;
                copy.components.Add(c);
                map[comp] = c;
            }
            foreach (var child in source.transform.children.ToArray())
                CopyTree(child.gameObject, map).transform.SetParentRaw(copy.transform);
            return copy;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            if (!(c is MonoBehaviour)) return;
            for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(c, RemapValue(f.GetValue(c), map));
        }

        static object RemapValue(object v, Dictionary<object, object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : v;
            if (v is Array a && !a.GetType().GetElementType().IsValueType)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(RemapValue(copy.GetValue(i), map), i);
                return copy;
            }
            if (v is Array va) return va.Clone();
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var item in list) copy.Add(RemapValue(item, map));
                return copy;
            }
            return v;
        }

        public override bool Equals(object other) => other is Object o ? this == o : other is null && this == null;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;
    }

    public class ScriptableObject : Object { }
    public class Texture2D : Object { }
    public enum CursorMode { Auto }
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
}
