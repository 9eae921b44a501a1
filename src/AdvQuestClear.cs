using System.Collections.Generic;

/// <summary>
/// The rewards of the last adventure, sweep or trial: ids, counts and kinds, in the same order.
/// </summary>
public class AdvQuestClear
{
    public static AdvQuestClear Instance = new AdvQuestClear();

    public int _getItemCount;
    public List<int> getItemIDList = new List<int>();
    public List<int> getItemCountList = new List<int>();
    public List<string> getItemTypeList = new List<string>();
}
