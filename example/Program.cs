/*
 * Reads a player's commands from standard input and drives the simulated engine with them. Main
 * registers the scene builders, loads HomeScene through Do as if it were typed, then passes each
 * line to Do until input ends or Engine.quit is set. Do dispatches on the first word and prints
 * any exception as an Error line, so a bad command never ends the run. OnObject works out where an
 * object's name ends, looks the object up with Engine.Named, and then taps, drags, messages or
 * describes it.
 */
using System;
using System.Globalization;
using System.Linq;
using StandIn;
using UnityEngine;

/// <summary>
/// The start. It does the host's part and no more: lays out each scene (Scenes), starts on
/// HomeScene and plays a player's commands, one a line, in frames of 1/30 s (see README).
/// </summary>
public static class Host
{
    public static void Main()
    {
        Scenes.Register();
        Do("scene HomeScene");
        // The quit flag is tested before each read, so an Application.Quit during a command ends
        // the loop without reading another line.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
            Do(line);
    }

    public static void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        // The words are rejoined with single spaces, so runs of spaces inside a scene or key name
        // collapse to one.
        string rest = string.Join(" ", words.Skip(1));
        try
        {
            switch (words[0])
            {
                case "wait":
                    Engine.Run(Number(rest));
                    break;
                case "key":
                    Engine.Key(Enum.Parse<KeyCode>(rest));
                    break;
                case "scene":
                    Engine.Load(rest);
                    // Load only builds the objects, and this frame then sends their Start and
                    // first Update before the next command is read.
                    Engine.Frame();
                    break;
                case "click":
                case "drag":
                case "send":
                case "show":
                    OnObject(words);
                    break;
                default:
                    Console.WriteLine("Error: unknown command '" + words[0] + "'");
                    break;
            }
        }
        catch (Exception e)
        {
            // Parse failures, such as "wait soon" or an unknown key name, land here and are
            // printed, and the loop goes on.
            Console.WriteLine("Error: " + e.Message);
        }
    }

    // The object's name may hold spaces; drag ends in X Y, send in METHOD and an optional INT.
    static void OnObject(string[] words)
    {
        // args counts the trailing words that are not part of the name. For "send hand 1 Tap 2"
        // the last word is an integer, so args is 2, the name is "hand 1" and the method is Tap. A
        // send with no integer at the end keeps one word for the method.
        int args = words[0] == "drag" ? 2 : words[0] != "send" ? 0 : int.TryParse(words[^1], out _) ? 2 : 1;
        string name = string.Join(" ", words.Skip(1).Take(words.Length - 1 - args));
        var go = Engine.Named(name);
        if (go == null)
            Console.WriteLine("Error: no object named '" + name + "'");
        else if (words[0] == "click" && !Engine.Click(go))
            Console.WriteLine(name + " does not take the tap");
        else if (words[0] == "drag" && !Engine.Drag(go, Number(words[^2]), Number(words[^1])))
            Console.WriteLine(name + " cannot be dragged");
        else if (words[0] == "send")
        {
            Engine.Send(go, words[words.Length - args], args == 2 ? new object[] { int.Parse(words[^1]) } : new object[0]);
            Engine.Frame();
        }
        else if (words[0] == "show")
            Console.WriteLine(Show(go));
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static string Show(GameObject go)
    {
        var renderer = go.GetComponent<SpriteRenderer>();
        var image = go.GetComponent<UnityEngine.UI.Image>();
        var sprite = renderer ? renderer.sprite : image ? image.sprite : null;
        var colour = renderer ? renderer.color : image ? image.color : Color.white;
        // Skip(1) drops the Transform that every GameObject gets first.
        var parts = go.GetComponents<Component>().Skip(1).Select(c => c.GetType().Name + State(c));
        return $"{go.name}: {(go.activeInHierarchy ? "active" : "inactive")} at {go.transform.position} scale {go.transform.localScale}"
            + FormattableString.Invariant($" sprite {sprite?.name ?? "none"} colour ({colour.r:0.##}, {colour.g:0.##}, {colour.b:0.##}, {colour.a:0.##})")
            + $" [{string.Join(", ", parts)}]";
    }

    /// <summary>
    /// Button and AudioSource are Behaviours, so their arms must stay above the Behaviour arm.
    /// Collider needs its own arm because it is not a Behaviour.
    /// </summary>
    static string State(Component c) => c switch
    {
        ParticleSystem p => p.isPlaying ? " playing" : " stopped",
        AudioSource a => (a.enabled ? " on" : " off") + (a.isPlaying ? " playing" : ""),
        UnityEngine.UI.Button b => (b.enabled ? " on" : " off") + (b.interactable ? "" : " locked"),
        Behaviour b => b.enabled ? " on" : " off",
        Collider b => b.enabled ? " on" : " off",
        _ => ""
    };
}
