using System;
using System.Reflection;
using UnityEngine;

// Field values the fight's builders write as a scene file holds them.
public static class SceneFields
{
    const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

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

    // SceneKit.Wire for engine and plug-in types only (texts, images, buttons, objects...): the
    // game's own scripts are always set by hand, so no manager is ever made by accident.
    public static T Ui<T>(T c) where T : Component
    {
        for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(InstanceFields))
            {
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(NonSerializedAttribute))
                    || f.GetValue(c) as UnityEngine.Object != null)
                {
                    continue;
                }
                Type ft = f.FieldType;
                if (ft == typeof(GameObject))
                {
                    f.SetValue(c, SceneKit.Obj(f.Name, c.transform));
                }
                else if (typeof(Component).IsAssignableFrom(ft) && ft.Assembly == typeof(GameObject).Assembly && !ft.IsAbstract)
                {
                    GameObject go = SceneKit.Obj(f.Name, c.transform);
                    f.SetValue(c, ft == typeof(Transform) ? go.transform : go.AddComponent(ft));
                }
            }
        }
        return c;
    }
}
