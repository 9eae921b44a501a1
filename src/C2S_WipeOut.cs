/// <summary>
/// A sweep request (PacketType.Adv_WipeOut): the quest, the one-based team and the number of runs.
/// </summary>
public class C2S_WipeOut
{
    public int questID;
    public int teamNumber;
    public int wipeOutTimes;
}
