using System.Collections.Generic;

/// <summary>
/// A hero the player owns; tableData is its HeroTable row.
/// </summary>
public class HeroInfo
{
    public int uid;
    public int hero_table_id;
    public int level = 1;
    public int exp;
    public int att_amount;
    public int enchant;
    public int enchantExp;
    /// <summary>Skill table id -> the grade the hero has.</summary>
    public Dictionary<int, int> skill_list = new Dictionary<int, int>();
    public int[] specializatio_list = new int[0];

    public HeroTableData tableData { get { return HeroTable.GetProperty(hero_table_id); } }

    /// <summary>The grade of the skill; 1 when the hero has not upgraded it.</summary>
    public int GetSkillGrade(int skillID)
    {
        int grade;
        return skill_list != null && skill_list.TryGetValue(skillID, out grade) ? grade : 1;
    }

    public int AwakeLevel;

    /// <summary>A hero the player has not looked at yet.</summary>
    public bool isNew;
}
