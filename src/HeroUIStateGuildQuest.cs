/*
 * Guild quest screen. When shown, it switches the top bar to the guild quest state, activates
 * itself, refreshes the room list and shows the ranking panel. Awake registers the boss update
 * reply and hides the screen. On success the reply tells the boss feeding panel to decrease its
 * food; an error is only logged and the food stays unchanged.
 */
using UnityEngine;

/// <summary>
/// The guild quest screen: its rooms, the member ranking and the boss feeding.
/// </summary>
public class HeroUIStateGuildQuest : MonoBehaviour
{
    public static HeroUIStateGuildQuest Instance;

    public GuildBossFeedUI FeedBossUI;
    public GuildQuestRoomUI QuestRoomUI;
    public GuildQuestRankUI QuestRankUI;

    void Awake()
    {
        Instance = this;
        PacketManager.Instance.AddPacket(PacketType.Guild_Quest_Update_Boss, Recv_Guild_Quest_Update_Boss);
        gameObject.SetActive(false);
    }

    public void Show()
    {
        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kGuildQuestSelect);
        gameObject.SetActive(true);
        QuestRoomUI.RefreshInfo();
        QuestRankUI.gameObject.SetActive(true);
    }

    void Recv_Guild_Quest_Update_Boss(CPacket packet)
    {
        S2C_Guild_Quest_Update_Boss msg = packet.GetBsonPacket<S2C_Guild_Quest_Update_Boss>();
        if (msg.result != 0)
        {
            Debug.LogError("guild quest update boss error : " + msg.result);
            return;
        }
        FeedBossUI.DecreaseFoodAfterRecv();
    }
}
