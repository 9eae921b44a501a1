using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The activity window: a tab per activity type (copies of TabPrefab under TabGrid, kept in TabDic)
/// and a panel per type (ActivityPanels, indexed by type), of which the current type's shows.
/// </summary>
public class ActivityUIManager : MonoBehaviour
{
    public static ActivityUIManager Instance;

    public UIGrid TabGrid;
    public GameObject TabPrefab;
    public ActivityUIBase[] ActivityPanels;

    public ActivityUIConst.ActivityType CurActivityType;
    public Dictionary<ActivityUIConst.ActivityType, ActivityUITab> TabDic = new Dictionary<ActivityUIConst.ActivityType, ActivityUITab>();
    public bool isShowFirstPay;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    public ActivityUIBase GetPanel(ActivityUIConst.ActivityType type)
    {
        return ActivityPanels[(int)type];
    }

    /// <summary>
    /// Opens the window on an Activity_Info reply: a tab for each type that has a table row (marked
    /// new while one of its rows can be claimed), each new id into its type's panel, then the
    /// first tab's panel.
    /// </summary>
    public void SetActivityInfo(S2C_Activity_Info activityInfo)
    {
        gameObject.SetActive(true);
        ActivityUITab firstTab = null;
        foreach (Activityinfo info in activityInfo.info)
        {
            ActivityRewardTableData row = Table<ActivityRewardTableData>.GetProperty(info.activity_id);
            if (row == null)
                continue;

            ActivityUITab tab;
            if (!TabDic.TryGetValue(row.ActivityType, out tab))
            {
                tab = NGUITools.AddChild(TabGrid.gameObject, TabPrefab).GetComponent<ActivityUITab>();
                tab.SetTabInfo(row.ActivityType, row.Name, row.ServeSend);
                tab.SetNewIcon(false);
                TabDic.Add(row.ActivityType, tab);
            }
            if (firstTab == null)
                firstTab = tab;
            if (info.state == 1)
                tab.SetNewIcon(true);

            ActivityUIBase panel = GetPanel(row.ActivityType);
            if (!panel.IsExistActivity(info.activity_id))
                panel.SetActivityInfo(row.Name, row.ActivityDescription, row.ActivityNotice, info.activity_id, info.state, row.ServeSend);
        }
        TabGrid.Reposition();
        if (firstTab != null)
            Show(firstTab.TabType);
    }

    /// <summary>Hides the other panels, makes the type current and shows its panel.</summary>
    public void Show(ActivityUIConst.ActivityType type)
    {
        for (int i = 0; i < ActivityPanels.Length; i++)
        {
            if (i != (int)type && ActivityPanels[i] != null)
                ActivityPanels[i].Hide();
        }
        CurActivityType = type;
        GetPanel(type).Show();
    }

    /// <summary>Closes the window and shows the top bar that the lobby's activity button hid.</summary>
    public void Hide()
    {
        gameObject.SetActive(false);
        TopInfoUI.Instance.Show();
    }
}
