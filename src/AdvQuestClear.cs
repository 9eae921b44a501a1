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

    /// <summary>Takes the first count rewards of the lists.</summary>
    public void Set(int count, int[] itemIDs, int[] itemCounts, string[] itemTypes)
    {
        _getItemCount = count;
        getItemIDList.Clear();
        getItemCountList.Clear();
        getItemTypeList.Clear();
        for (int i = 0; i < count; i++)
        {
            getItemIDList.Add(itemIDs[i]);
            getItemCountList.Add(itemCounts[i]);
            getItemTypeList.Add(itemTypes[i]);
        }
    }

    public void Set(WipeOutReward[] rewards)
    {
        Set(rewards.Length, System.Array.ConvertAll(rewards, r => r.itemID), System.Array.ConvertAll(rewards, r => r.itemCount),
            System.Array.ConvertAll(rewards, r => r.itemType));
    }
}
