/// <summary>
/// Three states implicitly numbered kCry 0, kHappy 1, kMiss 2.
/// </summary>
public enum StateEnum
{
	kCry,
	kHappy,
	kMiss,
}
