/*
 * Adds two GM lines, clears them and adds one more, then expects a single GM entry numbered from 1
 * that holds only the newest text; the close button hides the panel.
 */
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class AnnouncementTests
{
    [Fact]
    public void ShowKeepsOneNumberedGmEntry()
    {
        TestScene.Load(Scenes.Login);
        AnnouncementUI ui = AnnouncementUI.Instance;
        Assert.False(ui.gameObject.activeSelf);

        ui.AddGmAnnouncement("Maintenance at 3");
        ui.AddGmAnnouncement("New event");
        ui.Show();
        ui.ClearGmAnnouncement();
        ui.AddGmAnnouncement("Server back");
        ui.Show();
        // Unity destroys objects at the end of a frame, so waiting two frames lets replaced
        // entries leave the hierarchy before they are counted.
        Engine.RunFrames(2);

        AnnouncementContentUI[] entries = ui.AnnouncementParent.GetComponentsInChildren<AnnouncementContentUI>();
        AnnouncementContentUI gm = Assert.Single(entries);
        Assert.Equal("1.Server back\n", gm.DetailsText.text);
        Assert.Equal("Notice", gm.Title.text);
        Assert.Equal("21AnnouncementContentUI(Clone)", gm.name);

        Launcher.Run("tap AnnouncementUI.OnCloseButtonClick");
        Assert.False(ui.gameObject.activeSelf);
    }
}
