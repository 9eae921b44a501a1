using UnityEngine;

/// <summary>
/// The shared info popup: a character's (hero's), a player's or an item's fields; each Show fills or clears them all.
/// </summary>
public class CommonInfoUI : MonoBehaviour
{
    public enum StageTypeEnum
    {
        kCharInfo,
        kUserInfo,
        kItemInfo,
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
        _userId = null;
        _name.text = heroData.Name;
        _title.text = heroData.Title;
        _grade.text = heroData.Grade.ToString();
        _icon.spriteName = heroData.IconID;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public UISprite _icon;
    public string _userId;

    /// <summary>A player's info: his name.</summary>
    public void Show(StageTypeEnum stageType, string userId, string userName)
    {
        _userId = userId;
        _name.text = userName;
        _title.text = string.Empty;
        _grade.text = string.Empty;
        _icon.spriteName = string.Empty;
        gameObject.SetActive(true);
    }

    /// <summary>An item's info: its name, icon and grade.</summary>
    public void Show(StageTypeEnum stageType, ItemTableData itemData, S2C_Chat_Recv from)
    {
        _userId = null;
        _name.text = itemData.Name;
        _title.text = string.Empty;
        _icon.spriteName = itemData.IconID;
        _grade.text = itemData.Grade.ToString();
        gameObject.SetActive(true);
    }
}
