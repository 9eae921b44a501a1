using System;
using UnityEngine;

/// <summary>
/// The guild screen for a member: the guild's name and level and the player's own member row.
/// </summary>
public class GuildUIWithJoin : MonoBehaviour
{
    public static GuildUIWithJoin Instance;

    public GameObject JoinObj;
    public UILabel LabelGuildName;
    public UILabel LabelGuildLevel;
    public GuildUIMemberItem OwnMember;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void Show()
    {
        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kGuildUI);
        gameObject.SetActive(true);
        JoinObj.SetActive(true);
        S2C_Guild_Info info = SociatyInfo.Instance.GuildInfo;
        LabelGuildName.text = info.Guild.Name;
        LabelGuildLevel.text = info.Guild.Level.ToString();
        string nickname = ClientSocket.Instance._loginResult.nickname;
        OwnMember.SetItem(Array.Find(info.GuildMembers ?? new GuildMemberMessage[0], m => m.nickname == nickname));
    }

    /// <summary>Hides the guild's own page while another guild screen covers it.</summary>
    public void HideJoinObj()
    {
        JoinObj.SetActive(false);
    }

    /// <summary>Opens the guild war, which lists its altars.</summary>
    public void OnClickGuildPvpButton()
    {
        GuildPVPInfo.Instance.Send_GuildNewWar_Info();
    }
}
