using UnityEngine;

/// <summary>
/// The shared info popup: a character's (hero's) name, title and grade.
/// </summary>
public class CommonInfoUI : MonoBehaviour
{
    public enum StageTypeEnum
    {
        kCharInfo,
    }

    public enum CharTypeEnum
    {
        kHero,
    }

    public static CommonInfoUI Instance;

    public UILabel _name;
    public UILabel _title;
    public UILabel _grade;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void Show(StageTypeEnum stageType, CharTypeEnum charType, HeroTableData heroData, object from, bool isOwned)
    {
        _name.text = heroData.Name;
        _title.text = heroData.Title;
        _grade.text = heroData.Grade.ToString();
        gameObject.SetActive(true);
    }
}
