/// <summary>
/// Checks that the player can pay for an action: a sweep's tickets (item SweepTicket_ItemID, one a
/// run) and keys (the quest's UsePoint a run).
/// </summary>
public class HeroUIValidation
{
    public enum Type
    {
        AdvWipeOutTicket,
        AdvWipeOutPoint,
        AdvWipeOutTenTicket,
        AdvWipeOutTenPoint,
    }

    public static HeroUIValidation Instance = new HeroUIValidation();

    public bool CheckPayment(Type type)
    {
        switch (type)
        {
            case Type.AdvWipeOutTicket:
                return ItemInven.Instance.GetItemCountByTableID(GlobalTable.GetNote("SweepTicket_ItemID")) >= 1;
            case Type.AdvWipeOutTenTicket:
                return ItemInven.Instance.GetItemCountByTableID(GlobalTable.GetNote("SweepTicket_ItemID")) >= 10;
            case Type.AdvWipeOutPoint:
                return UserInfo.Instance.UserInfoData.adv_play_point >= QuestPoint();
            case Type.AdvWipeOutTenPoint:
                return UserInfo.Instance.UserInfoData.adv_play_point >= QuestPoint() * 10;
        }
        return false;
    }

    int QuestPoint()
    {
        QuestTableData data = Table<QuestTableData>.GetProperty(QuestManager.Instance.CurCurQuestID);
        return data == null ? 0 : data.UsePoint;
    }
}
