using UnityEngine;

/// <summary>
/// The screen of one guild war altar.
/// </summary>
public class AltarUI : MonoBehaviour
{
    public static AltarUI Instance;

    public UILabel LabelName;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void Show(Altar_Info info)
    {
        GuildAltarBattleTableData row = Table<GuildAltarBattleTableData>.GetProperty(info.Id);
        LabelName.text = row != null ? row.Name : string.Empty;
        gameObject.SetActive(true);
    }

    /// <summary>Whether the guild occupies an altar: 0 when not.</summary>
    public int Is_Occupy;

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
