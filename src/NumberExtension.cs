/// <summary>
/// Number helpers the screens call on amounts.
/// </summary>
public static class NumberExtension
{
	/// <summary>The amount as text.</summary>
	public static string Core2(this int value)
	{
		return value.ToString();
	}
}
