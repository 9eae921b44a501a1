/// <summary>
/// A row of the hero table: names, icon, grade, type and colour, skills, and the fragments
/// (soulid1/2, soulnum1/2) that summon the hero.
/// </summary>
public class HeroTableData : TableInfo
{
    public string Name;
    public string Title;
    public string DataCode;
    public string IconID;
    public int Grade;
    public int HeroType;
    public int HeroColour;
    public int[] SkillID = new int[0];
    public int SkillCount;
    public int MaxUpgrade;
    public int soulid1;
    public int soulnum1;
    public int soulid2;
    public int soulnum2;

    public string name { get { return Name; } }
    public int HeroUpExp;
    public int MinMaxEvolution;
    public int Attack;
    public int Defense;
    public int HP;
    public int EnchantAttack;
    public int EnchantDefense;
    public int EnchantHP;
}
