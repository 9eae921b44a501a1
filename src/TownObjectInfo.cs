/// <summary>
/// A building of the town as the server sends it; tableData is its table row, which TownInfo fills.
/// </summary>
public class TownObjectInfo
{
    public int uid;
    public int town_object_table_id;
    public int town_place_index;
    public int build_end_time_seconds;
    public TownObjectTableData tableData;
}
