/*
 * Checks that a message box shows its title and text, calls its handler once per OK press, stays
 * open after OK, and hides on close.
 */
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class MessageBoxTests
{
    [Fact]
    public void ShowRunsTheHandlerOnOkAndCloseHidesTheBox()
    {
        TestScene.Load(Scenes.Login);
        MessageBox box = (MessageBox)Launcher.FindComponent("MessageBox");
        int called = 0;

        box.MessageShow("Notice", "Saved", () => called++);
        Launcher.Run("tap MessageBox.On_Ok");

        Assert.Equal("Notice", box.Title.text);
        Assert.Equal("Saved", box.Lbl_MainMessage.text);
        Assert.Equal(1, called);
        Assert.True(box.gameObject.activeSelf);

        // With a null handler, OK does nothing, so the counter stays at one.
        box.MessageShow("Notice", "Again", null);
        Launcher.Run("tap MessageBox.On_Ok");
        Assert.Equal(1, called);

        Launcher.Run("tap MessageBox.On_Close");
        Assert.False(box.gameObject.activeSelf);
    }
}
