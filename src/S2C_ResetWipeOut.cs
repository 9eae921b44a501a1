/// <summary>
/// The reset reply: result 0 is success, 3 no resets left; the resets left, the runs and the gems after it.
/// </summary>
public class S2C_ResetWipeOut
{
    public int result;
    public int resetTimes;
    public int wipeOutTimes;
    public int gem;
}
