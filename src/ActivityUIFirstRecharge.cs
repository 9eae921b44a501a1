/*
 * FirstRecharge reward panel with its own copies of the base logic. SetActivityInfo adds a slot
 * only when FirstRechargeUI's panel lacks that id. RefreshReward applies states from a passed
 * S2C_Activity_Info instead of the shared ActivityInfo. SortReward first swaps between the
 * go-to-shop button and the first activity's get button, then repositions. Unlike the base
 * SetActivityInfo, no notice text is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Linq;

public class ActivityUIFirstRecharge : ActivityUIBase
{
    public UIButton BtnGoShop;

    // State of the first-recharge activity
    protected int CurActivityID_FirstRecharge;
    protected bool b_IsSender2_FirstRecharge;
    public ActivityInfoSlot[] m_InfoSlots;

    // Over-time slots are ordered last in the parent.
    List<ActivityUIRewardSlot> overTimeList_FirstRecharge = new List<ActivityUIRewardSlot>();

    public void Start()
    {
        Localization();
        CurActivityType = ActivityUIConst.ActivityType.FirstRecharge;
    }

    public void Localization()
    {
		// The text goes to the first UILabel found under BtnGoShop.
		BtnGoShop.GetComponentInChildren<UILabel>().text = InGameMessageTable.GetPropertyFromLanguage("FirstCharge_Goto_Pay");
	}

    public IEnumerator SortReward()
    {
        UpdateRewardBtn();
        yield return new WaitForEndOfFrame();
        RewardParents.Reposition();
    }

    private void UpdateRewardBtn()
    {
        var item = RewardList.Find(re => re.ActivityID == CurActivityID_FirstRecharge);
        if (item == null)
            return;

        item.GetButton.gameObject.SetActive(true);
        // State 0 shows the shop button in place of the get button. Any other state shows the get
        // button and hides the shop button.
        if (item.State == 0)
        {
            BtnGoShop.gameObject.SetActive(true);
            item.GetButton.gameObject.SetActive(false);
        }
        else
        {
            BtnGoShop.gameObject.SetActive(false);
            item.GetButton.gameObject.SetActive(true);
        }
    }

    public void OnClickGoShop()
    {
        if(ShopUI.Instance != null)
        {
            ShopUI.Instance.OnClickTopJewelButton();
        }
    }

    // Adds a reward slot for the first-recharge activity
    public void AddRewardSlot(string text, int activityid, int state)
    {
        if (RewardParents == null || RewardPrefab == null)
        {
            NativeDebug.LogError("reward Parent Or reward Prefab is null");
            return;
        }

        GameObject obj = NGUITools.AddChild(RewardParents.gameObject, RewardPrefab);
       
        ActivityUIRewardSlot slot = obj.GetComponent<ActivityUIRewardSlot>();
        if (slot != null)
        {
            if (!b_IsSender)
            {
                slot.SetSlot(text, activityid);
            }
            else
            {
                slot.SetID(activityid);
            }
            // The position is RewardList.Count before the add.
            slot.SetBtnState(state, RewardList.Count);
            RewardList.Add(slot);
        }
        else
        {
            NativeDebug.LogError("ActivityUIRewardSlot is null");
        }  
    }

    public void RefreshReward(S2C_Activity_Info CurActivityInfo)
    {
        int lastState1ActivityID = 0;
        overTimeList_FirstRecharge.Clear();
        for (int i = 0; i < CurActivityInfo.info.Length; i++)
        {
            for (int j = 0; j < RewardList.Count; j++)
            {
                if (RewardList[j].ActivityID == CurActivityInfo.info[i].activity_id)
                {
                    // The button state uses the info entry index i as its position, following the
                    // order of CurActivityInfo.info.
                    RewardList[j].SetBtnState(CurActivityInfo.info[i].state, i);
                    if (CurActivityInfo.info[i].state == 1
                        || CurActivityInfo.info[i].state == 2)
                    {
                        lastState1ActivityID = CurActivityInfo.info[i].activity_id;
                        if (CurActivityInfo.info[i].state == 2)
                        {
                            overTimeList_FirstRecharge.Add(RewardList[j]);
                        }
                    }
                }
            }
        }
        // Restarting the coroutine by name leaves at most one pending sort.
        StopCoroutine("SortReward");
        StartCoroutine("SortReward");
    }

    // Sets the first-recharge activity info
    public void SetActivityInfo(string name, string reward, string notice, int activityid, int state, int issender)
    {
        if (CurActivityID_FirstRecharge == 0)
        {
            CurActivityID_FirstRecharge = activityid;
        }

        b_IsSender = issender == 1;
        // The existence check goes through FirstRechargeUI.Instance's panel, so an id already
        // listed there adds nothing.
        if (!FirstRechargeUI.Instance.activityUIFirstRecharge.IsExistActivity(activityid))
        {
            AddRewardSlot(reward, activityid, state);
        }
    }

    public void InitSenderActivity()
    {
        int Length = RewardList.Count;
        // This reads the m_InfoSlots declared in this class. A count mismatch is logged and leaves
        // every slot uninitialised.
        if(Length != m_InfoSlots.Length)
        {
            NativeDebug.LogError("length isn't equal   length :"+ Length+"  slot length  :" + m_InfoSlots.Length);
            return;
        }
      
        for (int i = 0; i < Length; i ++ )
        {
            RewardList[i].InitSenderItem(m_InfoSlots[i]);
        }
    }

    public bool IsExistActivity(int id)
    {
        // Linear scan that returns true at the first slot whose ActivityID matches.
        for(int i = 0; i < RewardList.Count; i++)
        {
            if(RewardList[i].ActivityID == id)
            {
                return true;
            }
        }
        return false;
    }
}
