using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the game's one scene from the real scripts on the stand-in engine and runs it
/// on commands typed on standard input, one a line, until quit or the end of input.
/// </summary>
public static class Host
{
    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Build = Scene.Build;
        Engine.Load("Main");
        string line;
        while (!Engine.QuitAsked && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Do(line);
        }
    }

    // frames N, click NAME, touch A B, key P, show NAME.
    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string name = words.Length > 1 ? words[1] : "";
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "frames" when int.TryParse(name, out int frames):
                for (; frames > 0 && !Engine.QuitAsked; frames--) Engine.Frame();
                break;
            case "click":
                Button button = GameObject.Find(name)?.GetComponent<Button>();
                if (button == null) Console.WriteLine("no active button " + name);
                else button.onClick.Invoke();
                break;
            case "touch" when words.Length == 3:
                GameObject a = GameObject.Find(name), b = GameObject.Find(words[2]);
                if (a == null || b == null || !Engine.Touch(a, b)) Console.WriteLine("no contact: " + name + " and " + words[2] + " are not both active bodies");
                break;
            case "key" when Enum.TryParse(name, out KeyCode key):
                Engine.Press(key);
                break;
            case "show":
                GameObject go = Engine.Objects.Find(o => o.name == name);
                if (go == null) Console.WriteLine("no object " + name);
                else Show(go);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    // The object's state and the public fields of its components.
    static void Show(GameObject go)
    {
        Transform t = go.transform;
        Console.WriteLine(go.name + " tag " + go.tag + " active " + go.activeInHierarchy + " position " + t.position + " scale " + t.localScale + " rotation " + t.rotation);
        string children = string.Concat(Engine.Objects.Where(o => o.transform.parent == t).Select(o => " " + o.name + (o.activeInHierarchy ? " (active)" : "")));
        if (children != "") Console.WriteLine("  children:" + children);
        foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Console.WriteLine("  " + c.GetType().Name);
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
                Console.WriteLine("    " + f.Name + " = " + Value(f.GetValue(c)));
        }
    }

    // Names of referenced objects, values of the rest.
    static string Value(object value) => value is Component c ? c.gameObject.name : value is UnityEngine.Object o ? o.name : value?.ToString() ?? "null";
}
