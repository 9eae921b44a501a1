/// <summary>
/// A row of the event popup table: where it opens (BigSizeEventPopupUI.EventPopupCallPlace), its
/// button case (EventPopupType, AppearOrder), its image on the CDN and the store ids its buttons buy.
/// </summary>
public class EventPopupTableData : TableInfo
{
    public int EventPopupCheck;
    public int PopupOpenType;
    public int EventPopupType;
    public int AppearOrder;
    public string EventImage;
    public int EventStoreID_1;
    public int EventStoreID_2;
    public int EventStoreID_3;
}
