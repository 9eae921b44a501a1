/// <summary>
/// Server item info flag where none is 0 and recomm is 1.
/// </summary>
public enum ServerItemInfoType
{
	none = 0,
	recomm = 1,
}
