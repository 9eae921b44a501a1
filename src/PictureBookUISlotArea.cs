/*
 * Builds one area of a collection book: a header showing the area name and a "collected / max"
 * label, plus a table of character slots. CreateSlotObject fills _slotObjects with slot instances,
 * and Setup must run after it, because Setup only reuses slots that already exist. Setup hides any
 * slot past the area's MaxCount. ShowGetHistory runs later with a server array: it rewrites the
 * count text and lifts the veil on each slot whose hero ID appears after the first element.
 */
using System.Collections.Generic;
using UnityEngine;

public class PictureBookUISlotArea : MonoBehaviour
{
    public UILabel _areaNameLabel;
    public UILabel _areaCollectLabel;
    public UIDragCamera _dragCamera;
    public UITable _slotTable;
    public GameObject _slotPrefab;
    /// <summary>
    /// Only CreateSlotObject adds to this list; Setup reuses its entries in order and never grows
    /// it.
    /// </summary>
    private List<PictureBookUISlotCharacter> _slotObjects = new List<PictureBookUISlotCharacter>();
    /// <summary>
    /// False from Awake until Setup finishes, so it tells whether this area has been set up at
    /// least once.
    /// </summary>
    public bool _isMaked;
    public int _areaID;
    public int _slotDataCount;



    void Awake()
    {
        this._isMaked = false;
    }

    public void Setup(HeroCollectionTableData heroCollectionData, UIDraggableCamera scrollCamera)
    {
        this._slotDataCount = heroCollectionData.MaxCount;
        // Until ShowGetHistory supplies the server count, the label shows 0 collected out of
        // MaxCount.
        this.SetCollectionCount(
            string.Format(
            InGameMessageTable.GetPropertyFromLanguage("SlotArea_CollectCount_Label"),
            0,
            this._slotDataCount));
        this._dragCamera.draggableCamera = scrollCamera;
        this._areaID = heroCollectionData.ID;

        this.SetTitleName(heroCollectionData.Name);
        // The loop runs over the existing slots, not over MaxCount. Each slot's hero data is
        // cleared first, so a hidden slot holds no hero that ShowGetHistory's ID search could
        // match.
        for (int idx = 0; idx < this._slotObjects.Count; ++idx)
        {
            var slotObject = this._slotObjects[idx].gameObject;
            this._slotObjects[idx].ClearCharacterData();

            if (idx < this._slotDataCount)
            {
                if (!slotObject.activeSelf) slotObject.SetActive(true);

                // Slot idx receives the idx-th character ID, so _CharacterID must hold at least
                // MaxCount entries.
                this._slotObjects[idx].Setup(
                    heroCollectionData,
                    heroCollectionData._CharacterID[idx],
                    scrollCamera);
            }
            else
            {
                slotObject.SetActive(false);
            }
        }

        this._isMaked = true;
    }

    private void SetTitleName(string name)
    {
        this._areaNameLabel.text = name;
    }

    private void SetCollectionCount(string count)
    {
        this._areaCollectLabel.text = count;
    }

    public void CreateSlotObject(int requireSlotCount)
    {
        // This compares against the table's child count, not _slotObjects. When it does add, it
        // adds requireSlotCount new slots rather than only the shortfall: 3 children and a
        // requirement of 5 give 8.
        if (this._slotTable.GetChildList().Count >= requireSlotCount)
        {
            return;
        }

        for (int cnt = 0; cnt < requireSlotCount; ++cnt)
        {
            this._slotObjects.Add(NGUITools.AddChild(this._slotTable.gameObject, this._slotPrefab).GetComponent<PictureBookUISlotCharacter>());
        }

    }

    /// <summary>
    /// 서버에게 받은 획득 카운트로 슬롯에 표시된 카운트를 조정
    /// </summary>
    public void ShowGetHistory(PictureBookUI.PictureBookTabState state, int[] ids)
    {
        Debug.Log("showgethisrtory!!");
        int idsSize = ids.Length;
        // An empty array returns early and leaves the label and veils untouched.
        if (0 >= idsSize)
        {
            return;
        }

        // For ids = {x, 12, 40} the label shows 2 collected.
        this.SetCollectionCount(
            string.Format(
            InGameMessageTable.GetPropertyFromLanguage("SlotArea_CollectCount_Label"),
            idsSize - 1,
            this._slotDataCount));// ids 배열의 첫번째는 카운트 정보이다.

        // The search starts at index 1, so ids[0] is never treated as a hero ID.
        for (int idsIdx = 1; idsIdx < idsSize; ++idsIdx)
        {
            // Find returns the first slot with a matching hero ID. IDs that match no slot are
            // skipped silently.
            PictureBookUISlotCharacter showSlotObj = this._slotObjects.Find(
                delegate(PictureBookUISlotCharacter aChar)
                {
                    return aChar._heroData != null && aChar._heroData.ID == ids[idsIdx];
                });

            if (showSlotObj != null)
            {
                showSlotObj._veil.enabled = false;
            }
        }
    }
}
