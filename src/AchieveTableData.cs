/// <summary>
/// A row of the achievement table: texts, the condition (count, level, detail), rewards (account
/// EXP, items scaled by level when LevelType is 1) and where its go-to button jumps.
/// </summary>
public class AchieveTableData : TableInfo
{
    public string Title;
    public string Text;
    public int ConditionCount;
    public int ConditionDetail;
    public int AccountLevel;
    public int AccountEXP;
    public string RewardIcon_1;
    public int[] ItemID = new int[0];
    public int[] ItemCount = new int[0];
    public int LevelType;
    public int MissionType;
    public int isJump;
    public int JumpType;
}
