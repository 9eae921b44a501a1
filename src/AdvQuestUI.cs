using UnityEngine;

/// <summary>
/// The adventure quest screen. It keeps what a battle's end leaves for the result screen (the
/// battle type, the clear packets, VIP bonuses, whether it was a sweep) and shows that result.
/// </summary>
public class AdvQuestUI : MonoBehaviour
{
    public static AdvQuestUI Instance;

    /// <summary>The battle's play time, which the result screen copies.</summary>
    public static UILabel ShowTimeLabel;

    public UILabel _showTimeLabel;
    public GameObject _heroSlotEffect;

    public BattleTypeEnum AdvBattleType;
    public bool _bWipeOut;
    public bool _tempAuto;
    public int VIPGetExp;
    public int VIPGetGold;
    public S2C_AdvClear _advClear;
    public S2C_ChallengeClear _ChallengeClear;

    void Awake()
    {
        Instance = this;
        ShowTimeLabel = _showTimeLabel;
    }

    /// <summary>Brings the battle screen when there is none, as the adventure lobby does.</summary>
    public static void Create()
    {
        if (Instance != null)
            return;
        GameObject obj;

        if (GameOptionsUI.Instance.IsJoystick)
            obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.AdvQuestUIRes);
        else
            obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.advQuestWithNoJoyStick);

        obj.GetComponent<AdvQuestUI>().AddPacket();
    }

    /// <summary>Registers the battle-end packets that this screen shows: Adv_Clear, Challenge_Clear.</summary>
    public void AddPacket()
    {
        PacketManager.Instance.AddPacket(PacketType.Adv_Clear, Recv_AdvClear);
        PacketManager.Instance.AddPacket(PacketType.Challenge_Clear, Recv_ChallengeClear);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>Hides the whole screen, and the result screen with its hero rows; the shown battle's clear is dropped.</summary>
    public void ShowAllHide()
    {
        _advClear = null;
        if (AdvQuestResultUI.Instance != null)
        {
            AdvQuestResultUI.Instance.Hide();
            AdvQuestResultUI.Instance.ClearInstanceList();
        }
        gameObject.SetActive(false);
    }

    public void HeroSlotEffectHide()
    {
        _heroSlotEffect.SetActive(false);
    }

    /// <summary>A sweep's result: the reply's rewards (as many as it has) and the result screen, without an earlier battle's clear or hero rows.</summary>
    public void ShowQuestWipOutResult(int[] itemIDs, int[] itemCounts, string[] itemTypes)
    {
        _bWipeOut = true;
        _advClear = null;
        AdvQuestResultUI.Instance.ClearInstanceList();
        AdvQuestClear.Instance.Set(AdvWipeOut.Instance.wipeOutRec.wipeOutReward.Length, itemIDs, itemCounts, itemTypes);
        AdvQuestResultUI.Instance.Show();
    }

    void Recv_AdvClear(CPacket packet)
    {
        _advClear = packet.GetBsonPacket<S2C_AdvClear>();
        _bWipeOut = false;
        AdvBattleType = BattleTypeEnum.kAdvQuest;
        QuestManager.Instance._bQuestClear = _advClear.advClearResult == 0;
        QuestManager.Instance._getGold = _advClear.getGold;
        QuestManager.Instance._getExp = _advClear.getExp;
        VIPGetExp = _advClear.vip_bonus_exp;
        VIPGetGold = _advClear.vip_bonus_gold;
        AdvQuestClear.Instance.Set(_advClear.rewards);
        AdvQuestResultUI.Instance.Show();
    }

    void Recv_ChallengeClear(CPacket packet)
    {
        _ChallengeClear = packet.GetBsonPacket<S2C_ChallengeClear>();
        AdvBattleType = BattleTypeEnum.kBattleChallenge;
        ChallengeBattleManager manager = ChallengeBattleManager.Instance;
        manager.CurChallengeID = _ChallengeClear.challengeID;
        manager.CurChallengeIntegral = _ChallengeClear.integral;
        manager._getGold = new SecureInt(_ChallengeClear.integral);
        manager._getExp = new SecureInt(_ChallengeClear.getExp);
        manager._bQuestClear = _ChallengeClear.result == 0;
        AdvQuestResultUI.Instance.Show();
    }

    public UIButton[] _skillButtons;

    /// <summary>Puts the battle's skill buttons back to their usable state.</summary>
    public void ResetSkillButton()
    {
        foreach (UIButton button in _skillButtons)
            button.isEnabled = true;
    }

    /// <summary>Whether the next adventure opens as a replay; cleared before every scene load.</summary>
    public static bool opemReplay;
}
