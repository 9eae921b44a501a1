using System.IO;
using GameStart;
using UnityEngine;
using Xunit;

[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection { }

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
}
