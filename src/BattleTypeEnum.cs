/// <summary>
/// The kind of battle whose result AdvQuestResultUI shows.
/// </summary>
public enum BattleTypeEnum
{
    kAdvQuest,
    kBattleChallenge,
    kBatttleTrial,
    kGuildQuest,
}
