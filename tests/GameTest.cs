using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh through the host: every static of the game and the stand-ins back to its first
// value (collections emptied), then the menu built and its first frame run, with what the game prints captured.
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Read once, before any test runs. Constants and readonly fields are skipped because they
    /// cannot be set back, and open generic types have no field values.
    /// </summary>
    static readonly Dictionary<FieldInfo, object> firstValues = new[] { typeof(GameManager), typeof(Engine), typeof(Host) }
        .SelectMany(t => t.Assembly.GetTypes())
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .ToDictionary(f => f, f => f.GetValue(null));

    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        foreach (var (field, value) in firstValues)
        {
            // The first value is the same object, so collections must be emptied. Other objects
            // come back with whatever state they now hold.
            value?.GetType().GetMethod("Clear", Type.EmptyTypes)?.Invoke(value, null);
            field.SetValue(null, value);
        }
        // Set before start, so start-up output is counted too.
        Console.SetOut(output);
        Host.start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected string said { get { return output.ToString(); } }

    protected int count(string text)
    {
        // Matches don't overlap: "a-a" split on "a" gives three parts, so 2.
        return said.Split(text).Length - 1;
    }

    protected void run(params string[] commands)
    {
        foreach (var command in commands)
        {
            Host.execute(command);
        }
    }

    protected static GameObject shown(string name)
    {
        return GameObject.Find(name);
    }

    protected static string text(string name)
    {
        return shown(name).GetComponent<TextMesh>().text;
    }

    protected static EVP.VehicleController car
    {
        get { return Engine.objects.Select(o => o.GetComponent<EVP.VehicleController>()).First(c => c != null); }
    }

    // opens the mission from the menu as a player would, the one before it already won
    protected void play(int mission)
    {
        if (mission > 0)
        {
            PlayerModel.instance.setLevelStars("Hyundai Santa Fe", mission - 1, 1);
        }
        run("tap NextToLevels", "tap " + mission, "run 80");
    }
}
