/// <summary>
/// The shop: each product's purchases and cooldowns.
/// </summary>
public class S2C_ShopUI
{
    public ShopOverrideData[] override_datas = new ShopOverrideData[0];
    public ShopCoolTimeData[] cooltime_datas = new ShopCoolTimeData[0];
}
