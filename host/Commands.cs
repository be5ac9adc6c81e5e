using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Runs one command line: `Type.Method [args]`, `set Type.field text`, `wait seconds`, `show [Type]`, `quit`.
public static class Commands
{
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    // Frames run after a tap or a typed text, so that what it started gets going.
    const float AfterInput = 0.1f;

    // False on quit.
    public static bool Run(string line)
    {
        string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return true;
        }
        try
        {
            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait":
                    Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show(words.Length > 1 ? Component(words[1]) : null);
                    break;
                case "set":
                    Set(words[1], line.Trim().Substring(3).Trim().Substring(words[1].Length).Trim());
                    Engine.Run(AfterInput);
                    break;
                default:
                    Call(words);
                    Engine.Run(AfterInput);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
        }
        return true;
    }

    // Types text into an InputField field of the component.
    static void Set(string target, string text)
    {
        int dot = target.LastIndexOf('.');
        Component c = Component(target.Substring(0, dot));
        FieldInfo field = c.GetType().GetField(target.Substring(dot + 1), Members)
            ?? throw new Exception("no field " + target);
        ((InputField)field.GetValue(c)).text = text;
    }

    // A tap: calls the method on the first live component of the type, prints what it returns.
    static void Call(string[] words)
    {
        int dot = words[0].LastIndexOf('.');
        if (dot < 0)
        {
            throw new Exception("unknown command " + words[0]);
        }
        Component c = Component(words[0].Substring(0, dot));
        string name = words[0].Substring(dot + 1);
        string[] args = words.Skip(1).ToArray();
        MethodInfo method = c.GetType().GetMethods(Members).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length)
            ?? throw new Exception("no method " + name + " with " + args.Length + " argument(s) on " + c.GetType().Name);
        object[] values = method.GetParameters().Select((p, i) => System.Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        object result;
        try
        {
            result = method.Invoke(c, values);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogException(e.InnerException);
            return;
        }
        if (method.ReturnType != typeof(void))
        {
            Console.WriteLine("=> " + (result ?? "null"));
        }
    }

    // Without a component: the open forms and popups with what they show; with one: its object's tree.
    static void Show(Component target)
    {
        if (target != null)
        {
            Tree(target.transform, 0);
            return;
        }
        foreach (Component form in SceneKit.All(typeof(MonoBehaviour)).Where(f => IsForm(f) && f.gameObject.activeInHierarchy))
        {
            Console.WriteLine("== " + form.name + " (" + form.GetType().Name + ")");
            Content(form.transform, "");
        }
    }

    static bool IsForm(Component c)
    {
        return c is FormBase || c is PopupBase || c is FormInfor;
    }

    // The active texts, images and buttons under a form, not those of forms inside it.
    static void Content(Transform parent, string path)
    {
        foreach (Transform child in Enumerable.Range(0, parent.childCount).Select(parent.GetChild))
        {
            if (!child.gameObject.activeSelf || Own(child).Any(IsForm))
            {
                continue;
            }
            string childPath = path + child.name;
            string what = Describe(child.gameObject);
            if (what != null)
            {
                Console.WriteLine("  " + childPath + ": " + what);
            }
            Content(child, childPath + "/");
        }
    }

    static void Tree(Transform t, int depth)
    {
        string scripts = string.Join(", ", Own(t).Where(m => !(m is Graphic || m is Selectable)).Select(m => m.GetType().Name));
        Console.WriteLine(new string(' ', depth * 2) + t.name + (scripts.Length > 0 ? " [" + scripts + "]" : "")
            + (t.gameObject.activeSelf ? "" : " (inactive)") + (Describe(t.gameObject) is string what ? ": " + what : ""));
        for (int i = 0; i < t.childCount; i++)
        {
            Tree(t.GetChild(i), depth + 1);
        }
    }

    // The scripts on the object itself.
    static MonoBehaviour[] Own(Transform t)
    {
        return t.GetComponentsInChildren<MonoBehaviour>(true).Where(m => m.gameObject == t.gameObject).ToArray();
    }

    // What an object shows: its text, sprite, typed text, and whether its button can be pressed.
    static string Describe(GameObject go)
    {
        var parts = new List<string>();
        if (go.GetComponent<Text>() is Text text && text.text.Length > 0)
        {
            parts.Add("\"" + text.text.Replace("\n", "\\n") + "\"");
        }
        if (go.GetComponent<Image>() is Image image && image.overrideSprite != null)
        {
            parts.Add("image " + image.overrideSprite.name);
        }
        if (go.GetComponent<InputField>() is InputField input)
        {
            parts.Add("input \"" + input.text + "\"");
        }
        if (go.GetComponent<Button>() is Button button)
        {
            parts.Add(button.interactable ? "button" : "button (off)");
        }
        return parts.Count > 0 ? string.Join(", ", parts) : null;
    }

    // The first live component of the named type (the game's types first, then the engine's).
    public static Component Component(string typeName)
    {
        Type type = FindType(typeof(UIManager).Assembly, typeName) ?? FindType(typeof(GameObject).Assembly, typeName)
            ?? throw new Exception("unknown type " + typeName);
        return SceneKit.Find(type) ?? throw new Exception("no live " + typeName);
    }

    static Type FindType(Assembly assembly, string name)
    {
        return assembly.GetTypes().FirstOrDefault(t => (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t));
    }
}
