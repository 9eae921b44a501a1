/// <summary>
/// The Activity_Info_Slot reply: the rows of the activity type it names, in the order of that
/// type's panel.
/// </summary>
public class S2C_Activity_Info_Slot
{
    public int result;
    public int type;
    public ActivityInfoSlot[] Slots = new ActivityInfoSlot[0];
}
