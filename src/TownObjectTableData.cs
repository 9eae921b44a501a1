/// <summary>
/// A town building by type and grade; DataCode names its model, LobbyScale its scale in percent.
/// </summary>
public class TownObjectTableData : TableInfo
{
    public TownObjectTypeEnum TownObjectType;
    public int Grade;
    public string DataCode;
    public int LobbyScale;
}
