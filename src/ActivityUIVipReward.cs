/*
 * The VIP panel, which is recomputed on every Show. It displays the current VIP name, progress as
 * rmb against the next grade's OpenPoint, and the points needed to reach that grade.
 */
using UnityEngine;

public class ActivityUIVipReward : ActivityUIBase
{
    /* VIP界面组件 */
    public UILabel VipGradeLabelInTitle; 
    public UILabel VipGradeInGiftTitile; 
    public UILabel VipExpLabel; 
    public UILabel VipPointLabelInTitle; 
    public UILabel VipUpGradeLabelInTitle; 
    public UISprite VipExpForeSprite; 
    public UIButton VipBuyButton; 

    public override void Start()
    {
        base.Start();
    }

    public override void Localization()
    {
        base.Localization();
    }

    public override void Show()
    {

        base.Show();
        RefreshVipWindow();
    }


    public void RefreshVipWindow()
    {
        VipGradeLabelInTitle.text = UserInfo.Instance.GetVipTableData().Name;
        VipTableData vipTableDataNext = VipTable.GetPropertyFromGrade(UserInfo.Instance.GetVipGrade()+1);
        // At the top grade no next row exists, so the current grade's row is used and the bar is
        // measured against its own OpenPoint.
        if (vipTableDataNext == null)
        {
            vipTableDataNext = VipTable.GetPropertyFromGrade(UserInfo.Instance.GetVipGrade());
           
        }

        VipExpLabel.text = string.Format("{0}/{1}", ClientSocket.Instance._loginResult.rmb, vipTableDataNext.OpenPoint);
       
       
            // Computed in floating point, so 300 of 1000 gives a fill of 0.3 rather than 0.
            VipExpForeSprite.fillAmount = (float)ClientSocket.Instance._loginResult.rmb / vipTableDataNext.OpenPoint;
        
        VipPointLabelInTitle.text = "当前VIP点数： " + ClientSocket.Instance._loginResult.rmb.ToString();
        // The label shows the full OpenPoint of the next grade, not the remaining difference.
        VipUpGradeLabelInTitle.text = string.Format("花费{0}点VIP点数即可升级为{1}", vipTableDataNext.OpenPoint, vipTableDataNext.Name);
    }
}
