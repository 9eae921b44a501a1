using UnityEngine;

/// <summary>
/// A hero row of the battle result: the hero's icon, name, level and exp.
/// </summary>
public class AdvQuestResultHeroSlot : MonoBehaviour
{
    public UISprite _heroIcon;
    public UILabel _heroName;
    public UILabel _heroLevel;
    public UILabel _heroExp;

    public void Show(HeroInfo heroInfo)
    {
        HeroTableData data = heroInfo.tableData;
        _heroIcon.spriteName = data == null ? string.Empty : data.IconID;
        _heroName.text = data == null ? string.Empty : data.Name;
        _heroLevel.text = heroInfo.level.ToString();
        _heroExp.text = heroInfo.exp.ToString("#,##0");
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
