/*
 * Exercises the Main singleton in the login scene: a second instance is removed, mouse state
 * follows button presses, a logged error is printed repeatedly, and the tutorial can be started
 * and skipped.
 */
using System;
using System.IO;
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class MainTests
{
    [Fact]
    public void SecondMainGoesMouseUpClearsLogRepeatsTutorialReached()
    {
        TestScene.Load(Scenes.Login);
        Main first = Main.Instance;
        GameObject second = Engine.Place("Main", null, true, typeof(Main));
        Engine.RunFrame();
        // Unity's bool conversion of a destroyed GameObject is false, so this confirms the
        // duplicate was destroyed within one frame.
        Assert.False(second);
        Assert.Same(first, Main.Instance);

        Launcher.Run("tap Main.OnMouseDown");
        Assert.True(first.onLeftButtonDown);
        Launcher.Run("mouse 2 down");
        Launcher.Run("mouse 2 up");
        Assert.False(first.onLeftButtonDown);

        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            first.AddLogError("main-test-log");
            Engine.RunSeconds(1.0f);
        }
        finally
        {
            Console.SetOut(console);
        }
        // Splitting on the message and subtracting one counts its occurrences; one second of
        // frames is expected to print it three times.
        Assert.Equal(3, log.ToString().Split("LogError: main-test-log").Length - 1);

        Launcher.Run("tap Main.Tutorial_Start");
        Assert.True(TutorialUI.Instance.IsPlaying);
        Launcher.Run("tap Main.Tutorial_Skip");
        Assert.False(TutorialUI.Instance.IsPlaying);
    }
}
