using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Small helpers the scene builders use to put objects together as a scene file would.
public static class SceneKit
{
    const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    // A new object, optionally under a parent and inactive.
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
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

    // Fills every still-null serialized reference field with a new child carrying that component.
    public static T Wire<T>(T c) where T : Component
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
                else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract)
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

    // A form: closed (inactive, faded out) unless open.
    public static T Form<T>(Transform parent, string name, bool open = false) where T : FormBase
    {
        T form = Child<T>(parent, name, open);
        form.cgForm = Add<CanvasGroup>(form.gameObject);
        form.cgForm.alpha = open ? 1f : 0f;
        return form;
    }

    // A closed popup with its message and the yes, no and ok buttons it shows (the caller wires the rest).
    public static T Popup<T>(Transform parent, string name, string text, string buttons = "OK") where T : PopupBase
    {
        T popup = Child<T>(parent, name, false);
        popup.txtInfor = Label(popup.transform, "txtInfor", text);
        popup.btnYes = Tap(popup.transform, "btnYes", "YES");
        popup.btnNo = Tap(popup.transform, "btnNo", "NO");
        popup.btnOk = Tap(popup.transform, "btnOk", "OK");
        // Only the buttons this popup shows are active.
        foreach (Button button in new[] { popup.btnYes, popup.btnNo, popup.btnOk })
        {
            button.gameObject.SetActive(buttons.Contains(button.transform.GetChild(0).GetComponent<Text>().text));
        }
        if (popup is PopupInfor info)
        {
            info.obj_Success = Obj("obj_Success", popup.transform, false);
        }
        return popup;
    }

    // A button with its picture and label (the label is child 0).
    public static Button Tap(Transform parent, string name, string label, bool active = true)
    {
        Button button = Add<Button>(Pic(parent, name, "btn", active).gameObject);
        Label(button.transform, "label", label);
        return button;
    }

    public static Text Label(Transform parent, string name, string text, bool active = true)
    {
        Text label = Child<Text>(parent, name, active);
        label.text = text;
        return label;
    }

    public static Image Pic(Transform parent, string name, string sprite, bool active = true)
    {
        Image image = Child<Image>(parent, name, active);
        image.sprite = sprite == null ? null : Spr(sprite);
        return image;
    }

    public static AudioSource Sound(Transform parent, string name, string clip)
    {
        AudioSource source = Child<AudioSource>(parent, name);
        source.clip = new AudioClip { name = clip };
        return source;
    }

    // A picture, known by its name only.
    public static Sprite Spr(string name)
    {
        return new Sprite { name = name };
    }

    public static Sprite[] Sprites(params string[] names)
    {
        return names.Select(Spr).ToArray();
    }

    // The first live scene component of type T (an active one first).
    public static T Find<T>() where T : Component
    {
        return (T)Find(typeof(T));
    }

    public static Component Find(Type type)
    {
        Component[] all = All(type).ToArray();
        return all.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? all.FirstOrDefault();
    }

    // The live scene components of that type, active or not.
    public static IEnumerable<Component> All(Type type)
    {
        return UnityEngine.Object.FindObjectsOfType(type, true).Cast<Component>();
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
        return go.AddComponent(t);
    }
}
