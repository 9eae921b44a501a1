/*
 * Builds and maintains a list of activity reward slots under a UITable. SetActivityInfo records
 * the activity, adds one slot made from RewardPrefab and shows the notice. RefreshReward later
 * applies the server states from ActivityInfo and restarts the SortReward coroutine, which
 * repositions the table at the end of the frame. Subclasses override Start, Localization and
 * SortReward. RewardList is shared by slot lookup, refresh and sender initialisation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ActivityUIBase : MonoBehaviour
{
    public UILabel[] StaticLabel;
    public UILabel NoticeLabel;
    public UILabel TitileLabel;
    public UITable RewardParents;
    public GameObject RewardPrefab;

    public ActivityUIConst.ActivityType CurActivityType;
    protected int CurActivityID;
    protected bool b_IsSender;
    public ActivityInfoSlot[] m_InfoSlots;

    // Over-time slots are ordered last in the parent.
    public List<ActivityUIRewardSlot> RewardList = new List<ActivityUIRewardSlot>();
    List<ActivityUIRewardSlot> overTimeList = new List<ActivityUIRewardSlot>();

    public virtual void Start()
    {
        Localization();
    }
    /// <summary>
    /// Only the first non-zero activityid is kept as CurActivityID, but every call still adds a
    /// slot. The panel counts as a sender only when issender is exactly 1.
    /// </summary>
    public virtual void SetActivityInfo(string name, string reward,string notice, int activityid, int state , int issender)
    {
        if (CurActivityID == 0)
        {
            CurActivityID = activityid;
        }

        b_IsSender = issender == 1;
        AddRewardSlot(reward, activityid, state);
        ShowNotice(notice);
    }
    public virtual void Localization()
    {

    }
    public virtual void Show()
    {
        this.gameObject.SetActive(true);
        RefreshReward(); // 아이템 지급 후 Show 받아온다.
    }
    public virtual void Hide()
    {
        this.gameObject.SetActive(false);
    }
    public virtual void ShowNotice(string text)
    {
        if( NoticeLabel != null )
			NoticeLabel.text = text;
    }
    public virtual void AddRewardSlot(string text,int activityid, int state )
    {
        if( RewardParents == null || RewardPrefab == null )
        {
            NativeDebug.LogError("reward Parent Or reward Prefab is null");
            return;
        }

        GameObject obj = NGUITools.AddChild(RewardParents.gameObject, RewardPrefab);
       
        ActivityUIRewardSlot slot = obj.GetComponent<ActivityUIRewardSlot>();
        if (slot != null)
        {
            // Sender slots get only their id here, and their contents come later from
            // InitSenderActivity.
            if (!b_IsSender)
            {
                slot.SetSlot(text, activityid);
            }
            else
            {
                slot.SetID(activityid);
            }
            // The position passed is RewardList.Count before the add, so the first slot gets 0 and
            // the second gets 1.
            slot.SetBtnState(state, RewardList.Count);
            RewardList.Add(slot);
        }
        else
        {
            NativeDebug.LogError("ActivityUIRewardSlot is null");
        }  
    }
    public bool IsExistActivity(int id)
    {
        for (int i = 0; i < RewardList.Count; i++)
        {
            if (RewardList[i].ActivityID == id)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Repositioning waits until the end of the frame, after the slot changes made during that
    /// frame.
    /// </summary>
    public virtual IEnumerator SortReward()
    {
        yield return new WaitForEndOfFrame();
        RewardParents.Reposition();
    }
    public void RefreshReward()
    {
        // Holds the id of the last server entry, in info order, whose state is 1 or 2, and stays 0
        // if there is none.
        int lastState1ActivityID = 0;
        overTimeList.Clear();
        for (int i = 0; i < ActivityInfo.Instance.CurActivityInfo.info.Length; i++)
        {
            for (int j = 0; j < RewardList.Count; j++)
            {
                if (RewardList[j].ActivityID == ActivityInfo.Instance.CurActivityInfo.info[i].activity_id)
                {
                    // The position passed is the server entry index i, not the slot's index in
                    // RewardList.
                    RewardList[j].SetBtnState(ActivityInfo.Instance.CurActivityInfo.info[i].state, i);
                    if (ActivityInfo.Instance.CurActivityInfo.info[i].state == 1
                        || ActivityInfo.Instance.CurActivityInfo.info[i].state == 2)
                    {
                        lastState1ActivityID = ActivityInfo.Instance.CurActivityInfo.info[i].activity_id;
                        if (ActivityInfo.Instance.CurActivityInfo.info[i].state == 2)
                        {
                            overTimeList.Add(RewardList[j]);
                        }
                    }
                }
            }
        }

        //연속 출석의 경우 정렬에 문제 발생하게 변경함.
        if(ActivityUIManager.Instance.CurActivityType == ActivityUIConst.ActivityType.VipSignReward && lastState1ActivityID != 0)
        {
            // This step uses ActivityUIManager's current type, not this panel's. Example: ids 101
            // (state 2), 102 (state 1) and 103 (state 0) give 102, so slot 101 is added here again
            // besides its state-2 entry, and SetLastOrderName runs for it twice.
            for(int i = 0; i < RewardList.Count; i++)
            {
                if(RewardList[i].ActivityID < lastState1ActivityID)
                {
                    overTimeList.Add(RewardList[i]);
                }
            }

            for(int i = 0; i < overTimeList.Count; i++)
            {
                overTimeList[i].SetLastOrderName(overTimeList[i].ActivityID);
            }
        }

        // Stopping the coroutine by name first leaves at most one pending SortReward, so several
        // refreshes in one frame reposition the table once.
        StopCoroutine("SortReward");
        StartCoroutine("SortReward");
    }

    public void InitSenderActivity()
    {
        int Length = RewardList.Count;
        // Slots and info slots are paired by index, so the counts must match. On a mismatch no
        // slot is initialised.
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
}
