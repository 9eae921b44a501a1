/*
 * Checks the element guide screen on the login scene. Show hides the hero screen and the top bar
 * and shows only page 1. The arrow buttons step through the pages with wrap-around, background
 * presses turn pages by drag direction, and close brings the two hidden screens back.
 */
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ElementExplainTests
{
    /// <summary>
    /// Index of the first active page object, or -1 when none is active.
    /// </summary>
    static int Page()
    {
        return System.Array.FindIndex(ElementExplainUI.Instance.Attributes, a => a.activeSelf);
    }

    [Fact]
    public void GuideOpensOnPageOneOverTheHeroScreenPagesWrapAndSwipesAndCloseRestores()
    {
        TestScene.Load(Scenes.Login);
        HeroUIManager.Instance.gameObject.SetActive(true);
        TopInfoUI.Instance.gameObject.SetActive(true);
        // A button of the hero screen's prefab calls Show; only page 1 shows.
        Launcher.Run("tap ElementExplainUI.Show");
        Assert.Equal(0, Page());
        Assert.False(HeroUIManager.Instance.gameObject.activeSelf);
        Assert.False(TopInfoUI.Instance.gameObject.activeSelf);
        string shown = ChatTests.Shown("ElementExplainUI");
        Assert.Contains("Attributes0/titlesLabel0: Fire", shown);
        Assert.Contains("Attributes0/tipsLabel0: Fire beats Wood and loses to Water.", shown);
        Assert.DoesNotContain("Water beats", shown);
        // The last page's label already holds its text while only page 1 is visible.
        Assert.Equal("Light and Dark beat each other.", ElementExplainUI.Instance.tipsLabel[3].text);

        // Previous from page 0 wraps to the last page, 3.
        Launcher.Run("tap ElementExplainUI.OnPrevButtonClick");
        Assert.Equal(3, Page());
        Launcher.Run("tap ElementExplainUI.OnNextButtonClick");
        Assert.Equal(0, Page());
        // The mouse command sets the pointer before each handler runs, so the handlers read these
        // positions. A drag from x 100 to 60 moves to page 1, while one from 100 to 120 leaves the
        // page as it is.
        Launcher.Run("mouse 0 down 100 0");
        Launcher.Run("tap ElementExplainUI.OnBGMouseDown");
        Launcher.Run("mouse 0 up 60 0");
        Launcher.Run("tap ElementExplainUI.OnBGMouseUp");
        Assert.Equal(1, Page());
        Launcher.Run("mouse 0 down 100 0");
        Launcher.Run("tap ElementExplainUI.OnBGMouseDown");
        Launcher.Run("mouse 0 up 120 0");
        Launcher.Run("tap ElementExplainUI.OnBGMouseUp");
        Assert.Equal(1, Page());

        Launcher.Run("tap ElementExplainUI.OnCloseButtonClick");
        Assert.False(ElementExplainUI.Instance.gameObject.activeSelf);
        Assert.True(HeroUIManager.Instance.gameObject.activeSelf);
        Assert.True(TopInfoUI.Instance.gameObject.activeSelf);
    }
}
