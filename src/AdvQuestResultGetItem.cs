using UnityEngine;

/// <summary>
/// A reward of the battle result: a hero's or an item's icon and name, and how many; or an area's
/// shard.
/// </summary>
public class AdvQuestResultGetItem : MonoBehaviour
{
    public UISprite _icon;
    public UILabel _name;
    public UILabel _count;

    /// <summary>Shows the reward: itemType "hero" names a hero, any other an item.</summary>
    public void Show(string itemType, int id, int count)
    {
        if (itemType == "hero")
        {
            HeroTableData hero = HeroTable.GetProperty(id);
            _icon.spriteName = hero == null ? string.Empty : hero.IconID;
            _name.text = hero == null ? string.Empty : hero.Name;
        }
        else
        {
            ItemTableData item = ItemTable.GetProperty(id);
            _icon.spriteName = item == null ? string.Empty : item.IconID;
            _name.text = item == null ? string.Empty : item.Name;
        }
        _count.text = count.ToString("#,##0");
        gameObject.SetActive(true);
    }

    /// <summary>Shows the shard of the stage's area, and how many dropped.</summary>
    public void SetShardData(int stageIdx, int count)
    {
        _icon.spriteName = Table<ShardTableData>.DataList[stageIdx].ShardIcon;
        _name.text = InGameMessageTable.GetPropertyFromLanguage("TextShardArea0" + (stageIdx + 1));
        _count.text = count.ToString("#,##0");
        gameObject.SetActive(true);
    }
}
