using UnityEngine;

/// <summary>
/// An item card: the item's icon and name, how many the player holds and whether it is selected.
/// </summary>
public class HeroPortionCard : MonoBehaviour
{
    public UISprite SpriteIcon;
    public UILabel LabelName;
    public UILabel LabelCount;
    public GameObject SelectObj;

    private int m_Count;

    public int Count
    {
        get
        {
            return m_Count;
        }
    }

    public void UpdateCard(int itemID, int index, int count)
    {
        ItemTableData row = ItemTable.GetProperty(itemID);
        SpriteIcon.spriteName = row != null ? row.IconID : string.Empty;
        LabelName.text = row != null ? row.Name : string.Empty;
        SetCount(count);
    }

    public void SetCount(int count)
    {
        m_Count = count;
        LabelCount.text = count.ToString();
    }

    public void SelectCard(bool select)
    {
        SelectObj.SetActive(select);
    }
}
