/*
 * A singleton panel, hidden in Awake, that shows one building: Show(info) stores it in _info,
 * writes its table DataCode to _nameLabel and then activates, while UpdateInfo refreshes an open
 * panel without changing its visibility.
 */
using UnityEngine;

/// <summary>
/// A building's information screen.
/// </summary>
public class TownObjectInfoUI : MonoBehaviour
{
    public static TownObjectInfoUI Instance;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public TownObjectInfo _info;
    public UILabel _nameLabel;

    public void Show(TownObjectInfo info)
    {
        UpdateInfo(info);
        Show();
    }

    public void UpdateInfo(TownObjectInfo info)
    {
        _info = info;
        _nameLabel.text = info.tableData.DataCode;
    }
}
