/*
 * Opens the achievement screen either on the reward notice or on a list with one AchievementUISlot
 * row per entry of AchieveStorage.Instance._achieveList. Show grows the pool of rows to the list's
 * length but never shrinks it. A coroutine fills the rows a frame later, hides any extra ones and
 * lays out the table. After that, SetupSlot and UpdateProgress refresh a single visible row,
 * matched by achievement id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The achievement screen: a row per achievement in AchieveStorage's list, or the notice that a
/// reward is waiting.
/// </summary>
public class AchievementUI : MonoBehaviour
{
    public static AchievementUI Instance;

    public enum StageTypeEnum
    {
        kList,
        kNotify,
    }

    public UILabel _titleLabel;
    public GameObject _listObj;
    public GameObject _notifyObj;
    public UITable _slotTable;
    public GameObject _slotPrefab;
    public UIDraggableCamera _scrollCamera;
    public UIAtlas _atlIcon1;
    public UIAtlas _atlIcon2;

    /// <summary>
    /// Pooled rows reused across Show calls; row i shows list entry i, and rows beyond the list
    /// stay in the pool hidden.
    /// </summary>
    List<AchievementUISlot> _slots = new List<AchievementUISlot>();

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void Show(StageTypeEnum type)
    {
        gameObject.SetActive(true);
        _titleLabel.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Achievement");
        _listObj.SetActive(type == StageTypeEnum.kList);
        _notifyObj.SetActive(type == StageTypeEnum.kNotify);
        // The notice needs no rows, so the list is neither read nor rebuilt.
        if (type != StageTypeEnum.kList)
            return;

        List<AchieveInfo> list = AchieveStorage.Instance._achieveList;
        // Adds only the missing rows: with 3 rows and 5 entries it adds 2, and with 5 rows and 3
        // entries it adds none.
        while (_slots.Count < list.Count)
            _slots.Add(NGUITools.AddChild(_slotTable.gameObject, _slotPrefab).GetComponent<AchievementUISlot>());
        StartCoroutine(SetupSlots(list));
    }

    /// <summary>A frame later, once new rows have run Start (their Localization), so Setup has the last word.</summary>
    IEnumerator SetupSlots(List<AchieveInfo> list)
    {
        yield return null;
        for (int i = 0; i < _slots.Count; ++i)
        {
            if (i < list.Count)
            {
                _slots[i].Show();
                _slots[i].Setup(list[i]);
            }
            else
            {
                _slots[i].Hide();
            }
        }
        _slotTable.Reposition();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    AchievementUISlot FindSlot(AchieveInfo info)
    {
        // Only active rows count, so a row hidden after a shorter list never matches, and a row
        // whose _info was never set is skipped.
        return _slots.Find(slot => slot.gameObject.activeSelf && slot._info != null && slot._info.id == info.id);
    }

    public void SetupSlot(AchieveInfo info)
    {
        AchievementUISlot slot = FindSlot(info);
        // With no matching row, as when the list hasn't been shown yet, nothing changes.
        if (slot != null)
            slot.Setup(info);
    }

    public void UpdateProgress(AchieveInfo info)
    {
        AchievementUISlot slot = FindSlot(info);
        if (slot != null)
            slot.UpdateProgress(info);
    }
}
