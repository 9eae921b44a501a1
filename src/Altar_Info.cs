/// <summary>
/// One altar of the guild war: its GuildAltarBattleTableData row and who occupies it; a null guild
/// name means nobody.
/// </summary>
public class Altar_Info
{
    public int Id;
    public string occupatUserName;
    public string occupatGuildName;
}
