/// <summary>
/// A hero card that the loading screen may show: ViewCheck marks those it picks from.
/// </summary>
public class LoadingTableData : TableInfo
{
    public bool ViewCheck;
    public string Name;
    public string HeroType;
    public string GetHero;
    public string ImageCode;
    public int Grade;
}
