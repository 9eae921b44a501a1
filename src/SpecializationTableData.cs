/// <summary>
/// A row of the specialisation table: its type (1 attack, 2 defence, 3 life) and grade.
/// </summary>
public class SpecializationTableData : TableInfo
{
    public int SpeType;
    public int SpeGrade;
}
