/// <summary>
/// Asks for the event popups of a place (PacketType.Event_Popup): a BigSizeEventPopupUI.EventPopupCallPlace.
/// </summary>
public class C2S_Event_Popup
{
    public int popup_open_type;
}
