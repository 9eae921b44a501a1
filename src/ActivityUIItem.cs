using UnityEngine;

/// <summary>
/// A reward icon in an activity row: an item's or a hero's table icon and the count (empty for a
/// hero).
/// </summary>
public class ActivityUIItem : MonoBehaviour
{
    public UISprite Icon;
    public UILabel Count;

    public void SetItem(int id, string count, bool isHero)
    {
        if (isHero)
        {
            HeroTableData hero = HeroTable.GetProperty(id);
            Icon.spriteName = hero != null ? hero.IconID : string.Empty;
        }
        else
        {
            ItemTableData item = ItemTable.GetProperty(id);
            Icon.spriteName = item != null ? item.IconID : string.Empty;
        }
        Count.text = count;
    }
}
