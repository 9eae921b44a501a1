/*
 * Holds the callbacks that the platform wrapper invokes and routes each result into the login,
 * exit, logout and purchase flows. InitPlatformContext must be called first; it hands eight
 * callbacks to PlatformContext.InitContext, and InitExitCB registers DestroyCB again as the exit
 * callback. One channel, matched by name, takes a manual path in which the login panel is shown
 * and the player logs in by hand. Every other channel calls PlatformContext.Login(0) directly,
 * both after init and after a failed login. The class is a lazily created singleton reached
 * through GetInstance.
 */
using UnityEngine;
using PROTOCOL.GAME;
using LitJson;

public class PlatformAction
{
    static PlatformAction instance;

    public PlatformAction()
    {
    }

    public static PlatformAction GetInstance()
    {
        if (instance == null)
        {
            instance = new PlatformAction();
        }
        return instance;
    }

    public void InitPlatformContext()
    {
        PlatformContext.Instance.InitContext(
            new PlatformContext.Callback(InitCB),
            new PlatformContext.Callback(DestroyCB),
            new PlatformContext.Callback(LoginCB),
            new PlatformContext.Callback(LogoutCB),
            new PlatformContext.Callback(BuyProductCB),
            new PlatformContext.Callback(RequestOrderCB),
            new PlatformContext.Callback(SwitchAccountCB),
            new PlatformContext.Callback(RegisterGuestAccountCB)
            );
    }

    public void InitCB(PlatformStatus code, JsonData result)
    {
        NativeDebug.LogError("********************InitCB()*********************");
        // On the manual channel the progress panel is hidden and the login panel is shown; on
        // other channels login starts at once.
        if (string.Equals(PlatformContext.Instance.ChannelName, "MSDK"))
        {
            LoginLoadingUI.Instance._progressPanel.SetActive(false);
            LoginMain.Instance.ShowLoginPenal(true);
        }
        else
        {
            PlatformContext.Instance.Login(0);
        }
    }

    public void DestroyCB(PlatformStatus code, JsonData result)
    {
        // If the platform's destroy step fails, an in-game exit box is shown whose confirm button
        // calls Main.OnExitGame; otherwise the app quits immediately.
        if (code == PlatformStatus.DestroyFail)
        {
            ExitMessageBoxUI.Instance.PushMessageBox(InGameSystemMessage.GetPropertyFromLanguage("ExitGame"),
                Main.Instance.gameObject, "OnExitGame", InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_Ok"));
        }
        else
        {
            Application.Quit();
        }
    }

    public void LoginCB(PlatformStatus code, JsonData result)
    {
        if (code == PlatformStatus.Success)
        {
            NativeDebug.LogError("LoginMain.Instance._state= " + LoginMain.Instance._state.ToString());
            Debug.LogError("devilerUrl:" + ClientSocket.Instance.clientLoginInfo.devilerUrl);
            // The delivery URL from the client login info is passed to the platform before any
            // state-specific handling.
            PlatformContext.Instance.SetDevilerUrl(ClientSocket.Instance.clientLoginInfo.devilerUrl);

            // In kWaitServerIp the platform login finished after server selection. The manual
            // channel then opens the server list, and other channels connect to the selected
            // server only when IsDelayLogin is set.
            if (LoginMain.Instance._state == LoginMain.LoginState.kWaitServerIp)
            {
                if (string.Equals(PlatformContext.Instance.ChannelName, "MSDK"))
                {
                    LoginMain.Instance._loadPanelObj.SetActive(false);
                    LoginMain.Instance.ShowLoginPenal(false);
                    ServerManagerUI.instance.uiroot.SetActive(true);
                }
                else
                {
                    if (PlatformContext.Instance.IsDelayLogin)
                    {
                        ClientSocket.Instance.ConnectCertainServer(ServerManagerUI.instance.ServerItemInfo.ipaddres,
                            ServerManagerUI.instance.ServerItemInfo.port);
                    }
                }
            }
            else
            {
                // In any other state, login moves on to kCDNInfoServerConnect and the progress
                // panel is shown.
                LoginMain.Instance._state = LoginMain.LoginState.kCDNInfoServerConnect;
                if (string.Equals(PlatformContext.Instance.ChannelName, "MSDK"))
                {
                    LoginMain.Instance.ShowLoginPenal(false);
                }
                LoginLoadingUI.Instance._progressPanel.SetActive(true);
            }
        }
        else
        {
            Debug.Log("********************LoginCB()*********************");
            // After a failed login, the manual channel reopens its login panel, and other channels
            // retry Login(0) immediately.
            if (string.Equals(PlatformContext.Instance.ChannelName, "MSDK"))
            {
                LoginMain.Instance.ShowLoginPenal(true);
                LoginLoadingUI.Instance._progressPanel.SetActive(false);
            }
            else
            {
                PlatformContext.Instance.Login(0);
            }
        }
    }

    public void LogoutCB(PlatformStatus code, JsonData result)
    {
        if (code == PlatformStatus.Success)
        {
            // Clears the stored account key, the start and clear scenario flags for stage ids
            // 10000 to 10060 (i from 0 to 60), and one question flag, then saves and quits.
            PlayerPrefs.SetString("KakaoKey", string.Empty);
            for (int i = 0; i < 61; i++)
            {
                int stageid = 10000 + i;

                PlayerPrefs.SetInt(string.Format("ShowAdvScenario_{0}_kAdventureStart", stageid), 0);
                PlayerPrefs.SetInt(string.Format("ShowAdvScenario_{0}_kAdventureClear", stageid), 0);
            }

            PlayerPrefs.SetInt("TownBattleUseHeroQuestion", 0);

            PlayerPrefs.Save();

            Application.Quit();
        }
        else
        {
        }
    }

    public void BuyProductCB(PlatformStatus code, JsonData result)
    {
        NativeDebug.LogError("购买回调:" + code);
        if (code == PlatformStatus.Success)
        {
            // Only a successful purchase sends the gem request; other results are only logged.
            UserInfo.Instance.SendBuyGem();
        }
        else
        {

        }
    }

    public void RequestOrderCB(PlatformStatus code, JsonData result)
    {
        NativeDebug.LogError("请求订单返回:" + code);
        if (code == PlatformStatus.Success)
        {

        }
        else
        {

        }
    }

    public void RegisterGuestAccountCB(PlatformStatus code, JsonData result)
    {

    }

    public void SwitchAccountCB(PlatformStatus code, JsonData result)
    {
        if (code == PlatformStatus.Success)
        {
            // A successful account switch runs the logout cleanup, which ends in Application.Quit.
            LogoutCB(code, result);
        }
        else
        {
        }
    }

    public void InitExitCB()
    {
        // Exit results go through the same fail-or-quit logic as the destroy callback.
        PlatformContext.Instance.ExitCallBack(new PlatformContext.Callback(DestroyCB));
    }
}
