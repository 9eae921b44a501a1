/*
 * The VipBag activity page. After the reward table is laid out at the end of the frame, each
 * slot's notice is formatted with the player's rmb value from the login result.
 */
using UnityEngine;
using System.Collections;

public class ActivityUIVipBag : ActivityUIBase
{
    public override void Start()
    {
        base.Start();
        CurActivityType = ActivityUIConst.ActivityType.VipBag;
    }

    public override void Localization()
    {
        // Only StaticLabel[0] is localized, so at least one label must be assigned.
        string[] LabelArr = new string[]{ "VIPBag"};

        for (int ii = 0; ii < LabelArr.Length; ii++)
        {
            StaticLabel[ii].text = InGameMessageTable.GetPropertyFromLanguage(LabelArr[ii]);
        }
    }

    //排序
    public override IEnumerator SortReward()
    {
        yield return new WaitForEndOfFrame();
        RewardParents.Reposition();
        RefreshRewardSlotNotice();
    }

    public void RefreshRewardSlotNotice()// 刷新下面的字
    {
        float rmbNum = ClientSocket.Instance._loginResult.rmb;
        float shownRmb;
        if (PlatformContext.Instance.ChannelSid == VipUI.Instance.channelIdDny)
        {
            // On the channel that matches channelIdDny, the value is divided by 100 and cut to two
            // decimals, so 12345 becomes 123.45. On other channels the raw value is shown.
            shownRmb = float.Parse((rmbNum / 100).ToString("#0.00"));
        }
        else
        {
            shownRmb = rmbNum;
        }

        for (int ii = 0; ii < RewardList.Count; ii++)
        {
            // Each row's ActivityDescription acts as a format string whose {0} receives shownRmb.
            RewardList[ii].SetNoticeText(string.Format(Table<ActivityRewardTableData>.GetProperty(RewardList[ii].ActivityID).ActivityDescription, shownRmb));
        }
    }
}
