/// <summary>
/// A row of the guild war altar table: its name and icon sprite.
/// </summary>
public class GuildAltarBattleTableData : TableInfo
{
    public string Name;
    public string ResourseIcon;
}
