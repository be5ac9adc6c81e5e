// Part of the stand-in engine (not an engine type): Instantiate's copy of a hierarchy and of the fields of its components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        // Copies original's object (a GameObject, or a component's GameObject) with its children; the
        // copy's scripts get Awake/OnEnable once the whole copy is made (see Engine.Build). The copy's
        // root is named "<name>(Clone)", goes under parent keeping its local place, or to position
        // (world) with no rotation (Quaternion.identity is the only rotation there is).
        internal static T Instantiate<T>(T original, Transform parent, Vector3? position) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = null;
            Engine.Build(() =>
            {
                copy = Copy(source, map);
                foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component).ToList())
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
                copy.name = source.name + "(Clone)";
                copy.transform.Link(parent);
                if (parent is null)
                {
                    copy.transform.localPosition = source.transform.position;
                }
                if (position.HasValue)
                {
                    copy.transform.position = position.Value;
                    copy.transform.localEulerAngles = Vector3.zero;
                }
            });
            return (T)map[original];
        }

        // New objects and new component instances (their constructors and initializers run), in
        // the same order and hierarchy.
        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActiveRaw(source.activeSelf);
            map[source] = copy;
            foreach (Component c in source.components)
            {
                map[c] = copy.AddRaw(c.GetType());
            }
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, map).transform.Link(copy.transform);
            }
            return copy;
        }

        // Public and [SerializeField] fields, not static, readonly or [NonSerialized], up to (not
        // including) Object's own. As in the engine, delegates and collections other than arrays and
        // List<T> are not copied (the copy keeps its own).
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    Type type = f.FieldType;
                    bool skipped = typeof(Delegate).IsAssignableFrom(type) || typeof(IEnumerable).IsAssignableFrom(type) && type != typeof(string)
                        && !type.IsArray && !(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>));
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !skipped)
                    {
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
                    }
                }
            }
        }

        // A reference into the copied hierarchy points to the copy; other engine objects stay shared.
        // Arrays and lists are new, with their elements copied the same way.
        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _:
                    return value;
                case Array array:
                    Array newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        newArray.SetValue(CopyValue(array.GetValue(i), map), i);
                    }
                    return newArray;
                case IList list:
                    var newList = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list)
                    {
                        newList.Add(CopyValue(item, map));
                    }
                    return newList;
            }
            // Other values are shared, except [Serializable] ones of the game or engine, which the
            // engine copies field by field.
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || !t.IsDefined(typeof(SerializableAttribute), false) || t.Assembly == typeof(object).Assembly)
            {
                return value;
            }
            object copy = t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(value, copy, map);
            return copy;
        }
    }
}
