/// <summary>
/// The options SystemSaveType is created with.
/// </summary>
public enum eSystemOption
{
    TestOptionDisable,
}
