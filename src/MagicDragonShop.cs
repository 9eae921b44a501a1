/// <summary>
/// One prize of the draw: its MoveStore table id and how many of it.
/// </summary>
public class MagicDragonShop
{
    public int id;
    public int itemcount;
}
