using UnityEngine;

/// <summary>
/// The collect event's screen: its rank rewards, one row per rank copied from the row template.
/// </summary>
public class EventCollectUI : MonoBehaviour
{
    public static EventCollectUI Instance;

    public GameObject _rankRewardPanel;
    public UIGrid _grid_RankReward;
    public GameObject _rankRewardSlotPrefab;

    void Awake()
    {
        Instance = this;
        PacketManager.Instance.AddPacket(PacketType.Event_Gather_RankRewardList, Recv_S2C_Event_Gather_RankRewardList);
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    /// <summary>Shows the rank rewards, a row per rank in place of the old rows.</summary>
    void Recv_S2C_Event_Gather_RankRewardList(CPacket packet)
    {
        S2C_Event_Gather_RankRewardList recv = packet.GetBsonPacket<S2C_Event_Gather_RankRewardList>();
        if (recv.result != (int)PACKETRESULT.SUCCESS)
            return;

        foreach (Transform row in _grid_RankReward.transform)
        {
            row.gameObject.SetActive(false);
            Destroy(row.gameObject);
        }
        foreach (EventGatherRankRewardInfo info in recv.infos)
        {
            GameObject row = NGUITools.AddChild(_grid_RankReward.gameObject, _rankRewardSlotPrefab);
            row.GetComponent<EventCollectRankRewardSlotUI>().SetInfo(info);
        }
        _grid_RankReward.Reposition();

        gameObject.SetActive(true);
        _rankRewardPanel.SetActive(true);
    }
}
