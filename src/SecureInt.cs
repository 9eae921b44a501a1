/// <summary>
/// A number kept masked in memory, so that a memory scanner does not find it as is.
/// </summary>
public class SecureInt
{
    const int kMask = 0x5A3C96E1;

    int _masked;

    public SecureInt(int value)
    {
        _masked = value ^ kMask;
    }

    public int Get()
    {
        return _masked ^ kMask;
    }
}
