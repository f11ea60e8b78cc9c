/*
 * Drives the game from the console without a window: Main loads scene 0 through Start, then passes
 * each typed line to Execute until Application.Quit is requested, input ends or the line is quit.
 * Execute dispatches on the first word in Command. It reports any exception by its inner message
 * when there is one, then runs one frame, so every command advances time by at least one frame.
 * The click, slide, call and show commands reach scene objects by name through Find. For call,
 * reflection picks a component method and Convert turns each text argument into its parameter's
 * type.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host: registers the build's scenes, runs frames and turns typed commands into clicks,
/// contacts and the calls of the game systems that are not in this code.
/// </summary>
public static class Host
{
    public static void Main(string[] args)
    {
        PlayerPrefs.UseFile(args.Length > 0 ? args[0] : null);
        Start(0);
        Console.WriteLine("Commands: click NAME | slide NAME VALUE | call NAME METHOD [ARG...] | key KEY | wait SECONDS | show | quit");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Execute(line);
    }

    /// <summary>Registers the scenes and loads the one of that build index.</summary>
    public static void Start(int scene)
    {
        SceneManager.Reset();
        SceneManager.AddScene(0, "MainMenu", Scenes.MainMenu);
        SceneManager.AddScene(1, "GamePlay", Scenes.GamePlay);
        Application.LoadLevelAsync(scene);
        // Request stores the reset frame count 0 as pendingFrame, so the first frame (count 1)
        // builds the scene at its end and wakes its active behaviours; the second runs their
        // Start.
        SceneManager.RunFrame();
        SceneManager.RunFrame();
    }

    /// <summary>Carries out one command, then runs one frame.</summary>
    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (words.Length > 0)
                Command(words);
        }
        catch (Exception e)
        {
            // Method.Invoke in Call wraps whatever the called method throws in a
            // TargetInvocationException, so the inner exception carries the useful message.
            Console.WriteLine("Cannot do '" + line + "': " + (e.InnerException ?? e).Message);
        }
        // Runs even after a failed command, so time still moves on.
        SceneManager.RunFrame();
    }

    static GameObject Find(string name)
    {
        return GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);
    }

    static void Command(string[] words)
    {
        switch (words[0])
        {
            case "click":
                var target = Find(words[1]);
                var toggle = target.GetComponent<UnityEngine.UI.Toggle>();
                if (toggle != null)
                    toggle.isOn = !toggle.isOn;
                else
                    target.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                break;
            case "slide":
                Find(words[1]).GetComponent<UnityEngine.UI.Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
                break;
            case "call":
                Call(Find(words[1]), words[2], words.Skip(3).ToArray());
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(words[1], true));
                break;
            case "wait":
                // Seconds are divided by the fixed step and rounded, and the loop stops one short
                // because Execute runs the last frame: wait 1 gives 50 frames, 49 here and 1
                // after; wait 0 runs only Execute's frame.
                for (int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Time.fixedDeltaTime); frames > 1; frames--)
                    SceneManager.RunFrame();
                break;
            case "show":
                foreach (var text in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>())
                    Console.WriteLine(text.name + ": " + text.text);
                break;
            default:
                throw new ArgumentException("unknown command");
        }
    }

    // Calls a method, private too, on the object's component that has one of that name and as many parameters.
    static void Call(GameObject target, string name, string[] args)
    {
        foreach (var component in target.GetComponents<Component>())
            foreach (var method in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var parameters = method.GetParameters();
                // A method qualifies when every given argument has a parameter and each parameter
                // past them is optional; the first such method, components and methods in their
                // listed order, wins.
                if (method.Name != name || args.Length > parameters.Length || parameters.Skip(args.Length).Any(p => !p.IsOptional))
                    continue;
                // Parameters beyond the given arguments take their declared defaults.
                method.Invoke(component, parameters.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray());
                return;
            }
        throw new ArgumentException(target.name + " has no method " + name + " taking " + args.Length + " arguments");
    }

    static object Convert(string arg, Type type)
    {
        if (type == typeof(Collision))
            return new Collision(Find(arg));
        if (typeof(Component).IsAssignableFrom(type))
            return Find(arg).GetComponents<Component>().First(type.IsInstanceOfType);
        if (type.IsEnum)
            return Enum.Parse(type, arg, true);
        // Parsing uses the invariant culture, so 1.5 reads the same in every locale.
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }
}
