/*
 * A singleton specialization screen that shows three specialization slots, the hero's attack,
 * defence and life totals, and handles the server's ReqAttSpecial reply. Show stores the HeroInfo,
 * sets the summit button state and calls UpdateUI. A slot click goes to ShowSpecializeDetail. The
 * reply stores its totals in fields, so later UpdateUI calls show them, and then replaces and
 * saves the hero's specialization list. OpenSpecialized sets a one-shot flag that makes the next
 * reply rebuild this screen instead of sending a follow-up upgrade request.
 */
using UnityEngine;

public class HeroSpecializeUI : MonoBehaviour
{
    public static HeroSpecializeUI Instance;

    public GameObject _btn_speciaize_summit = null;
    public UILabel _label_NameTitle = null;
    public UILabel _label_Name = null;
    public UILabel AttackLabel = null;
    public UILabel DefenseLabel = null;
    public UILabel LifeValueLabel = null;
    public UILabel _staticLabel_Tip1 = null;
    public HeroSpecializeSlotUI[] _specializeUI;
    public GameObject SkillUpgradeEffect = null;
    public UIButton mileStoneBtn = null;
    public UILabel backBtn = null;
    public UILabel SummitBtn = null;
    public UILabel mileStoneLabel = null;
    HeroInfo _heroInfo = null;


    /// <summary>
    /// Null until a ReqAttSpecial reply arrives. After that, UpdateUI shows these in place of
    /// att_amount.
    /// </summary>
    private HeroSpecializedAttInfo attackInfo = null;
    private HeroSpecializedAttInfo defenseInfo = null;
    private HeroSpecializedAttInfo lifeValueInfo = null;

    /// <summary>
    /// Set by OpenSpecialized and cleared by the next reply that uses it.
    /// </summary>
    private bool openHeroSpecializedUI = false;


    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    void Start()
    {
        InGameMessageTable.GetPropertyFromLanguage("Specialization_Button");

        mileStoneBtn.normalSprite = "b78_02";
        mileStoneBtn.pressedSprite = "b78_02_";
        _staticLabel_Tip1.text = InGameMessageTable.GetPropertyFromLanguage("HeroSkillUpgradeUI.Tip1");
        backBtn.text = InGameMessageTable.GetPropertyFromLanguage("Specialization_Back");
        SummitBtn.text = InGameMessageTable.GetPropertyFromLanguage("Specialization_Summit");
        mileStoneLabel.text = InGameMessageTable.GetPropertyFromLanguage("Specialization_next");
        // The ReqAttSpecial reply is handled by Recv_S2C_ReqAttSpecial. As with Awake hiding
        // the object, this is registered only after the first activation.
        PacketManager.Instance.AddPacket(PacketType.ReqAttSpecial, Recv_S2C_ReqAttSpecial);
    }

    public void Show(HeroInfo heroInfo, bool friendMode = false)
    {
        // Runs before _heroInfo is set, which is why the hero is passed in directly.
        DisableBtnSummip(heroInfo);
        TopInfoUI.Instance.Show();
        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kSkillUpgrade);

        HeroUIStateInfo.Instance.Hide();

        _heroInfo = heroInfo;

        gameObject.SetActive(true);

        _label_NameTitle.text = heroInfo.tableData.Title;
        _label_Name.text = heroInfo.tableData.Name;
        UpdateUI();


        // Changes the sprites of the first menu bar button, but only if the list has entries.
        if (MenuBarUI.Instance.BtnObjs != null && MenuBarUI.Instance.BtnObjs.Count > 0)
        {
            MenuBarUI.Instance.BtnObjs[0].normalSprite = "b73_01";
            MenuBarUI.Instance.BtnObjs[0].frontEffectSprite = "b73_01";
            MenuBarUI.Instance.BtnObjs[0].pressedSprite = "b73_01_";
        }

    }

    /// <summary>
    /// A total that no ReqAttSpecial reply has given falls back to att_amount (index 0 attack, 1
    /// defence, 2 life), as in the handler.
    /// </summary>
    public void UpdateUI()
    {
        for (int i = 0; i < _specializeUI.Length; i++)
        {
                // The slot index doubles as the specialization type: 0 attack, 1 defence, 2 life,
                // matching SetData.
                SpecializationTableData date=  _heroInfo.GetSpecializeInfoFromLevel(i);
                _specializeUI[i].gameObject.SetActive(true);
                _specializeUI[i].SetData(i, date);
        }
        AttackLabel.text = attackInfo != null ? attackInfo.nAdd.Core2() : _heroInfo.att_amount[0].Core2();
        DefenseLabel.text = defenseInfo != null ? defenseInfo.nAdd.Core2() : _heroInfo.att_amount[1].Core2();
        LifeValueLabel.text = lifeValueInfo != null ? lifeValueInfo.nAdd.Core2() : _heroInfo.att_amount[2].Core2();
    }

    public void Hide()
    {
        TopInfoUI.Instance.Hide();

        gameObject.SetActive(false);

        HeroUIStateInfo.Instance.Show();

        // If this screen has a parent, its HeroUIInfo is told that the specialized view has
        // closed.
        Transform parent = transform.parent;
        if (parent != null)
        {
            HeroUIInfo script = parent.GetMonoILRComponent<HeroUIInfo>();
            script.OnClickSpecienlized(false);
        }
    }


    public void ShowSpecializeDetail(int specializeType,SpecializationTableData data)
    {
        // The detail component lives on this same object. Show is called first, then the slot
        // array is handed over.
        this.gameObject.GetMonoILRComponent<HeroSpecializeDetailUI>().Show(specializeType, data);
        this.gameObject.GetMonoILRComponent<HeroSpecializeDetailUI>().list = _specializeUI;
    }

    /// <summary>
    /// Builds the same upgrade packet as HeroSkillUpgradeUI, using this screen's _heroInfo.
    /// </summary>
    public void Send_C2S_Hero_Skill_Upgrade(int baseSkillID)
    {
        CPacket msg = new CPacket();

        C2S_Hero_Skill_Upgrade payload = new C2S_Hero_Skill_Upgrade();

        payload.hero_uid = _heroInfo.uid;
        payload.skill_table_id = baseSkillID;

        msg.AddBsonPacket(payload, PacketType.Hero_Skill_Upgrade);

        ClientSocket.Instance.SendPacketWaitRequest(msg);

    }


    /// <summary>
    /// Order matters: the totals are stored first, then the popup is shown, then the screen reopens
    /// on the reply's specialization list or a follow-up request is sent, and only then is the
    /// hero's specialization list replaced and saved.
    /// </summary>
    void Recv_S2C_ReqAttSpecial(CPacket packet)
    {
        S2C_ReqAttSpecial payload = packet.GetBsonPacket<S2C_ReqAttSpecial>();

        // The hero is taken from the inventory by the reply's hero_uid, not from _heroInfo.
        HeroInfo heroInfo = HeroInven.Instance.GetHeroInfo(payload.hero_uid);
        attackInfo = payload.aspl_atk;
        defenseInfo = payload.aspl_def;
        lifeValueInfo = payload.aspl_hp;
        GameObject obj = ILRManager.Instance.ShowPopupUI("Specialization_ShowAlert");
        obj.GetMonoILRComponent<SpecializationUpgradePopUI>().ShowUI(1, 1);

        // With the flag set, the HeroUIInfo object is destroyed and this screen is reshown with
        // the reply's list. Otherwise, the reply payload is forwarded in a hero upgrade request.
        if (openHeroSpecializedUI)
        {
            Destroy(HeroUIInfo.Instance.gameObject);
            heroInfo.specializatio_list = payload.spelTableID;
            Show(heroInfo);
            openHeroSpecializedUI = false;
        }
        else
        {
            ILRPacketHeroMorale.Instance.Send_C2S_Req_Hero_Upgrade(1, heroInfo, heroInfo.att_amount, payload);
        }

        // Assigned again here so that both branches end with the reply's list stored and saved.
        heroInfo.specializatio_list = payload.spelTableID;
        _heroInfo = heroInfo;
        HeroInven.Instance.SaveHeroInfo(_heroInfo);
        

        // Uses the same fallback as UpdateUI: the reply's total when present, otherwise att_amount
        // at index 0, 1 or 2.
        if (payload.aspl_atk != null)
            AttackLabel.text = payload.aspl_atk.nAdd.Core2();
        else
            AttackLabel.text = heroInfo.att_amount[0].Core2();
        if (payload.aspl_def != null)
            DefenseLabel.text = payload.aspl_def.nAdd.Core2();
        else
            DefenseLabel.text = heroInfo.att_amount[1].Core2();

        if (payload.aspl_hp != null)
            LifeValueLabel.text = payload.aspl_hp.nAdd.Core2();
        else
            LifeValueLabel.text = heroInfo.att_amount[2].Core2();

        // Passes the reply's totals as received, so null entries are passed through too.
        FightRatioUI.Instance.SetSpecializeUpFightRatio(payload.spelTableID,payload.aspl_atk, payload.aspl_def, payload.aspl_hp);

        // Recomputed because the reply may have raised the specialization level.
        DisableBtnSummip(heroInfo);
    }

    public void OpenSpecialized()
    {
        openHeroSpecializedUI = true;
    }

    void ShowSkillUpgradeEffect()
    {
        SkillUpgradeEffect.SetActive(true);
        // disableEffect is called by name after 1.5 seconds.
        Invoke("disableEffect", 1.5f);
    }
    void disableEffect()
    {
        SkillUpgradeEffect.SetActive(false);
    }


    /// <summary>
    /// Turns the button off when the current specialization level has no table row, or when the
    /// hero is below that row's OpenLv, and on otherwise.
    /// </summary>
    void DisableBtnSummip(HeroInfo heroInfo)
    {
        // The specialization level is used directly as the table ID. For example, if level 4's row
        // has OpenLv 40, a level 39 hero gets the button disabled.
        int specilizelv = heroInfo.GetSpecializeLevel();
        // Depends on a child object named Label_Back that carries a UIButton.
        UIButton btn = gameObject.transform.FindChild("Label_Back").GetComponent<UIButton>();
        btn.isEnabled = true;
        SpecializationTableData temp = Table<SpecializationTableData>.GetProperty(specilizelv);
        if (temp != null)
        {
            if (heroInfo.level < temp.OpenLv)
            {
                btn.isEnabled = false;
            }

        }
        else
        { btn.isEnabled = false; }
    }
}
