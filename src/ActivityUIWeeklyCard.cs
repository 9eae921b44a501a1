/*
 * The WeeklyCard page. It fills StaticLabel entries 0 to 2 after the base labels. When the current
 * card's slot is in state 0, it replaces that slot's claim button with a go-to-shop button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ActivityUIWeeklyCard : ActivityUIBase
{
    public UIButton BtnGoShop;

    public override void Start()
    {
        base.Start();
		CurActivityType = ActivityUIConst.ActivityType.WeeklyCard;
    }

    public override void Localization()
    {
        base.Localization();
        string[] LabelArr = new string[]{"WeekCard_Get","WeekCard_GiftBag", "ActivityWeekPackage_BuyButton" };

        for (int ii = 0; ii < LabelArr.Length; ii++)
        {
            StaticLabel[ii].text = InGameMessageTable.GetPropertyFromLanguage(LabelArr[ii]);
        }
    }

    public override IEnumerator SortReward()
    {
        //显示 购买按钮
        UpdateRewardBtn();
        // UpdateRewardBtn runs when SortReward is called, before the base enumerator is returned,
        // not when that enumerator is iterated.
        return base.SortReward();
    }

    private void UpdateRewardBtn()
    {
        // Only the slot whose ActivityID equals CurActivityID is touched. If none matches, both
        // buttons keep their current visibility.
        ActivityUIRewardSlot item = RewardList.Find(re => re.ActivityID == CurActivityID);
        if (item == null)
            return;

        item.GetButton.gameObject.SetActive(true);

        // State 0 means nothing can be claimed yet, so the shop button is shown and the claim
        // button is hidden. Any other state reverses this.
        if (item.State == 0) //当前不需要 领取  就需要 购买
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
        if (ShopUI.Instance != null)
        {
            ShopUI.Instance.OnClickTopJewelButton();
        }
    }

}
