/*
 * A single tab button in the activity window. SetTabInfo must run first: it sets the type, the
 * label, the icon taken from TabSpriteName by type index, and whether the server sends this tab's
 * data. On a server-sent tab, the first click only requests slot data for that type. Later clicks,
 * and any click on other tabs, switch the page only when it differs from the current one.
 */
using UnityEngine;

public class ActivityUITab : MonoBehaviour
{
    public UILabel ActivityText;
    public UISprite ActivityIcon;
    public UISprite NewSign;

    private bool b_IsServeSend = false;
    public bool IsFirstClick = true;

    private ActivityUIConst.ActivityType m_TabType;
    public ActivityUIConst.ActivityType TabType { get { return m_TabType; } }

    public void SetTabInfo(ActivityUIConst.ActivityType type, string text, int issender)
    {
        m_TabType = type;
        ActivityText.text = text;
        ActivityIcon.spriteName = ActivityUIConst.TabSpriteName[(int)type];
        if (type == ActivityUIConst.ActivityType.FightLabel)
        {
            // Only the FightLabel icon gets a fixed 52 by 48 size; other types keep the prefab
            // size.
            ActivityIcon.width = 52;
            ActivityIcon.height = 48;
        }
        b_IsServeSend = issender == 1;

    }

    public void TabClick()
    {
        ActivityUIGetKey.Instance.Hide();

        if (b_IsServeSend == true && IsFirstClick == true)
        {
            Send_Activity_Info_Slot();
        }
        else if (ActivityUIManager.Instance.CurActivityType != m_TabType)
        {
            ActivityUIManager.Instance.Show(m_TabType);
            
        }
        // Cleared after any click, so even a non-server tab never sends a request later.
        IsFirstClick = false;
    }

    public void Send_Activity_Info_Slot()
    {
        CPacket packet = new CPacket();
        C2S_Activity_Info_Slot ps = new C2S_Activity_Info_Slot();
        ps.type = (int)m_TabType;
        packet.AddBsonPacket(ps, PacketType.Activity_Info_Slot);
        ClientSocket.Instance.SendPacketWaitRequest(packet);

    }

    public void SetNewIcon(bool isactive)
    {
        NewSign.gameObject.SetActive(isactive);
    }
}
