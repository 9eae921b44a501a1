/*
 * One row of the specialization screen, covering attack, defence or life. SetData maps types 0, 1
 * and 2 to localized message keys. When a table row is given, it also fills the name, level,
 * current bonus, and the next row's bonus and item cost. A click passes the type and row to
 * HeroSpecializeUI, which opens the detail panel.
 */
using UnityEngine;

public class HeroSpecializeSlotUI : MonoBehaviour
{
	const int kMaxSkillGrade = 2;
	
    public UILabel _staticLabel_Upgrade2 = null;
	public UILabel _staticLabel_Upgrade = null;
	public UILabel _label_SkillName = null;
	public UISprite _sprite_SkillIcon = null;
    public UILabel _label_Up1Text = null;
    public UILabel _label_Up2Text = null;
	public UIButton _button_Upgrade = null;
	public UILabel SkillLevelLabel = null;
	public GameObject[] _fx_Grade = null;

    /// <summary>
    /// Holds the last non-null row from SetData and is passed on when the slot is clicked.
    /// </summary>
    SpecializationTableData _data = null;

    int _specializeType = 0;
    public GameObject CenterObj = null;

    private string title = null;
    private string info = null;
    private string desc = null;

	void Start()
	{	
        _staticLabel_Upgrade.text = InGameMessageTable.GetPropertyFromLanguage("Specialization_Button");
	}
	
	public void SetData(int specializeType, SpecializationTableData data)
	{
        // Any other type keeps the keys from the previous call, or null on the first call.
        switch (specializeType)
        {
            case 0:
                title = "Specialization_Attack";
                info = "Specialization_AttackIncrease";
                desc = "Specialization_AttackIncreaseNext";
                break;

            case 1:
                title = "Specialization_Defense";
                info = "Specialization_ DefenseIncrease";
                desc = "Specialization_ DefenseIncreaseNext";
                break;

            case 2:
                title = "Specialization_LifeValue";
                info = "Specialization_LifeValueIncrease";
                desc = "Specialization_LifeValueIncreaseNext";
                break;
        }
		
        // A null row leaves the stored type, row and all labels as they were.
        if (data != null)
        {
            _data = data;
            _specializeType = specializeType;
            _sprite_SkillIcon.spriteName = _data.IconNO;
            _label_SkillName.text = InGameMessageTable.GetPropertyFromLanguage(title) + "  Lv." + data.SpeGrade;
            SkillLevelLabel.text = "+" + _data.SpeGrade.ToString();
            // The next level is the row with ID plus one, so row 5 previews row 6. When that row
            // is missing, the preview text is empty.
            SpecializationTableData temp = Table<SpecializationTableData>.GetProperty(data.ID + 1);
            _label_Up1Text.text = temp == null ? string.Empty : string.Format(InGameMessageTable.GetPropertyFromLanguage(desc), temp.AttAmount1, _data.UseItemN);
            // Current bonus, taken from this row's AttAmount1.
            _label_Up2Text.text = string.Format(InGameMessageTable.GetPropertyFromLanguage(info), _data.AttAmount1);
            _staticLabel_Upgrade2.text = InGameMessageTable.GetPropertyFromLanguage("Specialization_NextTips");
        }
	}

	public void OnUpgradeButtonClick()
	{
        SendSkillUpgrade();
	}
	
	/// <summary>
	/// Only opens the detail panel with this slot's type and row. No request is sent from here.
	/// </summary>
	public void SendSkillUpgrade()
	{
        HeroSpecializeUI.Instance.ShowSpecializeDetail(_specializeType,_data);
	}
}
