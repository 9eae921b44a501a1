/*
 * Runs a shard panel that shows, for one selected area, what it costs to obtain that area's normal
 * and boss monsters, how many the user has collected, and the icons. Update calls SetPanelData
 * every frame, which reads the area's ShardTableData row, the boss's HeroTableData and the user's
 * areaBossShard entry. Tab clicks change _shardState, and the get buttons open a confirmation box
 * that names a Send_ method. The server's reply reaches a Recv_ handler registered in Start, which
 * then shows either the hero or a warning. QuestStagePanel.Instance._state is shared: opening the
 * panel sets SHARDPANEL, exiting sets NORMAL, and SetPanelData picks which shard label to write
 * from it.
 */
using UnityEngine;

public class ShardUI : MonoBehaviour
{
    /// <summary>
    /// Each value from FAIRYFOREST (0) to DESERT (7) is cast to int and used as an index into
    /// ShardTableData.DataList and _TabArea, and is sent as areaIndex, so the order must match the
    /// table rows and the tab objects.
    /// </summary>
    public enum ShardState
    {
        UNKNOWN = -1,
        FAIRYFOREST,
        BURNINGLABYRINTH,
        OLDTEMPLE,
        DESOLACE,
        TEMPLE,
        ICEVALLEY,
        HOLE,
        DESERT,
        MAX
    }

    /// <summary>
    /// The int value of this enum is sent as useType in the requests: SHARD gives 0 and JEWEL gives
    /// 1.
    /// </summary>
    public enum GetShardType
    {
        UNKNOWN = -1,
        SHARD,
        JEWEL
    }

    #region Variable

    /// <summary>
    /// Set in Awake to the first instance; other scripts reach this panel through it.
    /// </summary>
    public static ShardUI Instance = null;
    
    public GameObject _shardPanel;
    public GameObject[] _TabArea;

    public UILabel[] _tabAreaName;      // Title
    public UISprite _buttonExit;

    public UISprite _ImageNormalComplete;   // monster 획득 Complete
    public UISprite _ImageBossComplete;     // boss    획득 Complete

    public UISprite[] _ImageAreaShard;
    public UISprite _ImageNormalMonster;
    public UISprite _ImageBossMonster;

    public UILabel[] _TextAreaName;         // 선택지역

    public UILabel _TextMyShardCount;       
    public UILabel _TextNormalNeedCount;    // monster 획득 숫자
    public UILabel _TextBossNeedCount;      // boss    획득 숫자
    public UILabel _TextNormalMax;          // monster 획득 max
    public UILabel _TextMyNormalCount;      // monster 획득 현재
    public UILabel _TextBossMax;            // boss    획득 max
    public UILabel _TextMyBossCount;        // boss    획득 현재

    public UILabel _TextMapShardCount;
    public UISprite _ImageMapShardIcon;

    public UILabel _label_shard_title;
    public UILabel _label_shard_panel_title;
    public UILabel _label_shard_explan;
    public UILabel _label_shard_monster_count;
    public UILabel _label_shard_get_boss;
    public UILabel _label_shard_get_monster;
    public UILabel _normalMonsterToolTip;
    public UILabel _label_shard_consume_count_boss;
    public UILabel _label_shard_consume_count_monster;
    public UILabel _label_shard_boss_button;
    public UILabel _label_shard_monster_button;
    /// <summary>
    /// These four labels are not set in the inspector; Start finds them by child path.
    /// </summary>
    UILabel _label_monster_get_name;
    UILabel _label_monster_get_name_boss;
    UILabel _label_monster_get_count;
    UILabel _label_monster_get_count_boss;

    /// <summary>
    /// The area currently selected. Tabs set it, OnClickExit resets it from the stage index, and
    /// every draw and request reads it.
    /// </summary>
    public ShardState _shardState = ShardState.UNKNOWN;
    public GetShardType _getShardType = GetShardType.UNKNOWN;

    /// <summary>
    /// Holds the last parsed server replies; each Recv_ handler overwrites its field before
    /// switching on the result.
    /// </summary>
    public S2C_GetShardMonsterBoss getShardMonsterBoss; //조각 몬스터 획득
    public S2C_GetShardMonsterNormal getShardMonsterNormal;

    /// <summary>
    /// The row last loaded by SetPanelData. OnClickGetMonster and the kShardLack branches read
    /// their costs from this row, not from a fresh lookup.
    /// </summary>
    private ShardTableData shardData;


    // heroGrade
    public UITable _bossGradeTable;
    public UISprite[] _bossGradeStars;
    public HeroTableData bossData;

    /// <summary>
    /// These are assigned only when the boss row is found; otherwise the sprites keep the names of
    /// the previously drawn area.
    /// </summary>
    private string areaImageName;
    private string monsterImageName;
    private string bossImageName;
   
    #endregion
    
     #region initialize

    /// <summary>
    /// A second copy destroys its own GameObject and returns early, so Instance stays on the first
    /// one.
    /// </summary>
    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        
        Instance = this;
    }

    /// <summary>
    /// Registers the reply handlers by packet type, so replies to the Send_ requests are routed to
    /// the matching Recv_ method.
    /// </summary>
    void Start()
    {
        // Packet
        PacketManager.Instance.AddPacket(PacketType.Shard_Get_Normal, Recv_GetShardMonsterNormal);
        PacketManager.Instance.AddPacket(PacketType.Shard_Get_Boss, Recv_GetShardMonsterBoss);

        // The complete markers start hidden; SetPanelData turns them on only when a count reaches
        // its maximum.
        _ImageNormalComplete.gameObject.SetActive(false);
        _ImageBossComplete.gameObject.SetActive(false);
        if (_normalMonsterToolTip.gameObject.activeSelf == true)        _normalMonsterToolTip.gameObject.SetActive(false);

        #region Message

        // Title  (조각)
        if (_label_shard_title != null)     _label_shard_title.text = InGameMessageTable.GetPropertyFromLanguage("TextShardUI");
        if (_label_shard_panel_title != null)     _label_shard_panel_title.text = InGameMessageTable.GetPropertyFromLanguage("TextShardUI");
        if (_label_shard_explan != null)    _label_shard_explan.text = InGameMessageTable.GetPropertyFromLanguage("TextShardUIExplan");
        if (_label_shard_monster_count != null)     _label_shard_monster_count.text = InGameMessageTable.GetPropertyFromLanguage("TextShardUICount");
        if (_label_shard_get_monster != null)       _label_shard_get_monster.text = InGameMessageTable.GetPropertyFromLanguage("TextShardUIGradeMonster");
        if (_label_shard_boss_button != null)       _label_shard_boss_button.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Get_Material");
        if (_label_shard_monster_button != null)       _label_shard_monster_button.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Get_Material");

        // Keys are built as "TextShardArea0" plus i+1, so tab 0 reads TextShardArea01 and tab 7
        // reads TextShardArea08.
        for (int i = 0; i < _tabAreaName.Length; i++)
        {
            _tabAreaName[i].text = InGameMessageTable.GetPropertyFromLanguage("TextShardArea0"+(i+1));
        }

        // These lookups depend on the exact child paths under Panel/ContentView; if a child is
        // renamed, FindChild gives null and GetComponent throws here.
        _label_monster_get_name_boss =transform.FindChild("Panel/ContentView/BossMonster/TextUI05").GetComponent<UILabel>();
        _label_monster_get_name_boss.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Get_Boss_name");
        _label_monster_get_name = transform.FindChild("Panel/ContentView/NormalMonster/TextUI05").GetComponent<UILabel>();
        _label_monster_get_name.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Get_Monster_name");

        _label_monster_get_count_boss = transform.FindChild("Panel/ContentView/BossMonster/TextUI04").GetComponent<UILabel>();
        _label_monster_get_count_boss.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Get_Boss_count");
        _label_monster_get_count = transform.FindChild("Panel/ContentView/NormalMonster/TextUI04").GetComponent<UILabel>();
        _label_monster_get_count.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Get_Boss_count");

        #endregion
    }

    /// <summary>
    /// Redrawing every frame lets tab changes and updated user counts appear without any explicit
    /// refresh call.
    /// </summary>
    void Update()
    {
        SetPanelData((int)_shardState);
    }

    #endregion    

    #region Set Panel Data

    /// <summary>
    /// Loads the table row for areaNum, fills the cost and max labels, picks the icons and boss
    /// stars, then copies the user's counts for that area.
    /// </summary>
    public void SetPanelData(int areaNum)
    {
        shardData = Table<ShardTableData>.DataList[areaNum];       
        // The max labels get a leading slash so they read after the current count; for example,
        // current "3" and max "/10" together show 3/10.
        _TextNormalMax.text = "/" + shardData.MonsterGetCount.ToString();
        _TextBossMax.text = "/" + shardData.BossGetCount.ToString();
        _TextNormalNeedCount.text = shardData.MonsterShardCount.ToString();
        _TextBossNeedCount.text = shardData.BossShardCount.ToString();

        // 해당 일반 몬스터가 어떤 방식으로 드롭되는지에 대한 정보를 표시 -> 오버 툴팁으로 사용
        if (_normalMonsterToolTip != null)        _normalMonsterToolTip.text = Table<ShardTableData>.DataList[areaNum].ToolTip;

        // While the panel is open, every area-name label copies the text of the first UILabel
        // under the selected tab.
        if (_shardPanel.activeSelf == true)
        {
            for (int i = 0; i < _TextAreaName.Length; i++)
            {
                _TextAreaName[i].text = _TabArea[(int)_shardState].GetComponentInChildren<UILabel>().text;
            }
        }

        // If no hero matches BossID, the boss icon, stars and star table are left as they were.
        bossData = HeroTable.GetProperty(shardData.BossID);

        if (bossData != null)
        {
            areaImageName = shardData.ShardIcon; // 선택지역 이미지
            monsterImageName = shardData.MonsterIcon; // 일반몬스터 이미지

            bossImageName = bossData.IconID;
            for (int i = 0; i < _bossGradeStars.Length; i++)
            {
                // Star i is shown when i is below Grade; for example, Grade 3 shows stars 0, 1 and
                // 2 and hides the rest.
                _bossGradeStars[i].gameObject.SetActive(i < bossData.Grade);
            }

            _bossGradeTable.Reposition();
        }

        // 상단에 Area Image
        for (int i = 0; i < _ImageAreaShard.Length; i++)
        {
            _ImageAreaShard[i].spriteName = areaImageName;
        }

        _ImageNormalMonster.spriteName = monsterImageName;
        _ImageBossMonster.spriteName = bossImageName;

        // Scans the user's entries for the one whose areaIndex equals areaNum. Each entry before
        // the match resets the labels to 0, and the match overwrites them and stops. With no match
        // the labels end at 0, and with an empty array they keep their previous text.
        for (int i = 0; i < UserInfo.Instance.UserInfoData.areaBossShard.Length; i++)
        {
            if (UserInfo.Instance.UserInfoData.areaBossShard[i].areaIndex == areaNum)
            {
                // 조각 획득 숫자
                _TextMyNormalCount.text = UserInfo.Instance.UserInfoData.areaBossShard[i].getCountNormal.ToString();
                _TextMyBossCount.text = UserInfo.Instance.UserInfoData.areaBossShard[i].getCountBoss.ToString();

                // 조각 획득 현황
                if (UserInfo.Instance.UserInfoData.areaBossShard[i].getCountNormal == shardData.MonsterGetCount)
                {
                    _ImageNormalComplete.gameObject.SetActive(true);
                }
                else
                {
                    _ImageNormalComplete.gameObject.SetActive(false);
                }

                if (UserInfo.Instance.UserInfoData.areaBossShard[i].getCountBoss == shardData.BossGetCount)
                {
                    _ImageBossComplete.gameObject.SetActive(true);
                }
                else
                {
                    _ImageBossComplete.gameObject.SetActive(false);
                }

                // In NORMAL state the owned shard count goes to the map label, and in SHARDPANEL
                // state it goes to the panel label; any other state writes neither.
                if (QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.NORMAL)
                {
                    _TextMapShardCount.text = UserInfo.Instance.UserInfoData.areaBossShard[i].shardCount.ToString();
                }
                else if (QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.SHARDPANEL)
                {
                    _TextMyShardCount.text = UserInfo.Instance.UserInfoData.areaBossShard[i].shardCount.ToString();
                }
                break;
                
            }
            else // 처음 필드 진입 시 0으로 초기화
            {
                _TextMyNormalCount.text = "0";
                _TextMyBossCount.text = "0";
                _ImageNormalComplete.gameObject.SetActive(false);
                _ImageBossComplete.gameObject.SetActive(false);
                if (QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.NORMAL)
                {
                    _TextMapShardCount.text = "0";
                }
                else if (QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.SHARDPANEL)
                {
                    _TextMyShardCount.text = "0";
                }
            }
        }

        #region Message Setting

        // The boss grade line needs the boss row. The two consume-count lines read the row for
        // _shardState, not areaNum.
        if (_label_shard_get_boss != null && bossData != null)          _label_shard_get_boss.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("TextShardUIGradeBossStage"),bossData.Grade);
        if (_label_shard_consume_count_boss != null)          _label_shard_consume_count_boss.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("TextShardUIConsumeCount"), Table<ShardTableData>.DataList[(int)_shardState].BossShardCount);
        if (_label_shard_consume_count_monster != null)       _label_shard_consume_count_monster.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("TextShardUIConsumeCount"), Table<ShardTableData>.DataList[(int)_shardState].MonsterShardCount);
        #endregion
    // The map icon gets the area image only while the stage screen is in NORMAL state.
    if(QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.NORMAL)
        _ImageMapShardIcon.spriteName = areaImageName;
    }

    #endregion

    #region Shard Panel Button

    // BUTTON //

    public void OnClickShardPanel()
    {
        // Switching the shared state to SHARDPANEL makes SetPanelData write the panel's shard
        // label. Setting the UIToggle marks the current area's tab as selected.
        if (_shardPanel != null)
        {
            QuestStagePanel.Instance._state = QuestStagePanel.QuestStageState.SHARDPANEL;
            _shardPanel.gameObject.SetActive(true);
            _TabArea[(int)_shardState].GetComponent<UIToggle>().value = true;
        }
    }

    public void OnClickExit()
    {
        // Leaving restores NORMAL and sets _shardState back to the current stage's index, so the
        // map labels show the stage's own area again after other tabs were browsed.
        if (_shardPanel.gameObject.activeSelf == true && _buttonExit != null)
        {
            QuestStagePanel.Instance._state = QuestStagePanel.QuestStageState.NORMAL;
            _shardPanel.gameObject.SetActive(false);
            _shardState = (ShardState)QuestStagePanel.Instance.GetStageIdx();
        }
    }

    // GET SHARD MONSTER BUTTON

    public void OnClickGetMonster(GameObject obj)
    {
        // The confirmation box gets this GameObject and the Send_ method's name as a string, so
        // those methods are referred to only by name. The normal text is formatted with its cost
        // and the area label, and the boss text also gets the boss grade. Any other object name
        // does nothing.
        switch (obj.name)
        {
            case "GetNormalButton":
                MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShardGetMonsterNormal"), shardData.MonsterShardCount.ToString(),
                    _TabArea[(int)_shardState].GetComponentInChildren<UILabel>().text), gameObject, "Send_GetShardMonsterNormal", InGameMessageTable.GetPropertyFromLanguage("GetMonsterOK"));
            break;
            case "GetBossButton":
                MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShardGetMonsterBoss"), shardData.BossShardCount.ToString(),
                                                    _TabArea[(int)_shardState].GetComponentInChildren<UILabel>().text, bossData.Grade), gameObject, "Send_GetShardMonsterBoss", InGameMessageTable.GetPropertyFromLanguage("GetMonsterOK"));
            break;
        }
    }

    /// <summary>
    /// Used on a successful reply. It shows the obtained hero's model, turns off the light only in
    /// the kHeroUITownBattleToShop top-info state, then calls SendUserInfo(false). An unknown
    /// heroId does nothing.
    /// </summary>
    public void GetShardMonster(int heroId)
    {
        HeroTableData data = HeroTable.GetProperty(heroId);
        if (data != null)
        {
            if (UserInfo.Instance != null)
            {
                CommonUI.Instance.DisplayCharacterModel(data.DataCode, data.Title, data.Name, data.Grade);

                if (CommonUI.Instance != null && TopInfoUI.Instance != null && TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kHeroUITownBattleToShop)
                {
                    CommonUI.Instance.TurnOffLight();
                }

                UserInfo.Instance.SendUserInfo(false);
            }
        }
    }

    // TAB  //

    public void OnClickTab(GameObject obj)
    {
        // Maps tab object names Group0 to Group7 onto the areas in enum order; any other name
        // leaves _shardState unchanged.
        switch (obj.name)
        {
            case "Tab_ShardMenu_Group0":
                _shardState = ShardState.FAIRYFOREST;
            break;
            case "Tab_ShardMenu_Group1":
                 _shardState = ShardState.BURNINGLABYRINTH;
            break;
            case "Tab_ShardMenu_Group2":
                 _shardState = ShardState.OLDTEMPLE;
            break;
            case "Tab_ShardMenu_Group3":
                 _shardState = ShardState.DESOLACE;
            break;
            case "Tab_ShardMenu_Group4":
                 _shardState = ShardState.TEMPLE;
            break;
            case "Tab_ShardMenu_Group5":
                 _shardState = ShardState.ICEVALLEY;
            break;
            case "Tab_ShardMenu_Group6":
                 _shardState = ShardState.HOLE;
            break;
            case "Tab_ShardMenu_Group7":
                 _shardState = ShardState.DESERT;
            break;
        }       
    }
    #endregion

    #region NetWork

    #region GetShardMonsterNormal

    /// <summary>
    /// Marks the request as a shard purchase (useType 0) for the selected area. It shows ConnectUI,
    /// which Recv_GetShardMonsterNormal hides when the reply arrives.
    /// </summary>
    public void Send_GetShardMonsterNormal()
    {
        _getShardType = GetShardType.SHARD;
        ConnectUI.Instance.Show();
        CPacket packet = new CPacket();
        C2S_GetShardMonsterNormal getShardMonsterNormal = new C2S_GetShardMonsterNormal();
        getShardMonsterNormal.areaIndex = (int)_shardState;
        getShardMonsterNormal.useType = (int)_getShardType;
        packet.AddBsonPacket<C2S_GetShardMonsterNormal>(getShardMonsterNormal, PacketType.Shard_Get_Normal);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    /// <summary>
    /// Same request as Send_GetShardMonsterNormal, except that useType is JEWEL (1).
    /// </summary>
    public void Send_GetJewelryMonsterNormal()
    {
        _getShardType = GetShardType.JEWEL;
        ConnectUI.Instance.Show();
        CPacket packet = new CPacket();
        C2S_GetShardMonsterNormal getShardMonsterNormal = new C2S_GetShardMonsterNormal();
        getShardMonsterNormal.areaIndex = (int)_shardState;
        getShardMonsterNormal.useType = (int)_getShardType;
        packet.AddBsonPacket<C2S_GetShardMonsterNormal>(getShardMonsterNormal, PacketType.Shard_Get_Normal);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    /// <summary>
    /// Maps the server's GetShardResult code to an outcome: success shows the hero, and every other
    /// code shows a message box, with unrecognized codes showing "Unknown Error".
    /// </summary>
    public void Recv_GetShardMonsterNormal(CPacket packet)
    {
        if (packet != null)
        {
            ConnectUI.Instance.Hide();

            getShardMonsterNormal = packet.GetBsonPacket<S2C_GetShardMonsterNormal>();
            switch ((GetShardResult)getShardMonsterNormal.result)
            {
                case GetShardResult.kFail:
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ShardWarring03"));
                break;
                case GetShardResult.kSuccess:
                    GetShardMonster(getShardMonsterNormal.heroId);
                break;
                case GetShardResult.kShardLack:
                    int haveShard = 0;
                    for (int i = 0; i < UserInfo.Instance.UserInfoData.areaBossShard.Length; i++)
                    {
                        if (UserInfo.Instance.UserInfoData.areaBossShard[i].areaIndex == (int)_shardState)
                        {
                            haveShard = UserInfo.Instance.UserInfoData.areaBossShard[i].shardCount;
                            break;
                        }
                    }
                    // Shards still needed for a normal hero. For example, a cost of 30 with 12
                    // owned shows 18. The user entry is the one with this areaIndex, and an area
                    // without an entry counts as 0 owned.
                    int resultShard = shardData.MonsterShardCount - haveShard;

                    MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShardUIkShardLack"), resultShard));
                break;
                case GetShardResult.kGetShardFull:
                    // The full-collection warning for normal monsters uses ShardWarring01, filled
                    // with the selected tab's area name.
                    MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShardWarring01"), _TabArea[(int)_shardState].GetComponentInChildren<UILabel>().text));
                break;
                case GetShardResult.kJuwelLack:
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ShardWarring02"));
                break;
                case GetShardResult.kHeroInvenFull:
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("LabelShopHeroInvenOver"));
                break;
                case GetShardResult.kNoPlayAdv:
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ShardWarringNoPlay"));
                break;
                default:
                    MessageBoxUI.Instance.PushMessageBox("Unknown Error");
                break;
            }
        }
        else
        {
            Debug.LogError("No Packet Data - Recv_GetShardMonsterNormal");
        }
    }

    #endregion

    #region GetShardMonsterBoss

    /// <summary>
    /// Boss counterpart of Send_GetShardMonsterNormal; it uses the Shard_Get_Boss packet type with
    /// useType 0.
    /// </summary>
    public void Send_GetShardMonsterBoss()
    {
        _getShardType = GetShardType.SHARD;
        ConnectUI.Instance.Show();
        CPacket packet = new CPacket();
        C2S_GetShardMonsterBoss getShardMonsterBoss = new C2S_GetShardMonsterBoss();
        getShardMonsterBoss.areaIndex = (int)_shardState;
        getShardMonsterBoss.useType = (int)_getShardType;
        packet.AddBsonPacket<C2S_GetShardMonsterBoss>(getShardMonsterBoss, PacketType.Shard_Get_Boss);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    /// <summary>
    /// Same boss request, except that useType is JEWEL (1).
    /// </summary>
    public void Send_GetJewelryMonsterBoss()
    {
        _getShardType = GetShardType.JEWEL;
        ConnectUI.Instance.Show();
        CPacket packet = new CPacket();
        C2S_GetShardMonsterBoss getShardMonsterBoss = new C2S_GetShardMonsterBoss();
        getShardMonsterBoss.areaIndex = (int)_shardState;
        getShardMonsterBoss.useType = (int)_getShardType;
        packet.AddBsonPacket<C2S_GetShardMonsterBoss>(getShardMonsterBoss, PacketType.Shard_Get_Boss);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    /// <summary>
    /// Handles the boss reply the same way as the normal one, but the shard shortfall uses
    /// BossShardCount and the full warning uses ShardWarring04.
    /// </summary>
    public void Recv_GetShardMonsterBoss(CPacket packet)
    {
        if (packet != null)
        {
            ConnectUI.Instance.Hide();

            getShardMonsterBoss = packet.GetBsonPacket<S2C_GetShardMonsterBoss>();
            switch ((GetShardResult)getShardMonsterBoss.result)
            {
                case GetShardResult.kFail:
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ShardWarring03"));
                break;
                case GetShardResult.kSuccess:
                    GetShardMonster(getShardMonsterBoss.heroId);
                break;
                case GetShardResult.kShardLack:
                    int haveShard = 0;
                    for (int i = 0; i < UserInfo.Instance.UserInfoData.areaBossShard.Length; i++)
                    {
                        if (UserInfo.Instance.UserInfoData.areaBossShard[i].areaIndex == (int)_shardState)
                        {
                            haveShard = UserInfo.Instance.UserInfoData.areaBossShard[i].shardCount;
                            break;
                        }
                    }
                    // Shards still needed for the boss; for example, a cost of 50 with 20 owned
                    // shows 30.
                    int resultShard = shardData.BossShardCount - haveShard;

                    MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShardUIkShardLack"), resultShard));
                break;
                case GetShardResult.kGetShardFull:
                    MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShardWarring04"), _TabArea[(int)_shardState].GetComponentInChildren<UILabel>().text));
                break;
                case GetShardResult.kJuwelLack:
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ShardWarring02"));
                break;
                case GetShardResult.kHeroInvenFull:
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("LabelShopHeroInvenOver"));
                break;
                case GetShardResult.kNoPlayAdv:
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ShardWarringNoPlay"));
                break;
                default:
                    MessageBoxUI.Instance.PushMessageBox("Unknown Error");
                break;
            }
        }
        else
        {
            Debug.LogError("No Packet Data - getShardMonsterBoss");
        }
    }
    #endregion

    #endregion




    #region Image Click

    /// <summary>
    /// Opens the boss hero's info window only in the town_main or HeroBG scenes; in other scenes
    /// the press does nothing.
    /// </summary>
    public void OnPressBossMonsterImage()
    {
        HeroTableData data = HeroTable.GetProperty(Table<ShardTableData>.DataList[(int)_shardState].BossID);
        if (Application.loadedLevelName == "town_main" || Application.loadedLevelName == "HeroBG")
        {
            if (data != null)
            {
                CommonInfoUI.Instance.Show(CommonInfoUI.StageTypeEnum.kCharInfo, CommonInfoUI.CharTypeEnum.kHero, data, null, false);
            }
            else
            {
                Debug.Log("Not found data");
            }
        }
        
    }

    /// <summary>
    /// Shows the tooltip while the normal monster image is pressed; SetPanelData fills its text
    /// from the area row.
    /// </summary>
    public void OnPressNormalMonsterImage()
    {
        if (_normalMonsterToolTip != null && _normalMonsterToolTip.gameObject.activeSelf == false)
        {
            _normalMonsterToolTip.gameObject.SetActive(true);
        }   

    }

    /// <summary>
    /// Hides the tooltip again when the press is released.
    /// </summary>
    public void OnReleaseNormalMonsterImage()
    {

        if (_normalMonsterToolTip != null && _normalMonsterToolTip.gameObject.activeSelf == true)
        {
            _normalMonsterToolTip.gameObject.SetActive(false);
        }
    }
    #endregion

}
