/// <summary>
/// A product's cooldown in seconds.
/// </summary>
public class ShopCoolTimeData
{
    public int id;
    public int cool_time;
}
