/*
 * Fills an item or hero card with an icon, a count and a name. A null item leaves the card
 * unchanged, and a null hero also logs an error.
 */
using UnityEngine;

public class Card_01 : MonoBehaviour
{
    public UISprite Icon;
    public UILabel Number;
    public UIAtlas ItemIcon;
    public UIAtlas ItemIcon1;
    public UILabel Name;

    /// 解析物品数据并赋值
    public void Show(ItemTableData Info, int Count)
    {
        if(Info == null)
        {
            return;
        }
        // Items flagged AtlasType draw from ItemIcon1 and the rest from ItemIcon, so IconID must
        // name a sprite in the chosen atlas.
        if(Info.AtlasType == true)
        {
            Icon.atlas = ItemIcon1;
        }
        else
        {
            Icon.atlas = ItemIcon;
        }
        Icon.spriteName = Info.IconID;
        Number.text = Count.ToString();
        Name.text = Info.Name;
    }

    public void Show(HeroTableData Info,string name, int Count)
    {
        if(Info == null)
        {
            NativeDebug.LogError("HeroTableData 对象为空");
            return;
        }

        Icon.atlas = LinkObjects.Instance.HeroAtlas;
        Icon.spriteName = Info.IconID;
        Number.text = Count.ToString();
        Name.text = name;
    }
}
