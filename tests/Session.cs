using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new start of the example program, driven by its commands, with what it prints.</summary>
class Session
{
    readonly Game game;
    readonly StringWriter output = new StringWriter();

    public Session(bool weapons = false)
    {
        // The scripts' statics start over, as in a new process.
        foreach (var field in typeof(ECDGlobalVariables).GetFields().Concat(typeof(SpawnTraffic).GetFields(BindingFlags.Static | BindingFlags.Public)))
            field.SetValue(null, Activator.CreateInstance(field.FieldType));
        ECDGlobalVariables.Sound = 1;
        Console.SetOut(output);
        game = new Game(weapons);
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (var command in commands) game.Run(command);
        return output.ToString().Substring(start);
    }

    /// <summary>From the menu into the play scene: Endless, or Objective / TimeTrial with a level button (0 for none) and OK.</summary>
    public Session Play(string mode, int level = 0)
    {
        Run("click OnPlayButtonClick", "frames 2", "click On" + mode + "ButtonClick", "frames 5");
        if (mode == "Endless") return this;
        if (level > 0) Run("click OnLevel" + level + "ButtonClick");
        Run("click OnOkButtonClick", "frames 5");
        return this;
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
