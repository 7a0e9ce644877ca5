using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays a new run of the game from the host's start, as a person would.</summary>
public abstract class Play
{
    protected readonly StringWriter log = new StringWriter();

    protected Play()
    {
        Console.SetOut(log);
        Host.Host.Start();
    }

    protected static string Do(params string[] commands) => string.Join("\n", commands.Select(Host.Host.Run));

    protected static GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);

    protected static void Same(Vector3 expected, Vector3 actual) => Assert.Equal(expected.ToString(), actual.ToString());

    protected static T Part<T>(string name) where T : class => Obj(name).GetComponent<T>();
}
