/*
 * Exercises the VIP screen through tapped handlers and key events, seeding the client socket's
 * login reply with a top-up total and grade before each Show. The screen reads those values to
 * build its grade label, next-grade tip and progress bar. It lets the player browse grades with
 * Next and Prev, and hands off to the shop's gem tab on Buy.
 */
using GameStart;
using UnityEngine;
using Xunit;

/// <summary>
/// Sharing the Engine collection keeps these tests from running in parallel with other tests in
/// that collection, which touch the same singletons.
/// </summary>
[Collection("Engine")]
public class VipTests
{
    [Fact]
    public void ShowHidesTheTopBarShowsGradeTipAndProgressBrowsesAndBuyOpensTheGemTab()
    {
        TestScene.Load(Scenes.Login);
        // With 1550 topped up at VIP 1 and 3000 needed for VIP 2, the tip expects 3000 - 1550 =
        // 1450.
        ClientSocket.Instance._loginResult = new S2C_Login { nickname = "Alice", rmb = 1550, vip = 1 };
        VipUI vip = VipUI.Instance;
        Launcher.Run("tap TopInfoUI.Show");

        Launcher.Run("tap VipUI.Show");
        Assert.True(vip.gameObject.activeSelf);
        Assert.False(TopInfoUI.Instance.gameObject.activeSelf);
        Assert.Equal("VIP 1", vip._currentVipLabel.text);
        Assert.Equal("Top up 1450 more to reach VIP 2", vip._nextVipTip.text);
        Assert.Equal("1550/3000", vip._labelVipProgress.text);
        // 1550 / 3000 is about 0.517, compared to three decimal places.
        Assert.Equal(1550f / 3000f, vip._spriteVipProgress.fillAmount, 3);
        Assert.Equal("VIP 2", vip._label_NextVipName.text);

        Launcher.Run("tap VipUI.OnNextButtonClick");
        Assert.Equal("VIP 3", vip._label_NextVipName.text);
        // VIP 3 is the last browsable grade, so Next hides there; two Prev taps then return to VIP
        // 1, where Prev hides.
        Assert.False(vip._button_Next.gameObject.activeSelf);
        Assert.True(vip._button_Prev.gameObject.activeSelf);
        Launcher.Run("tap VipUI.OnPrevButtonClick");
        Launcher.Run("tap VipUI.OnPrevButtonClick");
        Assert.Equal("VIP 1", vip._label_NextVipName.text);
        Assert.False(vip._button_Prev.gameObject.activeSelf);

        Launcher.Run("tap VipUI.OnBuyButtonClick");
        Assert.False(vip.gameObject.activeSelf);
        Assert.True(TopInfoUI.Instance.gameObject.activeSelf);
        Assert.True(ShopUI.Instance.gameObject.activeSelf);
        Assert.Equal(ShopProductType.GEM, ShopUI.Instance._activeTab);
        Assert.True(ShopUI.Instance._tabPanels[(int)ShopProductType.GEM].activeSelf);
        Assert.False(ShopUI.Instance._tabPanels[(int)ShopProductType.GOLD].activeSelf);

        // Over the open shop, its draggable camera is off while the screen shows; Escape closes it.
        Launcher.Run("tap VipUI.Show");
        Assert.False(ShopUI.Instance._draggableCamera.gameObject.activeSelf);
        Launcher.Run("key Escape down");
        Launcher.Run("key Escape up");
        Assert.False(vip.gameObject.activeSelf);
        Assert.True(ShopUI.Instance._draggableCamera.gameObject.activeSelf);
        Assert.True(TopInfoUI.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void TheTopGradeShowsTheMaxTipAndTheDnyChannelCountsInHundredths()
    {
        TestScene.Load(Scenes.Login);
        VipUI vip = VipUI.Instance;
        // At the top grade the tip changes, progress is shown against the 10000 threshold even
        // when exceeded, and the browsed grade stays VIP 3.
        ClientSocket.Instance._loginResult = new S2C_Login { nickname = "Alice", rmb = 12000, vip = 3 };
        Launcher.Run("tap VipUI.Show");
        Assert.Equal("You have reached the highest VIP grade", vip._nextVipTip.text);
        Assert.Equal("12000/10000", vip._labelVipProgress.text);
        Assert.Equal("VIP 3", vip._label_NextVipName.text);
        Launcher.Run("tap VipUI.OnClose");

        string channel = PlatformContext.Instance.ChannelSid;
        // On the channel whose id the screen exposes as channelIdDny, amounts show in hundredths:
        // 1550 becomes 15.5, 3000 becomes 30 and the gap of 1450 becomes 14.5.
        PlatformContext.Instance.ChannelSid = vip.channelIdDny;
        try
        {
            ClientSocket.Instance._loginResult = new S2C_Login { nickname = "Alice", rmb = 1550, vip = 1 };
            Launcher.Run("tap VipUI.Show");
            Assert.Equal("Top up 14.5 more to reach VIP 2", vip._nextVipTip.text);
            Assert.Equal("15.5/30", vip._labelVipProgress.text);
        }
        finally
        {
            // Restoring the channel in finally keeps a failed assertion from leaking the swapped
            // channel into later tests.
            PlatformContext.Instance.ChannelSid = channel;
        }
    }
}
