/*
 * Drives the game from standard input: Main reads lines until input ends or a script sets
 * EngineHost.quit, and Run splits each line into a command word and its arguments. Command does
 * one of four things: it advances the engine by fixed frames, sets the Input state that scripts
 * read while frames run, calls a script method by reflection, or prints the scene. Input commands
 * change nothing until a frame runs, so a session mixes them with "frames" commands. Any failure
 * inside a command is caught in Run and printed as one error line.
 */
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the first scene, runs frames and takes a player's input as typed
/// commands, one a line.
/// </summary>
public class Game
{
    /// <summary>
    /// Each frame advances Time.deltaTime by about 0.0167 seconds, times Time.timeScale.
    /// </summary>
    const float FrameSeconds = 1 / 60f;

    public static void Main(string[] args)
    {
        // Any argument equal to "weapons" picks the weapons kit; with none, the racing game runs.
        var game = new Game(args.Contains("weapons"));
        // The loop ends at end of input, or at the next line after a script sets EngineHost.quit.
        string line;
        while (!EngineHost.quit && (line = Console.ReadLine()) != null) game.Run(line);
    }

    /// <summary>Starts the racing game, or the weapons kit, at its Menu scene.</summary>
    public Game(bool weapons)
    {
        // The fixed seed makes Random give the same numbers on every run. The reset also empties
        // the scene registry before one set of builders is added.
        EngineHost.Reset(1);
        // GUITexture.HitTest scales its fractions by this size, so a texture at x 0.5 starts at
        // pixel 400.
        Screen.width = 800;
        Screen.height = 480;
        if (weapons) Scenes.AddWeaponsKit();
        else Scenes.AddRacingGame();
        // The first frame then gives the Menu scene's scripts their Awake and Start before any
        // command runs.
        Application.LoadLevel("Menu");
        EngineHost.Frame(FrameSeconds);
    }

    /// <summary>Runs one command; a wrong one prints a one-line error and the run goes on.</summary>
    public void Run(string line)
    {
        // Runs of spaces count as one separator, and a blank line does nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            Command(words[0], words.Skip(1).ToArray());
        }
        catch (Exception e)
        {
            // Reflection in Click wraps a script's exception, so the inner message is shown when
            // there is one. A missing argument shows the index error's message.
            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
    }

    static void Command(string name, string[] args)
    {
        switch (name)
        {
            case "frames":
                // A count of zero or less runs no frame. The loop stops early if a script quits.
                for (int i = int.Parse(args[0]); i > 0 && !EngineHost.quit; i--) EngineHost.Frame(FrameSeconds);
                break;
            case "click":
                Click(args[0], args.Skip(1).ToArray());
                break;
            case "toggle":
                // Find throws when no active object has the name, so an inactive toggle gives an
                // error line.
                var toggle = Find(args[0]).GetComponent<Toggle>();
                toggle.isOn = !toggle.isOn;
                break;
            case "type":
                // The words are joined with single spaces, so extra spaces in the typed text are
                // lost.
                Find(args[0]).GetComponent<InputField>().text = string.Join(' ', args.Skip(1));
                break;
            case "key":
                // Enum.Parse is case-sensitive and throws on a name that is not a KeyCode member.
                Input.released.Add(Enum.Parse<KeyCode>(args[0]));
                break;
            case "hold":
                Input.held.Add(Enum.Parse<KeyCode>(args[0]));
                break;
            case "release":
                Input.held.Remove(Enum.Parse<KeyCode>(args[0]));
                break;
            case "touch":
                // Clearing first keeps at most one touch.
                Input.touches.Clear();
                Input.touches.Add(new Touch { position = new Vector2(Number(args[0]), Number(args[1])) });
                break;
            case "untouch":
                Input.touches.Clear();
                break;
            case "tilt":
                // Only the x axis of the tilt is set; y and z become 0.
                Input.acceleration = new Vector3(Number(args[0]), 0, 0);
                break;
            case "mouse":
                Input.mousePosition = new Vector3(Number(args[0]), Number(args[1]), 0);
                break;
            case "mousedown":
                Input.mouseDown = true;
                break;
            case "scroll":
                Input.scrollWheel = Number(args[0]);
                break;
            case "press":
                // Send reaches OnMouseDown even when it is private, on each enabled script of the
                // object.
                EngineHost.Send(Find(args[0]), "OnMouseDown");
                break;
            case "show":
                Show();
                break;
            default:
                throw new ArgumentException("unknown command " + name);
        }
    }

    /// <summary>
    /// Invariant culture makes "1.5" parse the same under any system locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    /// <summary>Calls the scripts' public method of that name, as a button's On Click entry does.</summary>
    static void Click(string method, string[] args)
    {
        // The first script that matches wins, searched in object order and then component order.
        foreach (var script in EngineHost.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()))
        {
            var found = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
            // Overloads with another parameter count are skipped. For example, "click SelectLevel
            // 2" matches only a one-parameter SelectLevel.
            if (found == null || found.GetParameters().Length != args.Length) continue;
            // Each word is converted to its parameter's type, so "2" becomes int 2 and "abc" for
            // an int throws a FormatException, which Run prints.
            found.Invoke(script, found.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
            return;
        }
        throw new ArgumentException("no script has " + method);
    }

    /// <summary>Prints what a player would see, and the state behind it.</summary>
    static void Show()
    {
        // Prints the scene name, the seconds since the level loaded, and the listener volume.
        Console.WriteLine("scene " + Application.loadedLevelName + " time " + Format(Time.timeSinceLevelLoad) + " volume " + Format(AudioListener.volume));
        Console.WriteLine("prefs " + string.Join(" ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
        // A null target reads the static members.
        Console.WriteLine("globals " + Values(typeof(ECDGlobalVariables), null, BindingFlags.Public | BindingFlags.Static));
        foreach (var gameObject in EngineHost.objects.Where(o => o.activeInHierarchy))
        {
            // Each angle reads back in 0..360, so the sum is 0 only when there is no rotation at
            // all.
            var angles = gameObject.transform.eulerAngles;
            Console.WriteLine("  " + gameObject.name + " [" + gameObject.tag + "] " + gameObject.transform.position
                + (angles.x + angles.y + angles.z == 0 ? "" : " rotated " + angles) + string.Concat(gameObject.GetComponents<Component>()
                .Where(c => !(c is Transform)).Select(c => " " + c.GetType().Name + "{" + Values(c.GetType(), c, BindingFlags.Public | BindingFlags.Instance) + "}")));
        }
    }

    /// <summary>The public number, flag and text fields, and the type's own such properties.</summary>
    static string Values(Type type, object target, BindingFlags flags) => string.Join(" ",
        type.GetFields(flags).Select(f => (f.Name, f.FieldType, value: f.GetValue(target)))
            .Concat(type.GetProperties(flags | BindingFlags.DeclaredOnly).Select(p => (p.Name, p.PropertyType, value: p.GetValue(target))))
            .Where(m => m.Item2.IsValueType || m.Item2 == typeof(string))
            .Select(m => m.Name + "=" + Format(m.value)));

    /// <summary>
    /// Floats keep at most three decimals: 0.016666 prints as 0.017. Null prints as an empty
    /// string, and newlines are escaped so each object stays on one line.
    /// </summary>
    static string Format(object value) =>
        value is float number ? number.ToString("0.###", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture).Replace("\n", "\\n");
}
