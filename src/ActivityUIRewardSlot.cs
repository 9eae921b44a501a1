/*
 * Fills one reward row of an activity panel and turns its button into a claim or buy request.
 * SetSlot stores the activity ID and builds reward icons from the reward table, while
 * InitSenderItem builds them from server-sent slot data instead. SetBtnState then sets the button
 * text, enablement and GameObject name from the claim state. It must run after the ID is known,
 * because on the VipBag page it loads and caches that ID's reward row for RewardClick. RewardClick
 * checks bag space and then sends the same get-reward packet on both the claim and buy paths, with
 * a gem check first when buying.
 */
using UnityEngine;

public class ActivityUIRewardSlot : MonoBehaviour
{
    public UILabel Notice;
    public UILabel GetText;
    public UIButton GetButton;

    public UITable ItemParent;
    public GameObject ItemPrefab;
    public GameObject Arrows;
    public UIScrollView ScrollView;
    public UILabel titleText;

    public UILabel currentPrice;
    public UILabel lastPrice;

    private int m_ActivityID;
    /// <summary>
    /// -1 until SetBtnState runs. After that it holds the state passed in, and only 0, 1 and 2
    /// change the button's look.
    /// </summary>
    private int m_State = -1;
    public int ActivityID { get { return m_ActivityID; } }
    public int State { get { return m_State; } }
    /// <summary>
    /// Cached only by SetBtnState on the VipBag page. RewardClick reads ConditionValue2 from it as
    /// the gem price, and logs an error if it is still null.
    /// </summary>
    private ActivityRewardTableData activityRewardTable;

    /// <summary>
    /// The ID must be stored before AddItem, which looks up the reward table by it. Each call adds
    /// more children under ItemParent without removing the old ones.
    /// </summary>
    public void SetSlot(string notice, int id)
    {
        if (Notice != null) Notice.text = notice;
        SetID(id);
        AddItem();
    }

	public void SetID(int id)
	{
		m_ActivityID = id;
	}

    private void AddItem()
    {
        if (ItemPrefab == null)
            return;

        // ItemCounts and HeroLists are read with the same index as ItemLists, so both must be at
        // least as long. A zero ID marks an empty entry, which is skipped.
        ActivityRewardTableData RewardTable = Table<ActivityRewardTableData>.GetProperty(m_ActivityID);
        ActivityUIItem item = null;
        int itemCnt = 0;
        for (int ii = 0; ii < RewardTable.ItemLists.Length; ii++)
        {
            if (RewardTable.ItemLists[ii] != 0)
            {
                item = NGUITools.AddChild(ItemParent.gameObject, ItemPrefab).GetComponent<ActivityUIItem>();
                item.SetItem(RewardTable.ItemLists[ii], RewardTable.ItemCounts[ii].ToString(), false);
                ++itemCnt;
                if (ScrollView != null)
                {
                    item.GetComponent<UIDragScrollView>().scrollView = ScrollView;
                }
            }

            // One index can add two icons, first the item and then the hero. Hero icons get an
            // empty count text.
            if (RewardTable.HeroLists[ii] != 0)
            {
                item = NGUITools.AddChild(ItemParent.gameObject, ItemPrefab).GetComponent<ActivityUIItem>();
                item.SetItem(RewardTable.HeroLists[ii], string.Empty, true);
                ++itemCnt;
            }

            // item still holds the most recent icon, which may come from an earlier index, so the
            // scroll view is assigned to it again here. This is how hero icons get their drag
            // target.
            if (item != null && ScrollView != null)
            {
                item.GetComponent<UIDragScrollView>().scrollView = ScrollView;
            }
        }

        // Arrows show only when more than four icons were added. For example, 3 items plus 2
        // heroes gives 5 and shows them.
        if (Arrows != null)
            Arrows.SetActive(itemCnt > 4);

        if (titleText != null)
            titleText.text = RewardTable.Name;

        ItemParent.Reposition();
    }


    /// <summary>
    /// Builds icons from the server slot instead of the table and takes slot.ID as the activity ID.
    /// Items and heroes run in separate loops, so ItemCount must match ItemIDs in length while
    /// HeroIDs may differ. Unlike AddItem, it sets neither the title nor a reposition.
    /// </summary>
    public void InitSenderItem(ActivityInfoSlot slot)
    {
        if (ItemPrefab == null)
            return;

        m_ActivityID = slot.ID;
        ActivityUIItem item = null;
        int itemCnt = 0;
        for (int ii = 0; ii < slot.ItemIDs.Length; ii++)
        {
            if (slot.ItemIDs[ii] != 0)
            {
                
                item = NGUITools.AddChild(ItemParent.gameObject, ItemPrefab).GetComponent<ActivityUIItem>();
                item.SetItem(slot.ItemIDs[ii], slot.ItemCount[ii].ToString(), false);
                ++itemCnt;
            }

            if (item != null && ScrollView != null)
            {
                item.GetComponent<UIDragScrollView>().scrollView = ScrollView;
            }
        }
        for (int ii = 0; ii < slot.HeroIDs.Length; ii++)
        {
            if (slot.HeroIDs[ii] != 0)
            {
                item = NGUITools.AddChild(ItemParent.gameObject, ItemPrefab).GetComponent<ActivityUIItem>();
                item.SetItem(slot.HeroIDs[ii], string.Empty, true);
                ++itemCnt;
            }

            if (item != null && ScrollView != null)
            {
                item.GetComponent<UIDragScrollView>().scrollView = ScrollView;
            }
        }

        if (Arrows != null)
            Arrows.SetActive(itemCnt > 4);
    }

	public void SetBtnState(int state, int index)
	{
        // Adding 10 gives indexes 0 to 89 a two-digit suffix, so names with the same prefix
        // compare as strings in numeric order; index 3 becomes "aGainReward13". The a, b and c
        // prefixes sort claimable rows before not-yet-claimable ones, and those before claimed
        // ones.
        index += 10;
		m_State = state;
        // Reset on every call, so a row used outside VipBag takes the plain claim path in
        // RewardClick.
        buyVip = false;
        
        if(ActivityUIManager.Instance.CurActivityType == ActivityUIConst.ActivityType.VipBag)
        {
            buyVip = true;
            activityRewardTable = Table<ActivityRewardTableData>.GetProperty(m_ActivityID);

            // The two price labels are filled from ConditionType2 and ConditionValue2 of the
            // cached row.
            currentPrice.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("VipBagBeforePrice"), activityRewardTable.ConditionType2);
            lastPrice.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("VipBagNowPrice"), activityRewardTable.ConditionValue2);
            
        }
        
        

		// Any state other than 0, 1 or 2 leaves the text, the button and the name unchanged.
		if (state == 0)
		{
			GetText.text = InGameMessageTable.GetPropertyFromLanguage("Activity_NotReceiving");
			GetButton.isEnabled = false;

            gameObject.name = "bNotGainReward" + index.ToString();
            

		}
        else if (state == 1)
		{
			GetText.text = InGameMessageTable.GetPropertyFromLanguage("Activity_Received");
			GetButton.isEnabled = true;

            // On VipBag the same claimable state reads as a buy button.
            if (ActivityUIManager.Instance.CurActivityType == ActivityUIConst.ActivityType.VipBag)
            {
                GetText.text = InGameMessageTable.GetPropertyFromLanguage("Buy");
            }

            gameObject.name = "aGainReward" + index.ToString();
		}
        else if (state == 2)
		{

			GetText.text = InGameMessageTable.GetPropertyFromLanguage("Activity_HaveReceived");
			GetButton.isEnabled = false;
            if (ActivityUIManager.Instance.CurActivityType == ActivityUIConst.ActivityType.VipBag)
            {
                GetText.text = InGameMessageTable.GetPropertyFromLanguage("HaveBuy");
            }
            
    
            this.gameObject.name = "cGainedReward" + index.ToString();
		}
        
	}

    /// <summary>
    /// Forces the claimed "c" prefix with the id as given, without the +10 shift that SetBtnState
    /// applies.
    /// </summary>
    public void SetLastOrderName(int id)
    {
        this.gameObject.name = "cGainedReward" + id.ToString();
    }

    bool buyVip = false;

    public void RewardClick()
    {
        // The bag-space check runs first on both paths and stops the click with a message when it
        // fails.
        if(!QuestManager.Instance.EnoughItemCntInBag(1,1))
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ActivityReward_InventoryMaxTip"));
            return;
        }
        if(buyVip)
        {
            if (activityRewardTable != null)
            {
                if (UserInfo.Instance.UserInfoData.gem < activityRewardTable.ConditionValue2)// 钻石不足
                {
                    // When gems are too few, this GameObject and the method name BuyDiamond are
                    // handed to the message box along with the OK label.
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_RandomLv_NeedGem"), gameObject, "BuyDiamond", InGameSystemMessage.GetPropertyFromLanguage("Ok"));
                    return;
                }
                else
                {
                    ActivityInfo.Instance.getRewardId = ActivityID;

                    Send_Buy_Reward();// 进行购买
                    // The user-info request goes out right after the buy request in the same
                    // click.
                    UserInfo.Instance.SendUserInfo(false);
                }
            }
            else
            { 
                Debug.LogError("m_ActivityID:" + m_ActivityID + "is null");
            }
        }
        else
        {
            ActivityInfo.Instance.getRewardId = ActivityID;
            Send_Get_Reward();
        }

    }

	public void SetNoticeText(string text)
	{
		Notice.text = text;
	}

	private void Send_Get_Reward()
    {
        C2S_Activity_Get_Reward ph = new C2S_Activity_Get_Reward();
        ph.activityID = m_ActivityID;
        CPacket packet = new CPacket();
        packet.AddBsonPacket(ph, PacketType.Activity_GetReward);
        ClientSocket.Instance.SendPacketWaitRequest(packet);

        // When the first-recharge window is open, the request is still sent but the tab's new-icon
        // is left alone. Otherwise TabDic must contain the reward's ActivityType, or the lookup
        // throws.
        if (FirstRechargeUI.Instance.isClickFirstRecharge)
        {
            return;
        }
        ActivityRewardTableData RewardTable = Table<ActivityRewardTableData>.GetProperty(m_ActivityID);

        ActivityUIManager.Instance.TabDic[RewardTable.ActivityType].SetNewIcon(false);
    }

    /// <summary>
    /// Sends the same packet type as Send_Get_Reward. It differs only in always clearing the tab's
    /// new-icon, with no first-recharge check.
    /// </summary>
    private void Send_Buy_Reward()
    {
        C2S_Activity_Get_Reward ph = new C2S_Activity_Get_Reward();
        ph.activityID = m_ActivityID;
        CPacket packet = new CPacket();
        packet.AddBsonPacket(ph, PacketType.Activity_GetReward);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
        ActivityRewardTableData RewardTable = Table<ActivityRewardTableData>.GetProperty(m_ActivityID);
        ActivityUIManager.Instance.TabDic[RewardTable.ActivityType].SetNewIcon(false);
    }

    /// <summary>
    /// Switches the top bar to the activity-shop state, then opens the gem page when a ShopUI
    /// exists.
    /// </summary>
    private void BuyDiamond() { TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kActivityUIshop); if (ShopUI.Instance != null)
        {
            ShopUI.Instance.OnClickTopJewelButton();
        }
    }
    public void OnClickSlot() { }
}
