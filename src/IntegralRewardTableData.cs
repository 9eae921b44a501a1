/// <summary>
/// A row of the challenge reward table: a challenge's score range (both ends inclusive) and its
/// rewards (ids and counts in the same order).
/// </summary>
public class IntegralRewardTableData : TableInfo
{
    public int QuestID;
    public int IntegralMin;
    public int IntegralMax;
    public int[] RewardItems = new int[0];
    public int[] RewardNums = new int[0];
}
