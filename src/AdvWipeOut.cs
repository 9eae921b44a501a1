/*
 * Drives the elite-quest wipe-out panel: on each enable it caches the remaining runs, reset
 * counts, gems and star level for the current quest, then sets the labels and buttons from them.
 * Each button click passes checks for bag space, a third star and payment before a C2S_WipeOut or
 * C2S_ResetWipeOut request is sent. Replies arrive through the two handlers registered in Start.
 * These handlers update the cached counters and the shared user, item and hero data, then open the
 * result UI. The ten-run path stores an exp baseline that ReviewData reads when the reply comes
 * back.
 */
using UnityEngine;
using System;
using LitJson;

public class AdvWipeOut : MonoBehaviour
{
    /// <summary>
    /// Single-run button; its click goes to WipeOut, and ShowWipeOutData enables it only while
    /// curWipeOutTimes is above zero.
    /// </summary>
    public GameObject wipeOut;
    public GameObject resetBtn;
    public GameObject advStartBtn;
    /// <summary>
    /// Ten-run button; its click goes to WipeOutTen, which first requires a VIP grade above zero
    /// from the login result.
    /// </summary>
    public GameObject wipeOutTen;

	public UILabel remainWipeOutLabel;

	public UILabel resetLabel;
	public UILabel resetTimesLabel;
    public UILabel wipeOutLabel;
    public UILabel wipeOutTenLabel;

    /// <summary>
    /// Run count of the last request sent from this panel: 1 after Awake or WipeOutStart, 10 after
    /// WipeOutTenStart; Send_Guild_TrialWipeOut leaves it unchanged.
    /// </summary>
    public int _wipeOutTime;

    /// <summary>
    /// These five values are cached in OnEnable; curResetTimes counts resets still available, not
    /// resets used.
    /// </summary>
    int curWipeOutTimes;
    int curDiamond;
    int curStarLevl;
    int curResetTimes;
    int maxResetTimes;

    /// <summary>
    /// Read-only view of the cached run count, which S2C_WipeOutRecv lowers by one per successful
    /// reply.
    /// </summary>
    public int CurWipeOutTimeRemain
    {
        get { return curWipeOutTimes; }
    }

    /// <summary>
    /// Awake overwrites this on every instance, so the most recently awakened panel wins.
    /// </summary>
    public static AdvWipeOut Instance;
    /// <summary>
    /// Last parsed wipe-out reply; ReviewData reads getExp from it.
    /// </summary>
    public S2C_WipeOut wipeOutRec;

    /// <summary>
    /// Exp of the first town hero outside the selected party, captured when a ten-run request is
    /// sent; stays 0 until then.
    /// </summary>
    int exp;

    /// <summary>
    /// Reward slots filled from a reply; a reply must carry at most 50 rewards, and slots past its
    /// count are not cleared between replies.
    /// </summary>
    int[] _itemID = new int[50];
    int[] _itemCount = new int[50];
    string[] _itemType = new string[50];

    /// <summary>
    /// Subscribes the three click handlers; OnDestroy removes exactly these, so the two lists must
    /// stay in step.
    /// </summary>
    void Awake()
    {
        Instance = this;

        if (resetBtn != null)
        {
            UIEventListener.Get(resetBtn).onClick += ResetWipeOut;
        }

        if (wipeOut != null)
        {
            UIEventListener.Get(wipeOut).onClick += WipeOut;
        }

        if (wipeOutTen != null)
        {
            UIEventListener.Get(wipeOutTen).onClick += WipeOutTen;
        }

        _wipeOutTime = 1;
    }

    public void OnEnable()
    {
        // The table's upper limit is the default run count, used when the quest has no QuestInfo
        // yet.
        curWipeOutTimes = MyTable.Table<GlobalTableData>.GetProperty("EliteTime_UpperLimit").Note;
        QuestInfo questInfo = UserInfo.Instance.UserInfoData.GetQuestInfo(QuestManager.Instance.CurCurQuestID);
        if (questInfo != null)
        {
            curWipeOutTimes = questInfo.wipeOutTimes;
        }

        VipTableData vip = VipTable.GetPropertyFromGrade(UserInfo.Instance.GetVipGrade());
        maxResetTimes = vip.ElitePVEBuyCount;
        // Runs on every enable, so reopening the panel refreshes these from UserInfo; curDiamond
        // is set only here.
        curResetTimes = UserInfo.Instance.UserInfoData.GetQuestInfoRestTimes(QuestManager.Instance.CurCurQuestID);
        curDiamond = UserInfo.Instance.UserInfoData.gem;
        curStarLevl = QuestManager.Instance.CurStarLevel;

        // Common quests hide the reset controls, and elite quests show and fill them; any other
        // quest type leaves the UI as it was.
        switch (QuestManager.Instance.questType)
        {
            case QuestType.Common:
                ShowWipeOutUI(false);
                break;
            case QuestType.Elite:
                ShowWipeOutUI(true);
                ShowWipeOutData();
                break;
        }
    }

	// Use this for initialization
	void Start () 
	{
        if (wipeOutLabel != null)
            wipeOutLabel.text = InGameMessageTable.GetPropertyFromLanguage("ClearLevel");

        if (wipeOutTenLabel != null)
            wipeOutTenLabel.text = InGameMessageTable.GetPropertyFromLanguage("ClearLevel");

        // Handlers are registered once in Start, not in OnEnable, so disabling the panel does not
        // unregister them.
        if (PacketManager.Instance != null)
        {
            PacketManager.Instance.AddPacket(PacketType.Adv_ResetWipeOut, new EventHandler(S2C_ResetWipeOut_Recv));
            PacketManager.Instance.AddPacket(PacketType.Adv_WipeOut, new EventHandler(S2C_WipeOutRecv));
        }
	}

    void OnDestroy()
    {
        if (resetBtn != null)
        {
            UIEventListener.Get(resetBtn).onClick -= ResetWipeOut;
        }

        if (wipeOut != null)
        {
            UIEventListener.Get(wipeOut).onClick -= WipeOut;
        }

        if (wipeOutTen != null)
        {
            UIEventListener.Get(wipeOutTen).onClick -= WipeOutTen;
        }
    }

    /// <summary>
    /// Toggles only the remaining-runs and reset controls; the wipe-out and start buttons are
    /// handled by ShowWipeOutData.
    /// </summary>
    public void ShowWipeOutUI(bool isActive)
    {
        remainWipeOutLabel.gameObject.SetActive(isActive);
        resetLabel.gameObject.SetActive(isActive);
        resetTimesLabel.gameObject.SetActive(isActive);
        resetBtn.SetActive(isActive);
    }

    protected void ResetWipeOut(GameObject go)
    {
        // 重置次數不能大於VIP標準，小於的話才有重置按鈕
        if (curResetTimes > 0)
        {
            // 當前VIP級別
            int vipLevel = UserInfo.Instance.GetVipGrade();

            // 當前已經重置多少次
            int resetTimes = VipTable.GetPropertyFromGrade(vipLevel).ElitePVEBuyCount - UserInfo.Instance.UserInfoData.GetQuestInfoRestTimes(QuestManager.Instance.CurCurQuestID);

            // Price grows with resets already used (VIP cap minus remaining): e.g. base 50, add
            // 25, cap 3, remaining 2 → 1 used → 50 + 25 = 75 gems.
            int diamond = MyTable.Table<GlobalTableData>.GetProperty("EliteRefreshJewel").Note
                + MyTable.Table<GlobalTableData>.GetProperty("EliteRefreshJewel_Add").Note * resetTimes;

            if (diamond < 0)
                print("error: resetTimes>2");

            string buyDiamond = string.Empty;
            string buy = InGameMessageTable.GetPropertyFromLanguage("Buy");

            // Needs strictly more gems than the price; with 75 gems and a price of 75 the player
            // is sent to the gem shop prompt instead.
            if (curDiamond > diamond)
            {
                if (MessageBoxUI.Instance != null)
                {
                    #region Msg Hint
                    buyDiamond = string.Format(InGameMessageTable.GetPropertyFromLanguage("GemReset"), diamond);
                    // The box names SendResetWipeOutRequest on this GameObject as the action for
                    // its Buy button.
                    MessageBoxUI.Instance.PushMessageBox(buyDiamond, base.gameObject, "SendResetWipeOutRequest", buy);
                    #endregion
                }
            }
            else
            {
                if (MessageBoxUI.Instance != null)
                {
                    #region Msg Hint
                    buyDiamond = string.Format(InGameMessageTable.GetPropertyFromLanguage("ShopUI_MessageBox_NeedPriceItem2"), InGameMessageTable.GetPropertyFromLanguage("Gem"));
                    MessageBoxUI.Instance.PushMessageBox(buyDiamond, this.gameObject, "BuyGem", buy);
                    #endregion
                }
            }
        }
        else
        {
            // No resets remain for this quest at the current VIP grade.
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ResetNumber_Exceed"));
        }
    }

    /// <summary>The reset's gem prompt sends its OK here: the shop opens at its gems.</summary>
    void BuyGem()
    {
        if (ShopUI.Instance != null)
            ShopUI.Instance.OnClickTopJewelButton();
    }

    /// <summary>
    /// Sends only the quest id; the server's answer is handled by S2C_ResetWipeOut_Recv.
    /// </summary>
    void SendResetWipeOutRequest()
    {
        CPacket send = new CPacket( );

        C2S_ResetWipeOut resetWipeOut = new C2S_ResetWipeOut();

        resetWipeOut.questID = QuestManager.Instance.CurCurQuestID;

        send.AddBsonPacket(resetWipeOut, PacketType.Adv_ResetWipeOut);

        ClientSocket.Instance.SendPacket(send);
    }

    void WipeOutTen(GameObject go)
    {
        if (ClientSocket.Instance._loginResult.vip > 0)
        {
            WipeOutTenStart();
        }
        else
        {
            // The prompt text takes 1 as its single format argument, and the box names BuyGem on
            // the UserInfo object.
            string vipContextStr = string.Format(InGameMessageTable.GetPropertyFromLanguage("VIP_WipeOutTen"), 1);

            MessageBoxUI.Instance.PushMessageBox(vipContextStr, UserInfo.Instance.gameObject, "BuyGem", null, base.gameObject, null, null);
        }
    }

    /// <summary>
    /// Checks run in order and each stops the request: bag space for 10, a third star, the ticket
    /// payment, then the point payment.
    /// </summary>
    public void WipeOutTenStart()
    {
        //check BagFull
        if(!(QuestManager.Instance.EnoughItemCntInBag(10, 10)))
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("AdventureClearUp_InventoryMaxTip"));
            return;
        }

        if (curStarLevl == 3)
        {
            if (!(HeroUIValidation.Instance.CheckPayment(HeroUIValidation.Type.AdvWipeOutTenTicket)))
            {
                //if key == 0 can't wipeOut
                MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShopUI_MessageBox_NeedPriceItem2"), InGameMessageTable.GetPropertyFromLanguage("ClearReel")), base.gameObject, "BuyDraw", InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_Buy"));
                return;
            }

            if (!(HeroUIValidation.Instance.CheckPayment(HeroUIValidation.Type.AdvWipeOutTenPoint)))
            {
                MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShopUI_MessageBox_NeedPriceItem2"), InGameMessageTable.GetPropertyFromLanguage("ItemType_Key")), UserInfo.Instance.gameObject, "BuyKey", InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_Buy"));
                return;
            }

            CPacket packet = new CPacket();

            C2S_WipeOut wipeOut = new C2S_WipeOut();

            wipeOut.questID = QuestManager.Instance.CurCurQuestID;
            // selectPartyNumber counts from zero, so party 0 is sent as team 1.
            wipeOut.teamNumber = HeroInven.Instance.HeroInvenData.selectPartyNumber + 1;
            wipeOut.wipeOutTimes = 10;

            // Cleared so that the reply to this request skips the guild-trial branch in
            // S2C_WipeOutRecv.
            QuestManager.Instance.IsGuildTrialMode = false;

            packet.AddBsonPacket(wipeOut, PacketType.Adv_WipeOut);

            ClientSocket.Instance.SendPacketWaitRequest(packet);

            _wipeOutTime = 10;

            // Records the exp of the first town hero outside the selected party; ReviewData uses
            // it as the cut-off when applying reward exp.
            for (int i = 0; i < HeroInven.Instance.townHeroList.Count; i++)
            {
                // The selected party entry must hold at least three uids.
                int firstUid = HeroInven.Instance.HeroInvenData.party[HeroInven.Instance.HeroInvenData.selectPartyNumber][0];
                int secondUid = HeroInven.Instance.HeroInvenData.party[HeroInven.Instance.HeroInvenData.selectPartyNumber][1];
                int thirdUid = HeroInven.Instance.HeroInvenData.party[HeroInven.Instance.HeroInvenData.selectPartyNumber][2];

                if (HeroInven.Instance.townHeroList[i].uid == secondUid || HeroInven.Instance.townHeroList[i].uid == firstUid || HeroInven.Instance.townHeroList[i].uid == thirdUid)
                    continue;
                exp = HeroInven.Instance.townHeroList[i].exp;
                break;
            }
        }
        else
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ClearLevel_NeedStar3"));
        }
    }

    void WipeOut(GameObject go)
    {
        WipeOutStart();
    }

    /// <summary>
    /// Same checks and request as WipeOutTenStart for a single run; wipeOutTimes is left at
    /// C2S_WipeOut's default and no exp baseline is taken.
    /// </summary>
    public void WipeOutStart()
    {
        //check BagFull
        if (!(QuestManager.Instance.EnoughItemCntInBag(1, 1)))
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("AdventureClearUp_InventoryMaxTip"));
            return;
        }

        if (curStarLevl == 3)
        {
            if (!(HeroUIValidation.Instance.CheckPayment(HeroUIValidation.Type.AdvWipeOutTicket)))
            {
                //if key == 0 can't wipeOut
                MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShopUI_MessageBox_NeedPriceItem2"), InGameMessageTable.GetPropertyFromLanguage("ClearReel")), base.gameObject, "BuyDraw", InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_Buy"));
                return;
            }

            if (!(HeroUIValidation.Instance.CheckPayment(HeroUIValidation.Type.AdvWipeOutPoint)))
            {
                MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShopUI_MessageBox_NeedPriceItem2"), InGameMessageTable.GetPropertyFromLanguage("ItemType_Key")), UserInfo.Instance.gameObject, "BuyKey", InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_Buy"));
                return;
            }

            CPacket packet = new CPacket();

            C2S_WipeOut wipeOut = new C2S_WipeOut();

            wipeOut.questID = QuestManager.Instance.CurCurQuestID;
            wipeOut.teamNumber = HeroInven.Instance.HeroInvenData.selectPartyNumber + 1;


            QuestManager.Instance.IsGuildTrialMode = false;


            packet.AddBsonPacket(wipeOut, PacketType.Adv_WipeOut);

            ClientSocket.Instance.SendPacketWaitRequest(packet);

            _wipeOutTime = 1;
        }
        else
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ClearLevel_NeedStar3"));
        }
    }

	/// <summary>
	/// Redraws labels and button states from the cached counters; it is called from OnEnable for
	/// elite quests and after a successful reset reply.
	/// </summary>
	public void ShowWipeOutData()
	{
		remainWipeOutLabel.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("Number_Surplus")+"{0}/{1}",
                curWipeOutTimes, MyTable.Table<GlobalTableData>.GetProperty("EliteTime_UpperLimit").Note);
        resetLabel.text = InGameMessageTable.GetPropertyFromLanguage("Reset");

        resetTimesLabel.text = curResetTimes.ToString() +InGameMessageTable.GetPropertyFromLanguage("Times");

        QuestInfo questInfo = UserInfo.Instance.UserInfoData.GetQuestInfo(QuestManager.Instance.CurCurQuestID);
        // A quest with no QuestInfo shows the VIP reset cap instead of the cached remaining count.
        if (questInfo == null)
        {
            resetTimesLabel.text = maxResetTimes + InGameMessageTable.GetPropertyFromLanguage("Times");//VIP上限值
        }

        // With runs left, the start and wipe-out buttons are enabled and reset is disabled. With
        // none left, both are disabled and reset is enabled only while resets remain (e.g. 0 runs,
        // 2 resets → reset enabled).
        if (curWipeOutTimes <= 0)
        {
            ActiveBtn(wipeOut, false);
            ActiveBtn(advStartBtn, false);
            if (curResetTimes <= 0) // 有次數上限
            {
                ActiveBtn(resetBtn, false);
            }
            else
            {
                ActiveBtn(resetBtn, true);
            }           
        }
        else
        {
            ActiveBtn(advStartBtn, true);
            ActiveBtn(resetBtn, false);
            ActiveBtn(wipeOut, true);
        }

        // The sweep button stays enabled only while runs are left, whatever the stars. A missing
        // third star is reported when it is clicked.
        if(curStarLevl<3)
        {
            ActiveBtn(wipeOut, curWipeOutTimes > 0);
        }
        else
        {
            ActiveBtn(wipeOut, curWipeOutTimes > 0);
        }

	}

	//按鈕狀態
	void ActiveBtn(GameObject btn,bool state)
	{
		if(state)
		{
			if(btn.GetComponent<UIButton>()!=null)
			{
				btn.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal,true);
			}
			btn.GetComponent<BoxCollider>().enabled = true;
			btn.transform.GetComponent<UISprite>().spriteName = "popup_bt_br";
		}
		else
		{
			if(btn.GetComponent<UIButton>()!=null)
			{
				btn.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled,true);
			}
			btn.GetComponent<BoxCollider>().enabled = false;
			btn.transform.GetComponent<UISprite>().spriteName = "popup_bt_off";
		}
	}

    /// <summary>
    /// Handles result 0 by copying the server's counts into the cache and UserInfo and then
    /// redrawing. It logs result 3, and it ignores every other code and any null packet.
    /// </summary>
    protected void S2C_ResetWipeOut_Recv(CPacket packet)
    {

        if(packet == null)
        {
            return;
        }

        S2C_ResetWipeOut recvResetWipeOut = packet.GetBsonPacket<S2C_ResetWipeOut>();//直接拿取

        if(recvResetWipeOut == null)
        {
            return;
        }

        if (recvResetWipeOut.result == 0)  //0 == success
        {
            curResetTimes = recvResetWipeOut.resetTimes;

            QuestManager.Instance.SyncQuestInfo(recvResetWipeOut.wipeOutTimes);
            // Assumes the current quest already has a QuestInfo entry.
            UserInfo.Instance.UserInfoData.GetQuestInfo(QuestManager.Instance.CurCurQuestID).resetCount = recvResetWipeOut.resetTimes;
            UserInfo.Instance.UserInfoData.gem = recvResetWipeOut.gem;
            ActiveBtn(resetBtn, false);

            curWipeOutTimes = recvResetWipeOut.wipeOutTimes;

            ShowWipeOutData();

            UserInfo.Instance.SendUserInfo();
        }
        else if (recvResetWipeOut.result == 3)  //3 == reset time not enough
        {
            NativeDebug.LogError("the reset Time not enough");
        }

    }


    /// <summary>
    /// On result 0 it stores rewards, syncs items, user and hero data, applies exp, lowers the run
    /// count and opens the result view. Results 1 to 4 show a message, and any other code does
    /// nothing.
    /// </summary>
    protected void S2C_WipeOutRecv(CPacket packet)
    {
        if(packet == null)
        {
            return;
        }

        wipeOutRec = packet.GetBsonPacket<S2C_WipeOut>();

        if (wipeOutRec == null)
        {
            return;
        }

        if (wipeOutRec.result == 0)
        {
            for (int i = 0; i < wipeOutRec.wipeOutReward.Length; i++)
            {
                this._itemCount[i] = wipeOutRec.wipeOutReward[i].itemCount;
                this._itemID[i] = wipeOutRec.wipeOutReward[i].itemID;
                this._itemType[i] = wipeOutRec.wipeOutReward[i].itemType;
            }

            ItemInven.Instance.SyncItemInfoByItemID(wipeOutRec.wipeOutTicketCount);

            UserInfo.Instance.SendUserInfo();                           // 背包
            HeroInven.Instance.Send_C2S_Hero_Inven(false);              // 同步英雄背包

            // Called before the account and party exp updates, with wipeOutRec already set for
            // ReviewData to read.
            ReviewData();

            #region 調整總戰隊經驗
            // Adds exp with at most one level-up: exp 90 + 30 against nextLevelExp 100 gives exp
            // 20 and level + 1.
            if (UserInfo.Instance.UserInfoData.accountInfo.exp + wipeOutRec.addAccountExp >=
                    UserInfo.Instance.UserInfoData.accountInfo.nextLevelExp)
            {
                UserInfo.Instance.UserInfoData.accountInfo.exp =
                    UserInfo.Instance.UserInfoData.accountInfo.exp + wipeOutRec.addAccountExp - UserInfo.Instance.UserInfoData.accountInfo.nextLevelExp;
                UserInfo.Instance.UserInfoData.accountInfo.level++;
            }
            else
            {
                UserInfo.Instance.UserInfoData.accountInfo.exp += wipeOutRec.addAccountExp;
            }
            #endregion

            // Lowers by one per reply whatever the run count sent, floored at zero: 3 → 2, 0 → 0.
            curWipeOutTimes = Mathf.Max(curWipeOutTimes -= 1, 0);

            remainWipeOutLabel.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("Number_Surplus") + "{0}/{1}",
                                                    curWipeOutTimes, MyTable.Table<GlobalTableData>.GetProperty("EliteTime_UpperLimit").Note);

            // UI調整
            HeroUIManager.Instance.Hide();

            // 自動練功調整
            PlayerManager.Instance.CreateWipeOutPlayerParty();
            PlayerManager.Instance.AddWipeOutExp(wipeOutRec.getExp, UserInfo.Instance.UserInfoData.accountInfo.level);

            // 設定的是掃蕩
            AdvQuestUI.Instance.AdvBattleType = BattleTypeEnum.kAdvQuest;

            QuestManager.Instance._getExp = wipeOutRec.getExp;
            QuestManager.Instance._getGold = wipeOutRec.getGold;
            QuestManager.Instance._bQuestClear = true;

            #region VIP掃蕩
            if (AdvQuestUI.Instance != null)
            {
                AdvQuestUI.Instance.VIPGetExp = wipeOutRec.vip_bonus_exp;
                AdvQuestUI.Instance.VIPGetGold = wipeOutRec.vip_bonus_gold;
            }
            #endregion

            #region 公會試煉戰鬥
            //公會試煉中――――――――――――――――――――――――――――――
            if (QuestManager.Instance.IsGuildTrialMode)
            {
                GuildTrialInfo.Instance.GetInfoByID(GuildTrialInfo.Instance.CurTrialID).Times += 1;
                HeroUIStateGuildTrial.Instance.RefreshWipeOutTimes();
            }
            #endregion

            // Passes all 50 slots, including any stale ones past this reply's reward count.
            AdvQuestUI.Instance.ShowQuestWipOutResult(_itemID, _itemCount, _itemType);
            
        }
        else if (wipeOutRec.result == 1)  //key not enough
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("WipeOutKeyNotEnough"));
        }
        else if (wipeOutRec.result == 2)  //ticket not enough
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("WipeOutTicketNotEnough"));
        }
        else if (wipeOutRec.result == 3) //star not enough
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("WipeOutStarNotEnough"));
        }
        else if (wipeOutRec.result == 4)  //WipeOutTimes not enough
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("WipeOutTimesNotEnough"));
        }
    }

    //舊版掃蕩的經驗會依舊存，10次掃蕩時前9次的經驗無法實際顯示出來!――――――――――――――――――――――
    public void ReviewData() 
    {
        if (wipeOutRec != null)
        {
            for (int i = 0; i < HeroInven.Instance.townHeroList.Count; i++)
            {
                int firstUid = HeroInven.Instance.HeroInvenData.party[HeroInven.Instance.HeroInvenData.selectPartyNumber][0];
                int secondUid = HeroInven.Instance.HeroInvenData.party[HeroInven.Instance.HeroInvenData.selectPartyNumber][1];
                int thirdUid = HeroInven.Instance.HeroInvenData.party[HeroInven.Instance.HeroInvenData.selectPartyNumber][2];

                if (HeroInven.Instance.townHeroList[i].uid == secondUid || HeroInven.Instance.townHeroList[i].uid == firstUid || HeroInven.Instance.townHeroList[i].uid == thirdUid)
                    continue;

                if (HeroInven.Instance.townHeroList[i].exp < exp)
                {
                    return;
                }

                HeroInven.Instance.townHeroList[i].exp += wipeOutRec.getExp;
            }

        }
    }

    /// <summary>
    /// Sends one run for the current guild trial, using its id as the quest id; the reply goes
    /// through S2C_WipeOutRecv like any other.
    /// </summary>
    public void Send_Guild_TrialWipeOut()
    {
        CPacket packet = new CPacket();

        C2S_WipeOut wipeOut = new C2S_WipeOut();

        wipeOut.questID = GuildTrialInfo.Instance.CurTrialID;
        wipeOut.teamNumber = HeroInven.Instance.HeroInvenData.selectPartyNumber + 1;
        wipeOut.wipeOutTimes = 1;

        packet.AddBsonPacket(wipeOut, PacketType.Adv_WipeOut);

        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }
}
