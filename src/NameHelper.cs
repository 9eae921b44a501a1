using UnityEngine;

/// <summary>
/// Random role names: a given name of the asked sex and a surname, each a random row of
/// RandomNameTableData.
/// </summary>
public class NameHelper
{
    public static string GetRandomName(bool male)
    {
        RandomNameTableData[] rows = Table<RandomNameTableData>.DataList;
        RandomNameTableData given = rows[Random.Range(0, rows.Length)];
        RandomNameTableData surname = rows[Random.Range(0, rows.Length)];
        return (male ? given.MaleName : given.FemaleName) + surname.Surname;
    }
}
