// Part of the stand-in for the Unity engine: Instantiate, which clones objects the way Unity's serializer copies them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        public static T Instantiate<T>(T original, Transform parent, Vector3? pos, Quaternion? rot) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject || original is Component)
            {
                var srcGo = original as GameObject ?? ((Component)(Object)original).gameObject;
                var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
                var root = Make(srcGo, map);
                root.name = srcGo.name + "(Clone)";
                var st = srcGo.transform;
                if (parent != null) { root.transform.parentT = parent; parent.children.Add(root.transform); }
                if (pos.HasValue) { root.transform.position = pos.Value; root.transform.rotation = rot.Value; }
                else if (parent == null) { root.transform.position = st.position; root.transform.rotation = st.rotation; }
                foreach (var kv in map.ToList())
                    if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, map, 0);
                if (root.Live) Engine.Activate(root);
                return (T)map[original];
            }
            // Any other Object is copied with MemberwiseClone, a shallow copy of every field,
            // including private non-serialized ones; Unity copies only the serialized fields into
            // the new object.
            var copy = (T)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static GameObject Make(GameObject s, Dictionary<object, object> map)
        {
            var d = new GameObject(s.name) { tag = s.tag, layer = s.layer };
            d.activeSelfFlag = s.activeSelfFlag;
            map[s] = d;
            RectTransform st = (RectTransform)s.transform, dt = (RectTransform)d.transform;
            map[st] = dt;
            dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
            dt.sizeDelta = st.sizeDelta; dt.pivot = st.pivot;
            foreach (var c in s.comps)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)n).enabledFlag = b.enabledFlag;
                d.Attach(n);
                map[c] = n;
            }
            foreach (var ch in s.transform.children)
            {
                if (ch.go.destroyed) continue;
                var k = Make(ch.go, map);
                k.transform.parentT = dt;
                dt.children.Add(k.transform);
            }
            return d;
        }

        // the fields Unity would serialize: public or [SerializeField], not readonly or [NonSerialized];
        // for the engine's own types, every field below the Component/Behaviour bookkeeping
        static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var res)) return res;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                bool own = Engine.IsEngineType(t);
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    // UnityEvent fields are skipped, so a clone keeps whatever its constructor
                    // gave them; Unity serializes UnityEvents and copies their persistent
                    // listeners to the clone.
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                    if (!own && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (!Serializable(f.FieldType)) continue;
                    list.Add(f);
                }
            }
            return fieldCache[type] = list.ToArray();
        }

        static bool Simple(Type t) { return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || (t.IsValueType && Engine.IsEngineType(t)); }

        static bool Serializable(Type t)
        {
            if (Simple(t) || typeof(Object).IsAssignableFrom(t)) return true;
            Type elem = t.IsArray && t.GetArrayRank() == 1 ? t.GetElementType()
                      : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
            if (elem != null) return !elem.IsArray && !(elem.IsGenericType && elem.GetGenericTypeDefinition() == typeof(List<>)) && Serializable(elem);
            if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t) || t.Assembly == typeof(object).Assembly) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            foreach (var f in Fields(src.GetType())) f.SetValue(dst, CloneValue(f.GetValue(src), map, depth));
        }

        static object CloneValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (Simple(t)) return v;
            if (depth > 10) return null;
            if (v is Array a)
            {
                var et = t.GetElementType();
                if (Simple(et)) return a.Clone();
                var n = Array.CreateInstance(et, a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CloneValue(a.GetValue(i), map, depth + 1), i);
                return n;
            }
            if (v is IList l && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (var x in l) n.Add(CloneValue(x, map, depth + 1));
                return n;
            }
            object copy;
            try { copy = Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { copy = RuntimeHelpers.GetUninitializedObject(t); }
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }
    }
}
