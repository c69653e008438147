using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game through the start (host/) from scene 0, with PlayerPrefs cleared, and
/// drives it with the start's commands. The engine's and the game's state is static: one test at a
/// time, each beginning with every static as the program first sets it.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Directory.Delete(Application.persistentDataPath, true);
        Console.SetOut(output);
        Restart();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    static readonly Dictionary<FieldInfo, object> firstValues = new[] { typeof(Engine), typeof(HomeScript), typeof(Host) }
        .SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.IsGenericTypeDefinition && !t.Name.Contains("<"))
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

    /// <summary>
    /// A new run of the program: each static as first set (a collection or other object made anew,
    /// as it first was), then the start's scene 0.
    /// </summary>
    protected static void Restart()
    {
        foreach (KeyValuePair<FieldInfo, object> first in firstValues)
        {
            bool plain = first.Value == null || first.Value is string || first.Key.FieldType.IsValueType;
            first.Key.SetValue(null, plain ? first.Value : Activator.CreateInstance(first.Value.GetType()));
        }
        Host.Register();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command);
        }
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected int Printed(string text)
    {
        return output.ToString().Split('\n').Count(line => line.Contains(text));
    }
}
