/*
 * Displays one item's icon, name and grade, and keeps the row for Info. Items flagged AtlasType
 * use ItemAtlasPlus, and the rest use ItemAtlas.
 */
using UnityEngine;

public class ItemSlotUI : MonoBehaviour {
    public UISprite _sprite_itemIcon;
    public UILabel _label_itemName;
    public UILabel _label_itemGrade;
    public UISprite _sprite_gradeStar;

    ItemTableData _info;

    public ItemTableData Info {
        get {
            return _info;
        }
    }

    public void SetItem(ItemTableData info) {
        _info = info;

        _sprite_itemIcon.atlas = LinkObjects.Instance.ItemAtlas;
        _sprite_itemIcon.atlas = _info.AtlasType ?  LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
        _sprite_itemIcon.spriteName = _info.IconID;

        _label_itemName.text = _info.Name;
        // A grade of 1 or less hides the label; grade 3 shows "X3".
        if (_info.Grade > 1) { 
            _label_itemGrade.text = string.Format("X{0}", _info.Grade); 
            _label_itemGrade.gameObject.SetActive(true);
        } else {
            _label_itemGrade.gameObject.SetActive(false);
        }
        
    }
}
