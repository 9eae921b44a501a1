/*
 * A member row that keeps the GuildMemberMessage it was given and shows that member's nickname and
 * AppointSum. Passing null blanks both labels and sets Message to null.
 */
using UnityEngine;

/// <summary>
/// A guild member row: nickname and contribution.
/// </summary>
public class GuildUIMemberItem : MonoBehaviour
{
    public UILabel LabelName;
    public UILabel LabelAppointSum;

    private GuildMemberMessage m_Message;

    public GuildMemberMessage Message
    {
        get
        {
            return m_Message;
        }
    }

    public void SetItem(GuildMemberMessage msg)
    {
        m_Message = msg;
        LabelName.text = msg != null ? msg.nickname : string.Empty;
        LabelAppointSum.text = msg != null ? msg.AppointSum.ToString() : string.Empty;
    }
}
