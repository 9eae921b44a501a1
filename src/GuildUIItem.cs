using UnityEngine;

/// <summary>
/// A guild row: its name and level; a null guild blanks it. The apply button applies to the
/// guild, or cancels an application already made.
/// </summary>
public class GuildUIItem : MonoBehaviour
{
    public UILabel LabelName;
    public UILabel LabelLevel;
    public GameObject AppointObj;
    public GameObject HighlightObj;

    private GuildMessage m_Message;

    public GuildMessage Message
    {
        get
        {
            return m_Message;
        }
    }

    public void SetItem(GuildMessage msg, bool highlight)
    {
        m_Message = msg;
        LabelName.text = msg != null ? msg.Name : string.Empty;
        LabelLevel.text = msg != null ? msg.Level.ToString() : string.Empty;
        HighlightObj.SetActive(highlight);
    }

    /// <summary>The row of the player's own guild.</summary>
    public void SetMyItem(GuildMessage msg, bool highlight)
    {
        SetItem(msg, highlight);
        Show();
    }

    public void ShowAppoint(bool show)
    {
        AppointObj.SetActive(show);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void OnApplyBtnClick()
    {
        GuildUIWithoutJoin.Instance.ApplyJoinWindow.Send_Guild_ApplyOrCancel(m_Message);
    }
}
