// Turns typed commands into what the engine would deliver: button clicks, trigger contacts, an
// animation reaching a state, time passing; and shows what the scene holds.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    public const string Help = "click OBJECT METHOD [ARG] | enter ZONE OBJECT | leave ZONE OBJECT | state OBJECT STATE | wait SECONDS | pref KEY [VALUE] | show OBJECT | scene";

    public static void Execute(string line)
    {
        // Splitting drops empty entries, so runs of spaces count as one. A blank line, or one
        // whose first word starts with "#", does nothing.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        // Any command word or word count without a matching case below reaches the default and
        // prints the usage text.
        try
        {
            switch (w[0])
            {
                // With three words, a method taking no argument is called. With four, the last
                // word is converted to the parameter's type, as in "click Timer StartTimer 10".
                case "click" when w.Length is 3 or 4: Click(Find(w[1]), w[2], w.Length == 4 ? w[3] : null); break;
                case "enter" when w.Length == 3: Engine.Enter(Find(w[1]), Find(w[2])); break;
                case "leave" when w.Length == 3: Engine.Exit(Find(w[1]), Find(w[2])); break;
                // Puts the Animator straight into the named state, standing in for an animation
                // reaching it.
                case "state" when w.Length == 3: (Find(w[1]).GetComponent<Animator>() ?? throw new ArgumentException(w[1] + " has no Animator")).Play(w[2]); break;
                // The invariant culture makes "0.5" parse the same on any machine. Engine.Run
                // turns the seconds into whole frames of FrameTime, at least one.
                case "wait" when w.Length == 2: Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                case "pref" when w.Length == 2: Console.WriteLine($"{w[1]} = {PlayerPrefs.GetInt(w[1])}"); break;
                case "pref" when w.Length == 3: PlayerPrefs.SetInt(w[1], int.Parse(w[2])); break;
                case "show" when w.Length == 2: Console.WriteLine(Describe(Find(w[1]))); break;
                case "scene" when w.Length == 1: Engine.Roots().ForEach(root => List(root, "")); break;
                default: throw new ArgumentException("usage: " + Help);
            }
        }
        catch (Exception e) when (e is ArgumentException or FormatException)
        {
            // Only bad input, such as an unknown object or a number that fails to parse, is caught
            // here, so reading goes on with the next line.
            Console.WriteLine("error: " + e.Message);
        }
    }

    /// <summary>
    /// Engine.Find looks among active objects first, then inactive ones. No match becomes an
    /// ArgumentException, which Execute prints.
    /// </summary>
    static GameObject Find(string path) => Engine.Find(path) ?? throw new ArgumentException("no object " + path);

    // A button calls a public method of one of the object's scripts, the first overload that
    // takes the argument.
    static void Click(GameObject go, string method, string arg)
    {
        // Scripts are tried in component order and public methods in reflection order. The first
        // one with the right name and parameter count whose argument converts is called, and only
        // that one.
        foreach (var script in go.GetComponents<MonoBehaviour>())
            foreach (var m in script.GetType().GetMethods().Where(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1)))
            {
                object[] args = arg == null ? null : new[] { Value(arg, m.GetParameters()[0].ParameterType) };
                // Value gives null when the word doesn't convert, so that overload is skipped and
                // the next is tried. For example, "ten" for an int parameter skips it, and if
                // nothing else fits, the throw below reports it.
                if (args != null && args[0] == null) continue;
                // Engine.Execute logs an exception thrown inside the method, so a failing script
                // does not end the command loop.
                Engine.Execute(script, m, args);
                return;
            }
        throw new ArgumentException($"{go.name} has no method {method} taking {arg ?? "nothing"}");
    }

    /// <summary>
    /// Converts only to int, float (invariant culture), string, GameObject by path, or a component
    /// of the named object. Any other parameter type gives null, so such a method can't be clicked
    /// with an argument.
    /// </summary>
    static object Value(string arg, Type type) =>
        type == typeof(int) ? (int.TryParse(arg, out int i) ? i : null) :
        type == typeof(float) ? (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : null) :
        type == typeof(string) ? arg :
        type == typeof(GameObject) ? Engine.Find(arg) :
        typeof(Component).IsAssignableFrom(type) ? Engine.Find(arg)?.GetComponent(type) : null;

    /// <summary>
    /// Joins names from the root down with "/", the same form Find and the commands accept.
    /// </summary>
    static string Path(GameObject go) => go.transform.parent is null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;

    static void List(GameObject go, string indent)
    {
        // activeSelf marks only objects switched off themselves; a child under an inactive parent
        // is listed without the mark.
        Console.WriteLine(indent + go.name + (go.activeSelf ? "" : " (inactive)"));
        for (int i = 0; i < go.transform.childCount; i++) List(go.transform.GetChild(i).gameObject, indent + "  ");
    }

    static string Describe(GameObject go)
    {
        // Unlike the scene list, this uses activeInHierarchy, so an object reads as inactive when
        // any ancestor is off.
        string s = $"{Path(go)}: {(go.activeInHierarchy ? "active" : "inactive")}, tag {go.tag}, position {go.transform.position}, parent {(go.transform.parent is null ? "none" : go.transform.parent.name)}";
        s += string.Concat(go.GetComponents<Text>().Select(t => $", text \"{t.text}\""));
        s += string.Concat(go.GetComponents<Image>().Select(i => $", fill {i.fillAmount:0.##}, sprite {i.sprite?.name}, color {i.color}"));
        s += string.Concat(go.GetComponents<Toggle>().Select(t => $", toggle {(t.isOn ? "on" : "off")}"));
        // Only a playing AudioSource adds a word; a silent one adds nothing.
        s += string.Concat(go.GetComponents<AudioSource>().Select(a => a.isPlaying ? ", playing" : ""));
        s += string.Concat(go.GetComponents<Animator>().Select(a => $", state \"{a.state}\"" + string.Concat(a.parameters.Select(p => $", {p.Key}={p.Value}"))));
        return s;
    }
}
