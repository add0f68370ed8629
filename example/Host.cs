// The host's part that Unity plays: runs the frame loop and delivers what a player does (taps on buttons and
// animation events as messages, contacts, time passing) from typed commands, and shows what is on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// An optional first argument is handed to PlayerPrefs.UseFile. After that, each line read from
    /// standard input runs as one command until input ends.
    /// </summary>
    public static void Main (string[] args)
    {
        if (args.Length > 0)
            PlayerPrefs.UseFile(args[0]);
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>Opens the scene that Unity shows first.</summary>
    public static void Start ()
    {
        // The builder is set before the load so that loading Menu can build the scene through
        // Scenes.Build.
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene("Menu");
        Engine.Step();
    }

    public static GameObject Find (string name)
    {
        // When several objects share a name, an active one wins. OrderBy is stable, so otherwise
        // the earliest in Engine.Objects wins, and the result is null when no object matches.
        return Engine.Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
    }

    public static void Command (string line)
    {
        // The split gives at most three words, so the last keeps its inner spaces: "tap Camera
        // OnSwipe 30" gives w[2] = "OnSwipe 30". Blank lines and lines starting with # do nothing.
        string[] w = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#"))
            return;
        Console.WriteLine("> " + line.Trim());
        GameObject obj = w.Length > 1 ? Find(w[1]) : null;
        GameObject other = w.Length > 2 ? Find(w[2]) : null;
        // load takes a scene name and wait takes a number, so only the other commands need w[1] to
        // name an existing object.
        if (w.Length > 1 && w[0] != "load" && w[0] != "wait" && obj == null)
        {
            Console.WriteLine("There is no " + w[1] + ".");
            return;
        }
        switch (w[0])
        {
            case "load":
                // Everything after the word load is the scene name, so a name with spaces such as
                // castle medieval env survives the three-word split.
                Application.LoadLevel(line.Trim().Substring(4).Trim());
                Engine.Step();
                Engine.Step();
                break;
            case "tap":
                if (!obj.activeInHierarchy)
                {
                    Console.WriteLine(w[1] + " is not on screen.");
                    return;
                }
                // w[2] splits into a method name and an optional argument; with no argument the
                // message carries null.
                string[] call = w[2].Split(new[] { ' ' }, 2);
                obj.SendMessage(call[0], call.Length > 1 ? call[1] : null);
                Engine.Step();
                break;
            case "touch":
            case "hit":
                // A missing second object gives the same message as Trigger or Collide returning
                // false, and time steps in either case.
                if (other == null || !(w[0] == "touch" ? Engine.Trigger(obj, other) : Engine.Collide(obj, other)))
                    Console.WriteLine(w[1] + " and " + (w.Length > 2 ? w[2] : "nothing") + " do not touch.");
                Engine.Step();
                break;
            case "wait":
                // Invariant culture makes "0.5" parse the same way on every locale.
                Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                // With no object named, this lists every active object, adding its TextMesh text
                // in quotes if it has one.
                if (obj == null)
                    foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
                        Console.WriteLine("  " + o.name + (o.GetComponent<TextMesh>() != null ? ": \"" + o.GetComponent<TextMesh>().text + "\"" : ""));
                else
                    Show(obj);
                break;
            default:
                Console.WriteLine("Commands: load SCENE | tap OBJECT METHOD [ARG] | touch OBJECT OTHER | hit OBJECT OTHER | wait SECONDS | show [OBJECT]");
                break;
        }
    }

    /// <summary>
    /// Prints name, active state, tag and transform. Then it prints one line per component except
    /// Transform: enabled state, Animator parameters, renderer colour, and the simple public values
    /// of the component's own classes.
    /// </summary>
    static void Show (GameObject o)
    {
        Transform t = o.transform;
        Console.WriteLine("  " + o.name + (o.activeInHierarchy ? " (active)" : " (inactive)") + " tag " + o.tag);
        Console.WriteLine("  position " + t.position + " rotation " + t.eulerAngles + " scale " + t.localScale);
        foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            var parts = new List<string>();
            if (c is Behaviour)
                parts.Add(((Behaviour)c).enabled ? "enabled" : "disabled");
            if (c is Animator)
                parts.AddRange(((Animator)c).Parameters.Select(p => p.Key + "=" + p.Value));
            if (c is Renderer)
                parts.Add("enabled=" + ((Renderer)c).enabled + ", color=" + ((Renderer)c).material.color);
            // Walks from the concrete type up to, but not into, MonoBehaviour, Behaviour or
            // Component. DeclaredOnly lists each member only at the level that declares it.
            for (Type type = c.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                foreach (MemberInfo m in type.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    object v = m is FieldInfo ? ((FieldInfo)m).GetValue(c) : m is PropertyInfo ? ((PropertyInfo)m).GetValue(c) : null;
                    // Only numbers, enums, strings, vectors, colours and rects are printed; null
                    // values and other objects are left out.
                    if (v != null && (v.GetType().IsPrimitive || v.GetType().IsEnum || v is string || v is Vector3 || v is Color || v is Rect))
                        parts.Add(m.Name + "=" + (v is float ? ((float)v).ToString("0.###", CultureInfo.InvariantCulture) : v is string ? "\"" + v + "\"" : v.ToString()));
                }
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", parts));
        }
    }
}
