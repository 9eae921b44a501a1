/*
 * Checks that an item slot fills its icon, name and grade label from an item's table entry,
 * switching the icon atlas and showing the grade only for some items.
 */
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ItemSlotUITests
{
    [Fact]
    public void ShowsIconNameAndAGradeAboveOne()
    {
        TestScene.Load(Scenes.Login);
        ItemSlotUI slot = Engine.Place("ItemSlotUI", null, true, typeof(ItemSlotUI)).GetComponent<ItemSlotUI>();

        // Item 4003 is expected to use the plus atlas with grade label X3 showing, while item 3001
        // below uses the plain atlas with the grade label hidden.
        slot.SetItem(ItemTable.GetProperty(4003));
        Assert.Same(LinkObjects.Instance.ItemAtlasPlus, slot._sprite_itemIcon.atlas);
        Assert.Equal("icon_sword", slot._sprite_itemIcon.spriteName);
        Assert.Equal("Iron Sword", slot._label_itemName.text);
        Assert.Equal("X3", slot._label_itemGrade.text);
        Assert.True(slot._label_itemGrade.gameObject.activeSelf);

        slot.SetItem(ItemTable.GetProperty(3001));
        Assert.Same(LinkObjects.Instance.ItemAtlas, slot._sprite_itemIcon.atlas);
        Assert.False(slot._label_itemGrade.gameObject.activeSelf);
    }
}
