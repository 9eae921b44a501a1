/*
 * Logs in, loads an item inventory and the hero book info from a scripted server, and checks the
 * picture book. The checks cover its areas, hero cells, fragment counts, and the hero info panel
 * with its evolution model.
 */
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class PictureBookTests
{
    const string Replies = @",
        ""Item_Inven"": [{""item"": [{""uid"": 1, ""item_table_id"": 12101, ""stack_count"": 12}, {""uid"": 2, ""item_table_id"": 12102, ""stack_count"": 6}]}],
        ""Book_Hero_Info"": [{""get_hero_ids"": [[2, 1201, 1203], [2, 1203, 1201]], ""get_bonus_hero_ids"": [1201]}]";

    /// <summary>
    /// Finds the cell for a hero by its table ID inside the area at the given index, in the area
    /// table's child order.
    /// </summary>
    static PictureBookUISlotCharacter Cell(int area, int heroID)
    {
        return PictureBookUI.Instance._areaTable.GetComponentsInChildren<PictureBookUISlotArea>()[area]
            .GetComponentsInChildren<PictureBookUISlotCharacter>().First(c => c._heroData.ID == heroID);
    }

    [Fact]
    public void BookShowsEachAreaWithItsHeroesGotAndOpensAHeroWithItsEvolution()
    {
        StringWriter log = new ServerLog();
        using (Server server = ChatTests.LogIn(Replies, log))
        {
            // The first inventory load must finish, with stacks of 12 and 6, so the item data is
            // present when the book draws its cells.
            ItemInven.Instance.Send_C2S_Item_Inven(true);
            Assert.True(TestScene.RunUntil(() => ItemInven.Instance.InfoLilsts.Count == 2));
            // What the lobby's picture button does.
            PictureBookUI.Instance.Send_C2S_Book_Hero_Info();
            ItemInven.Instance.Send_C2S_Item_Inven(true);
            Assert.True(TestScene.RunUntil(() => PictureBookUI.Instance.gameObject.activeSelf));

            string shown = ChatTests.Shown("PictureBookUI");
            Assert.Contains("_areaNameLabel: Heroes of the Plains", shown);
            // 2/3 is expected: heroes 1201 and 1203 are listed as got and 1204 is not, so 1204's
            // cell stays veiled.
            Assert.Contains("_areaCollectLabel: 2/3", shown);
            Assert.Contains("_areaNameLabel: Heroes of the Forest", shown);
            PictureBookUISlotCharacter ares = Cell(0, 1201), lyn = Cell(0, 1203), orin = Cell(0, 1204);
            Assert.False(ares._veil.enabled);
            Assert.False(lyn._veil.enabled);
            Assert.True(orin._veil.enabled);
            Assert.Equal("hero_1201", ares._image.spriteName);
            Assert.Equal(3, ares._gradeStars.Count(s => s.activeSelf));
            Assert.Equal("6/5", ares.countLable.text);
            // Only a got hero's cell shows the fragment count and its effect; both stay hidden for
            // the veiled hero.
            Assert.True(ares.countLable.gameObject.activeSelf);
            Assert.True(ares._hero_FragmentEffect.GetComponent<UISprite>().enabled);
            Assert.False(orin.countLable.gameObject.activeSelf);
            Assert.False(orin._hero_FragmentEffect.GetComponent<UISprite>().enabled);
            // Hero 1201, the one in get_bonus_hero_ids, is the cell without the jewelry badge,
            // while 1203 shows it.
            Assert.False(ares._getJewelryUi.activeSelf);
            Assert.True(lyn._getJewelryUi.activeSelf);
            Assert.True(PictureBookUI.Instance._getHeroGroupSp.gameObject.activeSelf);

            // UICamera.Notify sends the click message straight to the cell, as a tap would,
            // without needing a screen position.
            UICamera.Notify(ares.gameObject, "OnClickInfo", null);
            Assert.Contains("_infoNameLabel: Ares", ChatTests.Shown("PictureBookUI"));
            PictureBookUISlotCharacter[] evolution = PictureBookUI.Instance._evolutionSlots;
            Assert.Equal(1202, evolution[1]._heroData.ID);
            Assert.Equal(4, evolution[1]._gradeStars.Count(s => s.activeSelf));
            Assert.Equal("hero_ares", PictureBookUI.Instance._characterModelObject.name);
            // The info panel loads the hero's model under _modelParent along with a shadow child.
            Assert.NotNull(PictureBookUI.Instance._modelParent.FindChild("shadow"));

            UICamera.Notify(evolution[1].gameObject, "OnClickInfoEvolution", null);
            Engine.RunFrame();
            Assert.Equal("hero_ares2", PictureBookUI.Instance._characterModelObject.name);
            // Unity destroys objects at the end of a frame, hence the frame run above. Afterwards
            // one model remains beside the shadow, so the old model was removed when the evolution
            // was placed.
            Assert.Equal(1, PictureBookUI.Instance._modelParent.childCount - 1);
            ClientSocket.Instance.Shutdown();
        }
    }
}
