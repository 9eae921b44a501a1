/// <summary>
/// A row of the specialisation table: its type (1 attack, 2 defence, 3 life) and grade. A row per
/// grade of each kind gives its amount and item cost; a row whose ID is a specialization level
/// gives the hero level (OpenLv) that level opens at.
/// </summary>
public class SpecializationTableData : TableInfo
{
    public int SpeType;
    public int SpeGrade;
    public int OpenLv;
    public string IconNO;
    public int AttAmount1;
    public int UseItemN;
}
