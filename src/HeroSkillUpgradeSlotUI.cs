/*
 * Shows one hero skill on the upgrade screen and decides whether it can be upgraded.
 * HeroSkillUpgradeUI.UpdateUI calls SetSkillData for each visible slot. That call stores the base
 * skill ID, the table row and the hero level, then fills the labels. It enables the button only
 * when the player's friendship points cover UseHeart_1 and the row's GradeLevelLimit is at most
 * the hero level. A click runs the same checks again, and on success opens a confirm box that
 * calls SendSkillUpgrade, which passes the base skill ID to HeroSkillUpgradeUI.
 */
using UnityEngine;

public class HeroSkillUpgradeSlotUI : MonoBehaviour
{
	const int kMaxSkillGrade = 2;
	
	public UILabel _staticLabel_Upgrade1 = null;
	public UILabel _staticLabel_Upgrade2 = null;
	public UILabel _staticLabel_Upgrade = null;
	
	public UILabel _label_SkillName = null;
	public UILabel _label_SkillTooltip = null;
	public UISprite _sprite_SkillIcon = null;
	
    public UILabel _label_Up1Text = null;
    public UILabel _label_Up1NeedHeart = null;
    public UISprite _sprite_Up1check = null;
	
    public UILabel _label_Up2Text = null;
    public UILabel _label_Up2NeedHeart = null;
    public UISprite _sprite_Up2check = null;
	
	public UIButton _button_Upgrade = null;
	
	public UISprite _sprite_MaxGrade = null;
	public UILabel _staticLable_MaxGrade = null;
	
	public UILabel SkillLevelLabel = null;
	
	public GameObject[] _fx_Grade = null;

	/// <summary>
	/// This is the ID sent to the server, held apart from _data.ID. _data.ID is the row for the
	/// current grade and is the key for SkillLevelTable lookups.
	/// </summary>
	int _baseSkillID;
	SkillTableData _data = null;
    public GameObject CenterObj = null;

    public UIButton SkillUpgradeBtn = null;
    /// <summary>
    /// Stays -1 until SetSkillData runs, and is compared against GradeLevelLimit in both the button
    /// state and the click handler.
    /// </summary>
    int _heroLevel = -1;
	void Start()
	{	
		_staticLabel_Upgrade.text = InGameMessageTable.GetPropertyFromLanguage("StaticLabel_SkillUpgrade");
		_staticLable_MaxGrade.text = InGameMessageTable.GetPropertyFromLanguage("StaticLabel_MaxGrade");
	}
	
	public void SetSkillData(int baseSkillID, SkillTableData data, int level)
	{
		_baseSkillID = baseSkillID;
		_data = data;
        _heroLevel = level;
		
		_sprite_SkillIcon.spriteName = _data.IconNO;
		// The grade shows in two places: Grade 2 gives the name a "  Lv.2" suffix and
		// SkillLevelLabel "+2".
		_label_SkillName.text = _data.Name + "  Lv." + data.Grade;
		_label_SkillTooltip.text = _data.ToolTip;
        SkillLevelLabel.text = "+" + _data.Grade.ToString();
		
		// The cost is formatted with thousands separators, so a UseHeart_1 of 12500 appears as
		// 12,500 inside the localized SkillUpgradeNeedHeart template.
		_label_Up1Text.text = _data.UPText_1 + "," + string.Format(InGameMessageTable.GetPropertyFromLanguage("SkillUpgradeNeedHeart"), _data.UseHeart_1.ToString("#,##0")) + "。";
       

        // This label is optional and is filled only when it is assigned on the object.
        if (_staticLabel_Upgrade2 != null)
        {
            _staticLabel_Upgrade2.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("NextSkillLevel"), SkillLevelTable.GetProperty(_data.ID).GradeLevelLimit);
        }

        // Both conditions must hold. With GradeLevelLimit 30, a level 29 hero keeps the button
        // disabled even with enough points.
        SkillUpgradeBtn.isEnabled = (UserInfo.Instance.UserInfoData.friendship_point >= _data.UseHeart_1) && ((SkillLevelTable.GetProperty(_data.ID).GradeLevelLimit <= _heroLevel));
	}

	public void OnUpgradeButtonClick()
	{
		//显示技能升级的特效
		HeroSkillUpgradeUI.Instance.SkillUpgradeEffect.transform.position = CenterObj.transform.position;
		// Points are checked before level, so a player short of both sees only the heart message.
		if(UserInfo.Instance.UserInfoData.friendship_point < _data.UseHeart_1)
		{
			MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("HeroSkillLevelUp_NotEnoughHeart"),_data.UseHeart_1.ToString("#,##0")));
		}
		else if (SkillLevelTable.GetProperty(_data.ID).GradeLevelLimit <= _heroLevel)
		{
            MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("SkillUpgradeNeedHeart"), _data.UseHeart_1.ToString("#,##0")), gameObject, "SendSkillUpgrade", InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_Ok"));
		}
		else
		{
            // The hero's level is below GradeLevelLimit, so the message states the required level.
            MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("SkillUpgrade_limit"), SkillLevelTable.GetProperty(_data.ID).GradeLevelLimit));
		}
	}

	/// <summary>
	/// Reached only through the confirm box. The server's reply is handled by
	/// HeroSkillUpgradeUI.Recv_S2C_Hero_Skill_Upgrade.
	/// </summary>
	public void SendSkillUpgrade()
	{
		HeroSkillUpgradeUI.Instance.Send_C2S_Hero_Skill_Upgrade(_baseSkillID);
	}
}
