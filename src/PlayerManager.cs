using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's player side: the character that the player plays.
/// </summary>
public class PlayerManager : MonoBehaviour
{
    public static PlayerManager Instance;

    public Character _playCharacter;

    void Awake()
    {
        Instance = this;
    }

    public Character GetPlayCharacter()
    {
        return _playCharacter;
    }

    /// <summary>The heroes of the player's party in this battle.</summary>
    public List<HeroCharacter> _heroList = new List<HeroCharacter>();

    public int GetHeroCount()
    {
        return _heroList.Count;
    }

    public HeroCharacter GetHeorWithIdx(int idx)
    {
        return _heroList[idx];
    }

    /// <summary>Makes the selected party's heroes this battle's heroes, for a sweep.</summary>
    public void CreateWipeOutPlayerParty()
    {
        foreach (HeroCharacter hero in _heroList)
            Destroy(hero.gameObject);
        _heroList.Clear();
        HeroInvenData data = HeroInven.Instance.HeroInvenData;
        foreach (int uid in data.party[data.selectPartyNumber])
        {
            HeroInfo info = HeroInven.Instance.GetHeroInfo(uid);
            if (info == null)
                continue;
            HeroCharacter hero = new GameObject("Hero" + uid).AddComponent<HeroCharacter>();
            hero.transform.parent = transform;
            hero._heroInfo = info;
            _heroList.Add(hero);
        }
    }

    /// <summary>Gives the party's heroes a sweep's exp; a hero does not pass the account level.</summary>
    public void AddWipeOutExp(int exp, int accountLevel)
    {
        foreach (HeroCharacter hero in _heroList)
            if (hero._heroInfo.level < accountLevel)
                hero._heroInfo.exp += exp;
    }

    /// <summary>Gives the party's heroes a battle's exp.</summary>
    public void UpdateHeroLevel(int exp)
    {
        foreach (HeroCharacter hero in _heroList)
            hero._heroInfo.exp += exp;
    }
}
