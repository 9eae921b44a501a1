using UnityEngine;

/// <summary>
/// The fight ratio popup: a short text that shows what changed.
/// </summary>
public class FightRatioUI : MonoBehaviour
{
    public static FightRatioUI Instance;

    public UILabel _label;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void PlayAniation(string text)
    {
        _label.text = text;
        gameObject.SetActive(true);
    }

    /// <summary>Pops up the selected party's fight ratio after an adventure: its heroes' powers added up.</summary>
    public void SetAdventureFightRatio()
    {
        HeroInvenData data = HeroInven.Instance.HeroInvenData;
        int ratio = 0;
        foreach (int uid in data.party[data.selectPartyNumber])
        {
            HeroInfo hero = HeroInven.Instance.GetHeroInfo(uid);
            if (hero != null)
                ratio += FightRatio(hero);
        }
        _label.text = ratio.ToString();
        gameObject.SetActive(true);
    }

    /// <summary>The hero's power: its stats and what its specialization adds.</summary>
    int FightRatio(HeroInfo hero)
    {
        HeroUIConst.HeroStatus status = HeroUIDataManager.Instance.HeroStatus(hero);
        int ratio = status != null ? (int)(status.attack + status.defense + status.hp) : 0;
        foreach (int amount in hero.att_amount)
            ratio += amount;
        return ratio;
    }

    /// <summary>Pops up the hero's power after an enchant.</summary>
    public void SetHeroEnchantFightRatio(HeroInfo hero)
    {
        _label.text = FightRatio(hero).ToString();
        gameObject.SetActive(true);
    }

    /// <summary>Pops up the hero's power after a skill upgrade.</summary>
    public void SetSkillUpFightRatio(int skillTableID, HeroInfo hero)
    {
        _label.text = FightRatio(hero).ToString();
        gameObject.SetActive(true);
    }

    /// <summary>Pops up what the specialization adds.</summary>
    public void SetSpecializeUpFightRatio(int[] spelTableID, HeroSpecializedAttInfo attack, HeroSpecializedAttInfo defense, HeroSpecializedAttInfo hp)
    {
        int ratio = 0;
        foreach (HeroSpecializedAttInfo info in new HeroSpecializedAttInfo[] { attack, defense, hp })
            if (info != null)
                ratio += info.nAdd;
        _label.text = "+" + ratio;
        gameObject.SetActive(true);
    }
}
