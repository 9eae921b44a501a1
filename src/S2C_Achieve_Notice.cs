/// <summary>
/// A pushed Achieve_Notice: an achievement's new count.
/// </summary>
public class S2C_Achieve_Notice
{
    public int id;
    public int count;
}
