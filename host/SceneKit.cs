using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Small helpers the scene builders use to put objects together as a scene file would.
public static class SceneKit
{
    const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    // Every object the builders made, so that inactive ones can be found too.
    static readonly List<GameObject> made = new List<GameObject>();

    // A new object, optionally under a parent and inactive.
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        made.Add(go);
        if (parent != null)
        {
            go.transform.parent = parent;
        }
        if (!active)
        {
            go.SetActive(false);
        }
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    // A new child object carrying T (T = Transform gives the child's transform).
    public static T Child<T>(Transform parent, string name, bool active = true) where T : Component
    {
        return (T)AddTo(Obj(name, parent, active), typeof(T));
    }

    // Fills every still-null serialized reference field with a new child carrying that component;
    // without gameScripts only engine and plug-in components, so no game manager is made by accident.
    public static T Wire<T>(T c, bool gameScripts = true) where T : Component
    {
        for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(InstanceFields))
            {
                if (!IsSerialized(f) || f.GetValue(c) as UnityEngine.Object != null)
                {
                    continue;
                }
                Type ft = f.FieldType;
                if (ft == typeof(GameObject))
                {
                    f.SetValue(c, Obj(f.Name, c.transform));
                }
                else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && (gameScripts || ft.Assembly == typeof(GameObject).Assembly))
                {
                    f.SetValue(c, AddTo(Obj(f.Name, c.transform), ft));
                }
            }
        }
        return c;
    }

    // A private [SerializeField] field, as the inspector sets it.
    public static void Set(object target, string field, object value)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, InstanceFields);
            if (f != null)
            {
                f.SetValue(target, value);
                return;
            }
        }
        throw new ArgumentException("no field " + field);
    }

    // The first live scene component of type T (an active one first).
    public static T Find<T>() where T : Component
    {
        return (T)Find(typeof(T));
    }

    public static Component Find(Type type)
    {
        MethodInfo active = typeof(UnityEngine.Object).GetMethod("FindObjectOfType", Type.EmptyTypes).MakeGenericMethod(type);
        return (Component)active.Invoke(null, null) ?? All(type).FirstOrDefault();
    }

    // The live components of that type under the roots of the built objects, depth first (an
    // active root that is not active in the hierarchy is a prefab asset, not part of the scene).
    public static IEnumerable<Component> All(Type type)
    {
        made.RemoveAll(go => go == null);
        return made.Select(go => go.transform.root).Distinct()
            .Where(root => root.gameObject.activeInHierarchy || !root.gameObject.activeSelf)
            .SelectMany(root => root.GetComponentsInChildren<Component>(true))
            .Where(type.IsInstanceOfType);
    }

    static bool IsSerialized(FieldInfo f)
    {
        if (f.IsDefined(typeof(NonSerializedAttribute)))
        {
            return false;
        }
        return f.IsPublic || f.IsDefined(typeof(SerializeField));
    }

    static Component AddTo(GameObject go, Type t)
    {
        if (t.IsInstanceOfType(go.transform))
        {
            return go.transform;
        }
        MethodInfo add = typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(t);
        return (Component)add.Invoke(go, null);
    }
}
