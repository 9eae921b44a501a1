/*
 * Keeps the outcome of the last trial battle. Recv_TrialEnd, registered in Start for
 * Adv_Trial_End, copies the trial id, gold, experience and success flag. It then hands the rewards
 * to AdvQuestClear and marks the battle type on AdvQuestUI, so all of these are set before
 * AdvQuestResultUI is shown.
 */
using UnityEngine;

/// <summary>
/// The trial battle: the trial fought and what it won. Its end packet shows the result screen.
/// </summary>
public class TrialBattleManager : MonoBehaviour
{
    public static TrialBattleManager Instance;

    public int CurTrialID;
    public int _getGold;
    public SecureInt _getExp = new SecureInt(0);
    public bool _bQuestClear;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.Adv_Trial_End, Recv_TrialEnd);
    }

    public string GetQuestName()
    {
        QuestTableData data = Table<QuestTableData>.GetProperty(CurTrialID);
        return data == null ? string.Empty : data.name;
    }

    void Recv_TrialEnd(CPacket packet)
    {
        S2C_TrialEnd end = packet.GetBsonPacket<S2C_TrialEnd>();
        CurTrialID = end.trialID;
        _getGold = end.getGold;
        _getExp = new SecureInt(end.getExp);
        // This is true only for kTrialClearSuccess; any other result code counts as not cleared.
        _bQuestClear = end.result == (int)TrialClearResult.kTrialClearSuccess;
        AdvQuestClear.Instance.Set(end.rewards);
        AdvQuestUI.Instance.AdvBattleType = BattleTypeEnum.kBatttleTrial;
        AdvQuestResultUI.Instance.Show();
    }

    public bool _isPlaying;

    public void MagicTrialSceneLoadComplete()
    {
        _isPlaying = true;
    }
}
