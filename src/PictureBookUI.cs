/*
 * Builds the picture book from the Book_Hero_Info reply, with one pooled PictureBookUISlotArea per
 * HeroCollectionTableData row. Each area gets its hero cells, its got history and its level-30
 * bonus marks, and unused areas are hidden. The reply's get_hero_ids is a jagged array indexed
 * like the table rows: entries from index 1 on go into _getHeroData, while the whole entry goes to
 * ShowGetHistory. OnClickInfo fills the info panel, sets up the evolution cells and replaces the
 * model object and its shadow under _modelParent. A new reply calls Show, which closes any open
 * info panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The picture book: an area per HeroCollectionTable row with its hero cells, the heroes got
/// unveiled, and an info panel with the hero, its evolution cells and its model.
/// </summary>
public class PictureBookUI : MonoBehaviour
{
    public static PictureBookUI Instance;

    public enum PictureBookTabState
    {
        kHero,
        kPet,
    }

    public GameObject _areaPrefab;
    public UITable _areaTable;
    public UIDraggableCamera _scrollCamera;
    public UISprite _getHeroGroupSp;
    public GameObject _infoObj;
    public UILabel _infoNameLabel;
    public UISprite _infoIcon;
    public PictureBookUISlotCharacter[] _evolutionSlots;
    public Transform _modelParent;
    public GameObject _characterModelObject;

    public PictureBookTabState _tabState = PictureBookTabState.kHero;
    /// <summary>Per area (HeroCollectionTable order), the ids of the heroes got.</summary>
    public List<int>[] _getHeroData;
    /// <summary>
    /// The receive loop resets it to 0 for every area.
    /// </summary>
    public int _collectionHeroCount;

    /// <summary>
    /// Pooled areas where index i shows table row i; the pool only grows and extra areas are
    /// hidden.
    /// </summary>
    List<PictureBookUISlotArea> _areas = new List<PictureBookUISlotArea>();

    void Awake()
    {
        Instance = this;
        PacketManager.Instance.AddPacket(PacketType.Book_Hero_Info, new EventHandler(Recv_S2C_Book_Hero_Info));
        gameObject.SetActive(false);
    }

    public void Send_C2S_Book_Hero_Info()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Book_Hero_Info(), PacketType.Book_Hero_Info);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    public void Recv_S2C_Book_Hero_Info(CPacket packet)
    {
        S2C_Book_Hero_Info recv = packet.GetBsonPacket<S2C_Book_Hero_Info>();
        HeroCollectionTableData[] rows = Table<HeroCollectionTableData>.DataList;
        // Rebuilt on every reply and sized to the table, not to the reply.
        _getHeroData = new List<int>[rows.Length];
        for (int i = 0; i < rows.Length; ++i)
        {
            _getHeroData[i] = new List<int>();
            // Table rows past the reply's length keep an empty list. Index 0 of each entry is
            // skipped, so {7, 101, 102} stores 101 and 102.
            if (i < recv.get_hero_ids.Length)
                for (int j = 1; j < recv.get_hero_ids[i].Length; ++j)
                    _getHeroData[i].Add(recv.get_hero_ids[i][j]);
        }
        // Shown before the areas are built, so the panel is active while rows are added and the
        // info panel starts closed.
        Show();

        for (int i = 0; i < rows.Length; ++i)
        {
            // A new area is copied from _areaPrefab only when the table has more rows than pooled
            // areas.
            if (_areas.Count <= i)
                _areas.Add(NGUITools.AddChild(_areaTable.gameObject, _areaPrefab).GetComponent<PictureBookUISlotArea>());
            PictureBookUISlotArea area = _areas[i];
            area.gameObject.SetActive(true);
            area.CreateSlotObject(rows[i].MaxCount);
            area.Setup(rows[i], _scrollCamera);
            // Passes the full reply entry, index 0 included, unlike _getHeroData; rows the reply
            // lacks get an empty array.
            area.ShowGetHistory(_tabState, i < recv.get_hero_ids.Length ? recv.get_hero_ids[i] : new int[0]);

            _collectionHeroCount = 0;
            // GetComponentsInChildren skips inactive objects by default, so only active cells are
            // visited, and the loop also skips cells without _heroData.
            foreach (PictureBookUISlotCharacter cell in area.GetComponentsInChildren<PictureBookUISlotCharacter>())
            {
                if (cell._heroData == null)
                    continue;
                cell.SetChoiceImage(0, cell._heroData.ID, i, rows[i]);
                cell.PrcGet30LevelBonus(recv.get_bonus_hero_ids, cell._heroData.ID);
            }
        }
        // Areas beyond the table's length are hidden, such as those left from a longer earlier
        // table.
        for (int i = rows.Length; i < _areas.Count; ++i)
            _areas[i].gameObject.SetActive(false);
        _areaTable.Reposition();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        _infoObj.SetActive(false);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The hero's info: name and icon, its evolution cells (the hero and what it evolves into) and
    /// its model, with a shadow beside it.
    /// </summary>
    public void OnClickInfo(HeroTableData heroData, HeroCollectionTableData heroCollectionData)
    {
        _infoObj.SetActive(true);
        _infoNameLabel.text = heroData.name;
        _infoIcon.spriteName = heroData.IconID;

        int baseID = heroData.ID;
        // Looks the hero up among the base IDs first, then among the evolved IDs, and maps an
        // evolved hero back to the base at the same index. With _CharacterID {10, 20} and
        // _EvolutionID {11, 21}, hero 21 gives index 1 and baseID 20.
        int index = System.Array.IndexOf(heroCollectionData._CharacterID, heroData.ID);
        if (index < 0)
        {
            index = System.Array.IndexOf(heroCollectionData._EvolutionID, heroData.ID);
            if (index >= 0)
                baseID = heroCollectionData._CharacterID[index];
        }
        // The line is the base, then its evolution; hero 21 above gives {20, 21}. A hero in
        // neither array gives index -1 and {its own ID, 0}.
        int[] line = { baseID, index >= 0 && index < heroCollectionData._EvolutionID.Length ? heroCollectionData._EvolutionID[index] : 0 };
        for (int i = 0; i < _evolutionSlots.Length; ++i)
        {
            PictureBookUISlotCharacter cell = _evolutionSlots[i];
            // A line ID of 0 or below, or any slot past the two line entries, leaves that cell
            // hidden.
            if (i < line.Length && line[i] > 0)
            {
                cell.gameObject.SetActive(true);
                cell.SetupEvolutionHeroData(line[i], heroCollectionData);
                cell._image.spriteName = cell._heroData.IconID;
                cell.SetEvolutionGradeStar(cell._heroData.Grade);
            }
            else
            {
                cell.gameObject.SetActive(false);
            }
        }

        // The previous model and its shadow make way for the new ones.
        if (_characterModelObject != null)
            DestroyImmediate(_characterModelObject);
        // FindChild looks only at direct children, which matches how the shadow is parented below.
        Transform shadow = _modelParent.FindChild("shadow");
        if (shadow != null)
            DestroyImmediate(shadow.gameObject);
        // The model object is named after heroData.DataCode and parented without keeping its world
        // position, so it sits in _modelParent's local space.
        _characterModelObject = new GameObject(heroData.DataCode);
        _characterModelObject.transform.SetParent(_modelParent, false);
        // The shadow has no stored reference and the next click finds it by name, so its name must
        // stay "shadow".
        new GameObject("shadow").transform.SetParent(_modelParent, false);
    }
}
