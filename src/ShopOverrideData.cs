/// <summary>
/// A product's purchase count.
/// </summary>
public class ShopOverrideData
{
    public int id;
    public int buy_count;
}
