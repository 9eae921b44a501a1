using UnityEngine;

/// <summary>
/// The hero screen's guild trial state: it asks for the guild trials and shows the runs made of the
/// chosen one, on the quest panel where it is swept (AdvWipeOut).
/// </summary>
public class HeroUIStateGuildTrial : HeroUIStateBase
{
    public static HeroUIStateGuildTrial Instance;

    public GameObject _questPanel;
    public UILabel _wipeOutTimesLabel;

    void Awake()
    {
        Instance = this;
        PacketManager.Instance.AddPacket(PacketType.Guild_Trial_Info, Recv_Guild_Trial_Info);
    }

    /// <summary>Shows the quest panel and asks for the trials; the battle screen that a sweep's result needs is brought when there is none, as the adventure lobby does.</summary>
    public override void Show()
    {
        base.Show();
        _questPanel.SetActive(true);
        AdvQuestUI.Create();
        Send_Guild_Trial_Info();
    }

    public override void Hide()
    {
        base.Hide();
        _questPanel.SetActive(false);
    }

    public void Send_Guild_Trial_Info()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Guild_Trial_Info(), PacketType.Guild_Trial_Info);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    /// <summary>The trials are taken and the play is a guild trial's from now on.</summary>
    void Recv_Guild_Trial_Info(CPacket packet)
    {
        GuildTrialInfo.Instance.SetTrialList(packet.GetBsonPacket<S2C_Guild_Trial_Info>());
        QuestManager.Instance.IsGuildTrialMode = true;
        RefreshWipeOutTimes();
    }

    /// <summary>Shows the chosen trial's runs made, as AdvWipeOut shows its resets.</summary>
    public void RefreshWipeOutTimes()
    {
        GuildTrialData info = GuildTrialInfo.Instance.GetInfoByID(GuildTrialInfo.Instance.CurTrialID);
        _wipeOutTimesLabel.text = (info == null ? 0 : info.Times) + InGameMessageTable.GetPropertyFromLanguage("Times");
    }
}
