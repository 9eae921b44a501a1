/*
 * Fills one rank reward row: the rank label comes from a message key built from the slot index,
 * and up to two reward icons with counts come from the item table.
 */
using UnityEngine;

public class EventCollectRankRewardSlotUI : MonoBehaviour
{
    public UILabel _label_Rank;
    public UISprite[] _sprite_Item;
    public UILabel[] _label_Item;

    public void SetInfo(EventGatherRankRewardInfo info)
    {
        // Example: reward_slot_idx 3 looks up the key EventCollectRankRewardSlotRank_3.
        _label_Rank.text = InGameMessageTable.GetPropertyFromLanguage(string.Format("EventCollectRankRewardSlotRank_{0}", info.reward_slot_idx));

        // reward_items[0] and [1] are read directly, so the array needs at least two entries.
        if (info.reward_items[0] != null)
        {
            ItemTableData itemData = ItemTable.GetProperty(info.reward_items[0].table_id);
            if (itemData != null)
            {
                // AtlasType false uses ItemAtlas, true uses ItemAtlasPlus.
                _sprite_Item[0].atlas = (itemData.AtlasType == false) ? LinkObjects.Instance.ItemAtlas : LinkObjects.Instance.ItemAtlasPlus;
                _sprite_Item[0].spriteName = itemData.IconID;
                if (info.reward_items[0].count > 1)
                {
                    // #,##0 groups thousands, so 12500 shows as 12,500 and 0 as 0.
                    _label_Item[0].text = info.reward_items[0].count.ToString("#,##0");
                }
                else
                {
                    _label_Item[0].text = info.reward_items[0].count.ToString("#,##0");
                }

                _sprite_Item[0].gameObject.SetActive(true);
                _label_Item[0].gameObject.SetActive(true);
            }
            else
            {
                // An id not found in the item table hides both the icon and the count.
                _sprite_Item[0].gameObject.SetActive(false);
                _label_Item[0].gameObject.SetActive(false);
            }
        }
        else
        {
            _sprite_Item[0].gameObject.SetActive(false);
            _label_Item[0].gameObject.SetActive(false);
        }

        // The second reward is also hidden when its table_id is 0; the first reward has no such
        // check.
        if (info.reward_items[1] != null && info.reward_items[1].table_id != 0)
        {
            ItemTableData itemData = ItemTable.GetProperty(info.reward_items[1].table_id);
            if (itemData != null)
            {
                _sprite_Item[1].atlas = (itemData.AtlasType == false) ? LinkObjects.Instance.ItemAtlas : LinkObjects.Instance.ItemAtlasPlus;
                _sprite_Item[1].spriteName = itemData.IconID;
                if (info.reward_items[1].count > 1)
                {
                    _label_Item[1].text = info.reward_items[1].count.ToString("#,##0");
                }
                else
                {
                    _label_Item[1].text = info.reward_items[1].count.ToString("#,##0");
                }

                _sprite_Item[1].gameObject.SetActive(true);
                _label_Item[1].gameObject.SetActive(true);
            }
            else
            {
                _sprite_Item[1].gameObject.SetActive(false);
                _label_Item[1].gameObject.SetActive(false);
            }
        }
        else
        {
            _sprite_Item[1].gameObject.SetActive(false);
            _label_Item[1].gameObject.SetActive(false);
        }
    }
}
