/// <summary>
/// The game's system save settings, created once with its option.
/// </summary>
public class SystemSaveType
{
    static SystemSaveType _instance;

    eSystemOption _option;

    public static void Create(eSystemOption option)
    {
        _instance = new SystemSaveType();
        _instance._option = option;
    }
}
