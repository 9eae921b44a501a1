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
    /// <summary>What the specialization adds: attack, defence, life.</summary>
    public int[] att_amount = new int[3];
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

    /// <summary>The skill table row of the base skill at the grade.</summary>
    public SkillTableData GetSkillDataFromGrade(int baseSkillID, int grade)
    {
        return System.Array.Find(Table<SkillTableData>.DataList, row => row.BaseID == baseSkillID && row.Grade == grade);
    }

    /// <summary>The hero's specialization row of the kind (0 attack, 1 defence, 2 life); null without one.</summary>
    public SpecializationTableData GetSpecializeInfoFromLevel(int type)
    {
        return specializatio_list != null && 0 <= type && type < specializatio_list.Length ? Table<SpecializationTableData>.GetProperty(specializatio_list[type]) : null;
    }

    /// <summary>The specialization level: the grades of the hero's rows added up.</summary>
    public int GetSpecializeLevel()
    {
        int level = 0;
        for (int i = 0; i < specializatio_list.Length; i++)
        {
            SpecializationTableData row = Table<SpecializationTableData>.GetProperty(specializatio_list[i]);
            if (row != null)
                level += row.SpeGrade;
        }
        return level;
    }
    /// <summary>A hero the player has not looked at yet.</summary>
    public bool isNew;
}
