using System;
using System.IO;
using System.Threading;
using GameStart;
using UnityEngine;
using Xunit;

[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection { }

/// <summary>The server stand-in's log: read under the lock that the server writes it with.</summary>
public class ServerLog : StringWriter
{
    public override string ToString()
    {
        lock (this)
            return base.ToString();
    }
}

/// <summary>Starts each test from a fresh engine with one scene placed, as the start does.</summary>
public static class TestScene
{
    public static void Load(string scene)
    {
        Engine.Reset();
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "test-prefs-" + System.Environment.ProcessId + ".json");
        PlayerPrefs.DeleteAll();
        Scenes.Register();
        Scenes.Place(scene);
        Engine.RunFrame();
    }

    /// <summary>Runs frames until done, giving the network time between them.</summary>
    public static bool RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
        {
            Engine.RunFrame();
            Thread.Sleep(5);
        }
        return done();
    }
}
