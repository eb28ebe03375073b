using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game anew and plays it through the example's typed commands.</summary>
public abstract class Game
{
    protected Game() => Start(RuntimePlatform.LinuxPlayer);

    protected static void Start(RuntimePlatform platform)
    {
        MainScene.Start(platform);
        Engine.Frame();
    }

    /// <summary>Runs the commands and gives what the game printed.</summary>
    protected static string Type(params string[] lines)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (string line in lines) Program.Run(line.Split(' '));
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static GameObject Find(string name) => Engine.Objects.LastOrDefault(o => o.name == name);
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    protected static object Field(object component, string name) =>
        component.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(component);
}
