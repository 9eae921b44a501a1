/// <summary>
/// Two-way choice between Rank, value 0, and Integral, value 1.
/// </summary>
public enum RankOrIntegralType
{
	Rank,
	Integral
}
