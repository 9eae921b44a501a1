/// <summary>
/// The reply to C2S_Event_Popup: result is a PACKETRESULT; popup_ids are EventPopupTableData ids.
/// </summary>
public class S2C_Event_Popup
{
    public int result;
    public int[] popup_ids = new int[0];
}
