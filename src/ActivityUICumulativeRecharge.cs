/*
 * CumulativeRecharge activity panel. It sets its activity type at Start. Each SortReward
 * repositions the table, then rebuilds every slot notice from the server's progress param and the
 * matching info slot's ConditionValue1.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Linq;

public class ActivityUICumulativeRecharge : ActivityUIBase
{
    public override void Start()
    {
        base.Start();
        CurActivityType = ActivityUIConst.ActivityType.CumulativeRecharge;
    }

    public override void Localization()
    {
        base.Localization();
    }

    public override IEnumerator SortReward()
    {
        yield return new WaitForEndOfFrame();
        RewardParents.Reposition();
        RefreshRewardSlotNotice();
    }

    // Sets the notice string of each slot from activity_info
    public void RefreshRewardSlotNotice()
    {
        if (m_InfoSlots == null)
            return;

        float rateNow = 0;
        float fractionPos = 0;
        float conditionPos = 0;

        for (int i = 0; i < RewardList.Count; i++)
        {
            // This is reset for each slot, so a slot missing from the server info shows 0 instead
            // of the previous slot's value.
            rateNow = 0;
            for (int j = 0; j < ActivityInfo.Instance.CurActivityInfo.info.Length; j++)
            {
                if (RewardList[i].ActivityID == ActivityInfo.Instance.CurActivityInfo.info[j].activity_id)
                {
                    rateNow = ActivityInfo.Instance.CurActivityInfo.info[j].param;
                    break;
                }
            }

            // Only the channel matching channelIdDny scales by 1/100 with two-decimal rounding:
            // 250 becomes 2.5. Other channels show the raw numbers.
            if (PlatformContext.Instance.ChannelSid == VipUI.Instance.channelIdDny)
            {
                fractionPos = float.Parse((rateNow / 100f).ToString("#0.00"));
                // This assumes m_InfoSlots has an entry at each RewardList index.
                conditionPos = float.Parse((m_InfoSlots[i].ConditionValue1 / 100f).ToString("#0.00"));
            }
            else
            {
                fractionPos = rateNow;
                conditionPos = m_InfoSlots[i].ConditionValue1;
            }

            // The ActivityDescription of the slot's own activity id supplies the format: {0} is
            // progress and {1} is the condition.
            string text = string.Format(Table<ActivityRewardTableData>.GetProperty(RewardList[i].ActivityID).ActivityDescription,
                fractionPos, conditionPos);
            RewardList[i].SetNoticeText(text);
        }
    }
}
