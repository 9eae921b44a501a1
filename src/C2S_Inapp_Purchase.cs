/// <summary>
/// Tells the server which store row a platform purchase is for (PacketType.Inapp_Purchase).
/// </summary>
public class C2S_Inapp_Purchase
{
    public int store_id;
}
