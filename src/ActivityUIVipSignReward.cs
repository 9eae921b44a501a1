/*
 * The VipSignReward page. After layout at the end of the frame, every slot's notice gets the
 * player's rmb value, which is scaled on one channel.
 */
using UnityEngine;
using System.Collections;

public class ActivityUIVipSignReward : ActivityUIBase
{
    public override void Start()
    {
        base.Start();
        CurActivityType = ActivityUIConst.ActivityType.VipSignReward;
    }

    public override void Localization()
    {
        base.Localization();
    }

    //排序
    public override IEnumerator SortReward()
    {
        yield return new WaitForEndOfFrame();
        RewardParents.Reposition();
        RefreshRewardSlotNotice();
    }

    public void RefreshRewardSlotNotice()
    {
        float rmbNum = ClientSocket.Instance._loginResult.rmb; // 获得VIP积分
        if (PlatformContext.Instance.ChannelSid == VipUI.Instance.channelIdDny)
        {
            // On the channelIdDny channel, rmbNum is overwritten with a value divided by 100 and
            // kept to two decimals, so 250 becomes 2.5.
            rmbNum = float.Parse((rmbNum / 100).ToString("#0.00"));
        }

        foreach (var tempItem in RewardList)
        {
           tempItem.SetNoticeText(string.Format(Table<ActivityRewardTableData>.GetProperty(tempItem.ActivityID).ActivityDescription, rmbNum));
        }
    }
}
