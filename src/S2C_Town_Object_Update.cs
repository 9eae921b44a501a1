/// <summary>
/// The town's buildings now.
/// </summary>
public class S2C_Town_Object_Update
{
    public TownObjectInfo[] town_objects;
}
