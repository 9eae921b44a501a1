/*
 * Shows one item entry with an icon, a name built from the DragonBoxItemName text, and a number.
 * One overload takes item table data, the other takes hero data with a name supplied by the
 * caller.
 */
using UnityEngine;
public class ShopItem : MonoBehaviour
{

    public UILabel Name;
    public UISprite Icon;
    public UILabel Number;
    public UIAtlas ItemIcon;
    public UIAtlas ItemIcon1;
    public void Show(ItemTableData Info, int number, int count = 1, bool showSurplus = true)
    {
        // A null entry logs an error and leaves the previous content on screen.
        if (Info == null)
        {
            Debug.LogError("ItemTableData 对象为空");
            return;
        } 
        // AtlasType true picks ItemIcon1, false picks ItemIcon.
        if (Info.AtlasType)
        {
            Icon.atlas = ItemIcon1;
        }
        else
        {
            Icon.atlas = ItemIcon;
        }    
        // count fills the second slot of the name text and defaults to 1.
        Name.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("DragonBoxItemName"), Info.Name, count);
        Icon.spriteName = Info.IconID;
        // showSurplus = true shows the number through the SurplusNum text. Draw results pass false to show
        // the bare number.
        if (showSurplus)
        {
            Number.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("SurplusNum"), number);
        }
        else
        {
            Number.text = number.ToString();
        }
    }
    public void Show(HeroTableData Info,string name, int number, int count = 1,bool showSurplus = true)
    {
        if (Info == null)
        {
            Debug.LogError("HeroTableData 对象为空");
            return;
        }
        // Hero icons always come from the shared HeroAtlas, and the shown name is the one passed
        // in, not anything read from the hero data.
        Icon.atlas = LinkObjects.Instance.HeroAtlas;
        Name.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("DragonBoxItemName"), name,count);
        Icon.spriteName = Info.IconID;
        if (showSurplus)
        {
            Number.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("SurplusNum"), number);
        }
        else
        {
            Number.text = number.ToString();
        }
    }
}
