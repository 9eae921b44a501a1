/*
 * Shows one quest entry in a materials list, with an icon and a description. On click it jumps the
 * player to that quest on the adventure screen. Quest IDs below 20000 count as common and IDs from
 * 20000 to 29999 as elite; Show and ClickQuestInfo both derive a position index from these bands.
 * ClickQuestInfo checks that the quest is open and that the account level is high enough. It then
 * creates AdvQuestUI if needed, sets the quest type and stage in QuestManager and QuestStagePanel,
 * and blocks elite quests whose common counterpart is not cleared. Last, it opens the adventure UI
 * and hides the screen named by IsMatrialModeEnum.
 */
using UnityEngine;

public class PictureBoolUISlotCompond : MonoBehaviour
{
    public enum MatrialMode
    {
        heroPic = 0,
        heroUp = 1,
        townUp = 2,
    };

    public int QuestId;

    private int idx;
    public bool IsMatrialMode;
    public MatrialMode IsMatrialModeEnum = MatrialMode.heroPic;

    // Use this for initialization
    void Start()
    {
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void Show(int questId, string desc, string icon = "")
    {
        QuestId = questId;
        // idx is a zero-based offset within the band: 10023 gives 22, 20005 gives 4. IDs of 30000
        // or more leave idx unchanged.
        if (QuestId < 20000) idx = QuestId % 10000 - 1;
        else if (QuestId < 30000) idx = QuestId % 20000 - 1;
        // Requires child objects named "icon" and "desc" that carry a UISprite and a UILabel.
        transform.Find("icon").GetComponent<UISprite>().spriteName = icon;
        transform.Find("desc").GetComponent<UILabel>().text = desc;

    }

    public void ClickQuestInfo()
    {
        // Clicks are ignored unless HeroUIStateAdv exists and the stage panel is hidden.
        if (HeroUIStateAdv.Instance != null && QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.kHide)
        {
            QuestInfo quest = UserInfo.Instance.UserInfoData.GetQuestInfo(QuestId);
            // Quest 10001 is exempt from the check, so it opens even when the user has no
            // QuestInfo for it.
            if (quest == null && QuestId != 10001)
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Adventure_CommonStage_NotOpen"));
                return;
            }
            QuestTableData qtd = Table<QuestTableData>.GetProperty(QuestId);
            if (qtd != null && qtd.LevelLimit > UserInfo.Instance.UserInfoData.accountInfo.level)
            {
                MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ValueAccountLevelLimit"), qtd.LevelLimit));
                return;
            }
            if(AdvQuestUI.Instance == null)
            {
                GameObject advQuestUI;
                // The joystick option decides which adventure prefab is created.
                if(GameOptionsUI.Instance.IsJoystick) {
                    advQuestUI = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.AdvQuestUIRes);
                }
                else
                {
                    advQuestUI = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.advQuestWithNoJoyStick);
                }
                advQuestUI.GetComponent<AdvQuestUI>().AddPacket();
            }
            int type = 0;
            int max = 0;
            if (QuestId < 20000)
            {
                type = (int)QuestType.Common;
                // max is the block of ten the quest falls in: 10023 gives (22) / 10 = 2.
                max = (QuestId % 10000 - 1) / 10;
                QuestManager.Instance.questType = QuestType.Common;
                QuestLobbyUI.Instance.ChangeQuestType(QuestType.Common);
            }
            else if (QuestId < 30000)
            {
                type = (int)QuestType.Elite;
                max = (QuestId % 20000 - 1) / 10;
                QuestManager.Instance.questType = QuestType.Elite;
                QuestLobbyUI.Instance.ChangeQuestType(QuestType.Elite);
            }
            // 10023 gives idx = 22 % 20 = 2. In the first block of ten, max is 0 and idx stays as
            // Show set it.
            if (max > 0) idx %= max * 10;
            QuestStagePanel.Instance.SetStage(max, type);
            // The stage index is read after SetStage, so it reflects the stage just set.
            QuestManager.Instance.SetCurQuestID(QuestStagePanel.Instance.GetStageIdx(), idx);
            QuestManager.Instance.CurCurQuestID = QuestId;
            QuestManager.Instance.SetCurQuestInfo();
            if(AdvWipeOut.Instance){
              AdvWipeOut.Instance.OnEnable();
            }

            // For elite quests this builds a common quest ID from the stage and idx (stage 2, idx
            // 3 gives 10024) and compares it with adv_clear_index. If this returns, QuestManager
            // and the stage panel have already been changed above.
            if (QuestManager.Instance.questType == QuestType.Elite && QuestStagePanel.Instance.GetStageIdx() * 10 + 10001 + idx > UserInfo.Instance.UserInfoData.adv_clear_index)
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("MustCommonLevelUnLock"));
                return;
            }

            HeroUIManager.Instance.Show(HeroUIConst.ContentType.kAdv);
            HeroUIStateAdv.Instance.OnClickQuestButton(idx);// 처음 시작하는 지역으로 간주하기 위함.

            // Depending on IsMatrialModeEnum, closes the screen the click came from and switches
            // TopInfoUI to the matching compound state.
            switch (IsMatrialModeEnum)
            {
                case MatrialMode.townUp:
                    TownObjectInfoUI.Instance.Hide();
                    TownObjectUpgradeUI.Instance.Hide();
                    TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kTownUpgradeCompoundUI);
                    break;
                case MatrialMode.heroPic:
                PictureBookUI.Instance.Hide();
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroPictureCompound);
                    break;
                case MatrialMode.heroUp:
                    HeroUIUP.Instance.Hide();
                    TownPositionInfo.Instance.ShowHeroBG();
                    TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUpCompound);
                    break;
            }
        }
    }
}
