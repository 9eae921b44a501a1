using System;
using System.Reflection;
using UnityEngine;

namespace GameStart
{
    /// <summary>
    /// Places the objects that the game's scenes would hold, with their real components. No scene
    /// file exists here: what a scene's inspector would set is left to Engine.Place's blank placeholders.
    /// </summary>
    public static class Scenes
    {
        public const string Login = "Login";
        public const string MapTest = "MapTest";

        /// <summary>Level indexes as Application.LoadLevel(int) names them.</summary>
        public static void Register()
        {
            Engine.SceneNames.Clear();
            Engine.SceneNames.Add(Login);
            Engine.SceneNames.Add(MapTest);
            Engine.SceneLoader = Place;
        }

        public static void Place(string scene)
        {
            Console.WriteLine("scene " + scene);
            switch (scene)
            {
                case Login: PlaceLogin(); break;
                case MapTest: PlaceMapTest(); break;
                default: throw new ArgumentException("no scene named " + scene);
            }
        }

        static void PlaceLogin()
        {
            // The three layer roots that UIManager keeps across scenes, set as its fields.
            UIRoot ngui = Engine.Place("NGUI Layer", null, true, typeof(UIRoot)).GetComponent<UIRoot>();
            UIRoot popup = Engine.Place("Popup Layer", null, true, typeof(UIRoot)).GetComponent<UIRoot>();
            UIRoot messageBox = Engine.Place("MessageBox Layer", null, true, typeof(UIRoot)).GetComponent<UIRoot>();
            UIManager manager = Engine.Place("UIManager", null, false, typeof(UIManager)).GetComponent<UIManager>();
            manager._nguiLayerUIRoot = Wire(manager._nguiLayerUIRoot, ngui);
            manager._popupLayerUIRoot = Wire(manager._popupLayerUIRoot, popup);
            manager._messageBoxLayerUIRoot = Wire(manager._messageBoxLayerUIRoot, messageBox);
            manager.gameObject.SetActive(true);

            // Managers that live as long as the game ride on Main's object, which persists across scene loads.
            Engine.Place("Main", null, true, typeof(Main), typeof(UserInfo), typeof(HeroInven), typeof(ItemInven), typeof(ActivityInfo), typeof(QuestManager));
            Engine.Place("PacketManager", null, true, typeof(PacketManager));
            Engine.Place("PlatformHelper", null, true, typeof(PlatformHelper));

            // Screens are placed active so that their Awake sets their Instance; most then hide themselves.
            Engine.Place("LoginLoadingUI", ngui.transform, true, typeof(LoginLoadingUI));
            Engine.Place("ServerManagerUI", ngui.transform, true, typeof(ServerManagerUI));
            GameObject treaty = Engine.Place("TreatyUI", popup.transform, true, typeof(TreatyUI));
            JapanLoginUI japan = Engine.Place("JapanLoginUI", ngui.transform, false, typeof(JapanLoginUI)).GetComponent<JapanLoginUI>();
            japan._treatyObj = Wire(japan._treatyObj, treaty);
            japan.gameObject.SetActive(true);
            MakeNicknameUI nickname = Engine.Place("MakeNicknameUI", popup.transform, true, typeof(MakeNicknameUI)).GetComponent<MakeNicknameUI>();
            // The input's label, which shows what is typed.
            Engine.Place("Label", nickname._nicknameInput.transform, true, typeof(UILabel));
            Engine.Place("TutorialUI", popup.transform, true, typeof(TutorialUI));
            // The announcement entry prefab: a template under a hidden root, copied by AddAnnouncement.
            GameObject prefabs = Engine.Place("Prefabs", null, false);
            GameObject entry = Engine.Place("AnnouncementContentUI", prefabs.transform, true, typeof(AnnouncementContentUI));
            AnnouncementUI announcement = Engine.Place("AnnouncementUI", popup.transform, false, typeof(AnnouncementUI)).GetComponent<AnnouncementUI>();
            announcement.AnnouncementPrefab = Wire(announcement.AnnouncementPrefab, entry);
            announcement.gameObject.SetActive(true);
            PlaceLobbyPopups(manager, ngui, popup, prefabs);
            PlaceHeroUI(ngui.transform, popup.transform, prefabs.transform);
            PlaceActivityUI(popup.transform, prefabs.transform);
            PlaceGuildUI(ngui.transform, popup.transform, prefabs.transform);
            PlaceAdventure(manager, ngui.transform, popup.transform, prefabs.transform);
            MessageBoxUI box = Engine.Place("MessageBoxUI", messageBox.transform, true, typeof(MessageBoxUI)).GetComponent<MessageBoxUI>();
            box._noLabel.transform.SetParent(box._noButton.transform, false);
            Engine.Place("ExitMessageBoxUI", messageBox.transform, true, typeof(ExitMessageBoxUI));
            Engine.Place("MessageBox", messageBox.transform, true, typeof(MessageBox));
            Engine.Place("ConnectUI", messageBox.transform, true, typeof(ConnectUI));

            // Its Start begins the login.
            Engine.Place("LoginMain", null, true, typeof(LoginMain));
        }

        /// <summary>
        /// The top bar, the shop and the notices on the NGUI layer; the VIP screen, the event popup and
        /// the collect event on the popup layer; the rank row template; the shared links.
        /// </summary>
        static void PlaceLobbyPopups(UIManager manager, UIRoot ngui, UIRoot popup, GameObject prefabs)
        {
            Engine.Place("LinkObjects", null, true, typeof(LinkObjects));

            Engine.Place("TopInfoUI", ngui.transform, true, typeof(TopInfoUI));
            GameObject shop = Engine.Place("ShopUI", ngui.transform, true, typeof(UIPanel), typeof(ShopUI));
            manager._shopUI = Wire(manager._shopUI, shop.GetComponent<UIPanel>());
            // The notice roll: a label that a position tween carries across the screen.
            InGameNoticeUI notice = Engine.Place("InGameNoticeUI", ngui.transform, false, typeof(InGameNoticeUI)).GetComponent<InGameNoticeUI>();
            GameObject roll = Engine.Place("RollLabel", notice._rollSubtitles.transform, true, typeof(UILabel), typeof(TweenPosition));
            TweenPosition move = roll.GetComponent<TweenPosition>();
            move.from = new Vector3(700f, 0f, 0f);
            move.to = new Vector3(-700f, 0f, 0f);
            move.duration = 6f;
            move.enabled = false;
            notice._rollLabels = Wire(notice._rollLabels, roll.GetComponent<UILabel>());
            notice.gameObject.SetActive(true);

            Engine.Place("VipUI", popup.transform, true, typeof(VipUI));
            // Five button cases: first buy, month package, event package (two orders), type 4; each
            // buy button is named as OnClickProduct's cases and carries its label.
            BigSizeEventPopupUI eventPopup = Engine.Place("BigSizeEventPopupUI", popup.transform, false, typeof(BigSizeEventPopupUI)).GetComponent<BigSizeEventPopupUI>();
            string[][] cases =
            {
                new[] { "Btn_First_0", "Btn_First_1", "Btn_First_2" },
                new[] { "Btn_Package" },
                new[] { "Btn_OneChance0_0", "Btn_OneChance0_1", "Btn_OneChance0_2" },
                new[] { "Btn_OneChance1_0", "Btn_OneChance1_1", "Btn_OneChance1_2" },
                new string[0],
            };
            System.Collections.Generic.List<GameObject> buttons = new System.Collections.Generic.List<GameObject>();
            System.Collections.Generic.List<UILabel> labels = new System.Collections.Generic.List<UILabel>();
            GameObject[] caseObjects = new GameObject[cases.Length];
            for (int i = 0; i < cases.Length; i++)
            {
                caseObjects[i] = Engine.Place("Case_" + i, eventPopup.transform, true);
                foreach (string name in cases[i])
                {
                    GameObject button = Engine.Place(name, caseObjects[i].transform, true, typeof(UIButton));
                    buttons.Add(button);
                    labels.Add(Engine.Place("Label", button.transform, true, typeof(UILabel)).GetComponent<UILabel>());
                }
            }
            eventPopup._btn_Case = WireAll(eventPopup._btn_Case, caseObjects);
            eventPopup._btn_Event = WireAll(eventPopup._btn_Event, buttons.ToArray());
            eventPopup._label_btn = WireAll(eventPopup._label_btn, labels.ToArray());
            eventPopup._event_Popup = Wire(eventPopup._event_Popup, eventPopup.gameObject);
            eventPopup.gameObject.SetActive(true);

            // The rank row template has two rewards.
            EventCollectRankRewardSlotUI rankRow = Engine.Place("EventCollectRankRewardSlotUI", prefabs.transform, false, typeof(EventCollectRankRewardSlotUI)).GetComponent<EventCollectRankRewardSlotUI>();
            rankRow._sprite_Item = Keep(rankRow._sprite_Item, 2);
            rankRow._label_Item = Keep(rankRow._label_Item, 2);
            rankRow.gameObject.SetActive(true);
            EventCollectUI collect = Engine.Place("EventCollectUI", popup.transform, false, typeof(EventCollectUI)).GetComponent<EventCollectUI>();
            collect._rankRewardSlotPrefab = Wire(collect._rankRewardSlotPrefab, rankRow.gameObject);
            GameObject grid = Engine.Place("Grid", collect._rankRewardPanel.transform, true, typeof(UIGrid));
            collect._grid_RankReward = Wire(collect._grid_RankReward, grid.GetComponent<UIGrid>());
            collect.gameObject.SetActive(true);
        }

        /// <summary>
        /// The hero screen: its manager with a state object per state (each active, its panel hidden).
        /// The screen itself is hidden until the lobby shows it.
        /// </summary>
        static void PlaceHeroUI(Transform ngui, Transform popup, Transform prefabs)
        {
            HeroUIManager manager = Engine.Place("HeroUIManager", ngui, true, typeof(HeroUIManager)).GetComponent<HeroUIManager>();
            manager.gameObject.SetActive(false);
        }

        /// <summary>
        /// The activity window (a tab per type, copied from the tab template, and a panel per type),
        /// the first-recharge window with its panel, the key popup; the reward row with its icon and
        /// the tab are templates under Prefabs. Each is placed active so that Awake sets its Instance.
        /// </summary>
        static void PlaceActivityUI(Transform popup, Transform prefabs)
        {
            ActivityUIItem icon = Engine.Place("ActivityUIItem", prefabs, true, typeof(ActivityUIItem), typeof(UIDragScrollView)).GetComponent<ActivityUIItem>();
            ActivityUIRewardSlot row = Engine.Place("ActivityUIRewardSlot", prefabs, true, typeof(ActivityUIRewardSlot)).GetComponent<ActivityUIRewardSlot>();
            row.ItemPrefab = Wire(row.ItemPrefab, icon.gameObject);
            row.GetText = Wire(row.GetText, Engine.Place("GetText", row.GetButton.transform, true, typeof(UILabel)).GetComponent<UILabel>());
            GameObject arrows = Engine.Place("Arrows", row.transform, true, typeof(UISprite));
            arrows.GetComponent<UISprite>().spriteName = "activity_arrows";
            row.Arrows = Wire(row.Arrows, arrows);
            ActivityUITab tab = Engine.Place("ActivityUITab", prefabs, true, typeof(ActivityUITab)).GetComponent<ActivityUITab>();
            tab.NewSign.spriteName = "activity_new";

            // The panels are placed before their windows, so that their Start (labels) runs before
            // the windows' Start hides them, as when the scene loads.
            ActivityUIFirstRecharge firstPanel = PlaceActivityPanel("activityUIFirstRecharge", typeof(ActivityUIFirstRecharge), popup, row.gameObject) as ActivityUIFirstRecharge;
            Type[] panelTypes =
            {
                typeof(ActivityUIFirstRecharge), typeof(ActivityUIConsumeRecharge), typeof(ActivityUICumulativeRecharge),
                typeof(ActivityUIEveryDayRecharge), typeof(ActivityUIFreshMan), typeof(ActivityUIVipBag),
                typeof(ActivityUIVipSignReward), typeof(ActivityUIWeeklyCard), typeof(ActivityUIYearlyCard),
                typeof(ActivityUIBase), typeof(ActivityUIVipReward),
            };
            ActivityUIBase[] panels = new ActivityUIBase[panelTypes.Length];
            for (int i = 0; i < panelTypes.Length; i++)
                panels[i] = PlaceActivityPanel(((ActivityUIConst.ActivityType)i).ToString(), panelTypes[i], popup, row.gameObject);

            FirstRechargeUI firstRecharge = Engine.Place("FirstRechargeUI", popup, true, typeof(FirstRechargeUI)).GetComponent<FirstRechargeUI>();
            firstPanel.transform.SetParent(firstRecharge.transform, false);
            firstRecharge.activityUIFirstRecharge = Wire(firstRecharge.activityUIFirstRecharge, firstPanel);

            ActivityUIManager manager = Engine.Place("ActivityUIManager", popup, true, typeof(ActivityUIManager)).GetComponent<ActivityUIManager>();
            manager.TabPrefab = Wire(manager.TabPrefab, tab.gameObject);
            foreach (ActivityUIBase blank in manager.ActivityPanels) UnityEngine.Object.DestroyImmediate(blank.gameObject);
            foreach (ActivityUIBase panel in panels) panel.transform.SetParent(manager.transform, false);
            manager.ActivityPanels = panels;
            Engine.Place("ActivityUIGetKey", popup, true, typeof(ActivityUIGetKey));
        }

        /// <summary>A panel: its rows are copies of the row template, laid out in name order; its shop button carries its label.</summary>
        static ActivityUIBase PlaceActivityPanel(string name, Type type, Transform parent, GameObject row)
        {
            ActivityUIBase panel = (ActivityUIBase)Engine.Place(name, parent, true, type).GetComponent(type);
            panel.RewardPrefab = Wire(panel.RewardPrefab, row);
            panel.RewardParents.sorting = UITable.Sorting.Alphabetic;
            FieldInfo shop = type.GetField("BtnGoShop");
            if (shop != null) Engine.Place("Label", ((UIButton)shop.GetValue(panel)).transform, true, typeof(UILabel));
            return panel;
        }

        /// <summary>
        /// The guild screens: SociatyInfo first (GuildUIRank's Awake reads it), the guild quest and
        /// war keepers, then the screens, each list's rows under its UIWrapContent and its row
        /// templates under the hidden Prefabs root.
        /// </summary>
        static void PlaceGuildUI(Transform ngui, Transform popup, Transform prefabs)
        {
            Engine.Place("SociatyInfo", ngui, true, typeof(SociatyInfo));
            Engine.Place("GuildQuestBattleInfo", ngui, true, typeof(GuildQuestBattleInfo));
            Engine.Place("GuildQuestBattleManager", ngui, true, typeof(GuildQuestBattleManager));

            GuildUIItem guildRow = Engine.Place("GuildUIItem", prefabs, true, typeof(GuildUIItem)).GetComponent<GuildUIItem>();
            GuildUIWithoutJoin without = Engine.Place("GuildUIWithoutJoin", ngui, false, typeof(GuildUIWithoutJoin)).GetComponent<GuildUIWithoutJoin>();
            without.StaticLabels = Rows(without.StaticLabels, without.transform, "StaticLabel", 8);
            without.ApplyItem = Wire(without.ApplyItem, guildRow);
            without.ApplyJoinWindow.PrefabItem = Wire(without.ApplyJoinWindow.PrefabItem, guildRow);
            without.InviteScrollView = Wire(without.InviteScrollView, ScrollView(without.transform, "InviteScrollView"));
            without.WrapContent = Wire(without.WrapContent, Engine.Place("WrapContent", without.InviteScrollView.transform, true, typeof(UIWrapContent)).GetComponent<UIWrapContent>());
            without.InviteItemArray = Rows(without.InviteItemArray, without.WrapContent.transform, "InviteItem", 6);
            without.SenderGuild.gameObject.SetActive(false);
            without.gameObject.SetActive(true);
            Engine.Place("GuildUIWithJoin", ngui, true, typeof(GuildUIWithJoin));

            GuildUIRank rank = Engine.Place("GuildUIRank", ngui, false, typeof(GuildUIRank)).GetComponent<GuildUIRank>();
            rank.MemberScrollView = Wire(rank.MemberScrollView, ScrollView(rank.transform, "MemberScrollView"));
            rank.WrapContent = Wire(rank.WrapContent, Engine.Place("WrapContent", rank.MemberScrollView.transform, true, typeof(UIWrapContent)).GetComponent<UIWrapContent>());
            rank.MemberArray = Rows(rank.MemberArray, rank.WrapContent.transform, "MemberItem", 5);
            rank.BtnGetReward.gameObject.AddComponent<BoxCollider>();
            rank.gameObject.SetActive(true);

            GuildQuestRoomSlotUI roomRow = Engine.Place("GuildQuestRoomSlotUI", prefabs, true, typeof(GuildQuestRoomSlotUI)).GetComponent<GuildQuestRoomSlotUI>();
            roomRow.BtnJoin.gameObject.AddComponent<BoxCollider>();
            GuildQuestInviteSlotUI inviteRow = Engine.Place("GuildQuestInviteSlotUI", prefabs, true, typeof(GuildQuestInviteSlotUI)).GetComponent<GuildQuestInviteSlotUI>();
            HeroUIStateGuildQuest quest = Engine.Place("HeroUIStateGuildQuest", ngui, false, typeof(HeroUIStateGuildQuest)).GetComponent<HeroUIStateGuildQuest>();
            GuildBossFeedUI feed = quest.FeedBossUI;
            feed.BossFoodID = new int[] { 5001, 5002, 5003, 5004, 5005, 5006 };
            feed.StaticLabels = Rows(feed.StaticLabels, feed.transform, "StaticLabel", 19);
            feed.StaticTipLabels = Rows(feed.StaticTipLabels, feed.transform, "StaticTipLabel", 3);
            feed.FoodPortions = Rows(feed.FoodPortions, feed.transform, "FoodPortion", 6);
            feed.gameObject.SetActive(false);
            quest.QuestRoomUI.PrefabRoomSlot = Wire(quest.QuestRoomUI.PrefabRoomSlot, roomRow);
            GuildQuestInviteUI invite = Engine.Place("GuildQuestInviteUI", quest.QuestRoomUI.transform, true, typeof(GuildQuestInviteUI)).GetComponent<GuildQuestInviteUI>();
            quest.QuestRoomUI.QuestInviteUI = Wire(quest.QuestRoomUI.QuestInviteUI, invite);
            invite.PrefabSlot = Wire(invite.PrefabSlot, inviteRow);
            GuildQuestRankUI questRank = quest.QuestRankUI;
            questRank.MemberScrollView = Wire(questRank.MemberScrollView, ScrollView(questRank.transform, "MemberScrollView"));
            questRank.WrapContent = Wire(questRank.WrapContent, Engine.Place("WrapContent", questRank.MemberScrollView.transform, true, typeof(UIWrapContent)).GetComponent<UIWrapContent>());
            questRank.MemberArray = Rows(questRank.MemberArray, questRank.WrapContent.transform, "MemberItem", 6);
            quest.gameObject.SetActive(true);
            Engine.Place("GuildQuestSelectUI", ngui, true, typeof(GuildQuestSelectUI)).SetActive(false);
            Engine.Place("GuildAtlarUIManager", ngui, true, typeof(GuildAtlarUIManager));
            Engine.Place("GuildQuestBattleResponUI", popup, true, typeof(GuildQuestBattleResponUI));

            AltarInfo altarRow = Engine.Place("AltarInfo", prefabs, true, typeof(AltarInfo)).GetComponent<AltarInfo>();
            GuildPVPInfo pvp = Engine.Place("GuildPVPInfo", ngui, false, typeof(GuildPVPInfo)).GetComponent<GuildPVPInfo>();
            pvp.PrefabAltar = Wire(pvp.PrefabAltar, altarRow);
            pvp.gameObject.SetActive(true);
            Engine.Place("AltarUI", popup, true, typeof(AltarUI));
        }

        /// <summary>A scroll view with its clipping panel.</summary>
        static UIScrollView ScrollView(Transform parent, string name)
        {
            return Engine.Place(name, parent, true, typeof(UIPanel), typeof(UIScrollView)).GetComponent<UIScrollView>();
        }

        /// <summary>n objects carrying T under parent, in place of an array field's blank placeholders.</summary>
        static T[] Rows<T>(T[] placeholders, Transform parent, string name, int n) where T : Component
        {
            foreach (T p in placeholders)
                if (p != null) UnityEngine.Object.DestroyImmediate(p.gameObject);
            T[] rows = new T[n];
            for (int i = 0; i < n; i++)
                rows[i] = Engine.Place(name + i, parent, true, typeof(T)).GetComponent<T>();
            return rows;
        }

        /// <summary>
        /// The adventure: its managers (on Main's object, so they persist); the quest lobby with its stage
        /// map, a quest button and the shard box (eight area tabs in one toggle group, the trade panel
        /// "Panel" hidden); the hero screen's adventure state with the sweep panel (AdvWipeOut) and the
        /// guild trial state; the result screen on the popup layer ("Panel_Success", "Panel_Fail", an
        /// active "UI Camera1", reward and shard templates); the shared hero screens; the adventure
        /// screen's prefab, which the lobby copies.
        /// </summary>
        static void PlaceAdventure(UIManager manager, Transform ngui, Transform popup, Transform prefabs)
        {
            foreach (Type t in new[] { typeof(QuestManager), typeof(PlayerManager), typeof(CharacterManager), typeof(ChallengeBattleManager),
                typeof(TrialBattleManager) })
                Main.Instance.gameObject.AddComponent(t);

            QuestLobbyUI lobby = Engine.Place("QuestLobbyUI", ngui, false, typeof(UIPanel), typeof(QuestLobbyUI)).GetComponent<QuestLobbyUI>();
            manager._questLobbyUI = Wire(manager._questLobbyUI, lobby.GetComponent<UIPanel>());
            QuestStagePanel stage = Engine.Place("QuestStagePanel", lobby.transform, false, typeof(QuestStagePanel)).GetComponent<QuestStagePanel>();
            lobby._questStagePanel = Wire(lobby._questStagePanel, stage);
            Engine.Place("QuestStageButton", stage.transform, true, typeof(UISprite), typeof(BoxCollider), typeof(QuestStageButton));
            stage._shardUI = Wire(stage._shardUI, PlaceShardUI(lobby.transform));
            stage.gameObject.SetActive(true);
            lobby.gameObject.SetActive(true);

            HeroUIStateAdv adv = Engine.Place("HeroUIStateAdv", HeroUIManager.Instance.transform, false, typeof(HeroUIStateAdv)).GetComponent<HeroUIStateAdv>();
            adv._questPanel.SetActive(false);
            adv._questName.transform.SetParent(adv._questPanel.transform, false);
            AdvWipeOut wipeOut = Engine.Place("AdvWipeOut", adv._questPanel.transform, false, typeof(AdvWipeOut)).GetComponent<AdvWipeOut>();
            wipeOut.wipeOut = Wire(wipeOut.wipeOut, Button("wipeOut", wipeOut.transform));
            wipeOut.wipeOutTen = Wire(wipeOut.wipeOutTen, Button("wipeOutTen", wipeOut.transform));
            wipeOut.resetBtn = Wire(wipeOut.resetBtn, Button("resetBtn", wipeOut.transform));
            wipeOut.advStartBtn = Wire(wipeOut.advStartBtn, Button("advStartBtn", wipeOut.transform));
            wipeOut.wipeOutLabel.transform.SetParent(wipeOut.wipeOut.transform, false);
            wipeOut.wipeOutTenLabel.transform.SetParent(wipeOut.wipeOutTen.transform, false);
            wipeOut.gameObject.SetActive(true);
            adv.gameObject.SetActive(true);
            HeroUIManager.Instance._states[(int)HeroUIConst.StateType.kStateAdv] = adv;
            Engine.Place("HeroUIStateGuildTrial", HeroUIManager.Instance.transform, true, typeof(HeroUIStateGuildTrial));

            GameObject commonUI = Engine.Place("CommonUI", ngui, true, typeof(UIPanel), typeof(CommonUI));
            manager._commonUI = Wire(manager._commonUI, commonUI.GetComponent<UIPanel>());
            Engine.Place("CommonInfoUI", popup, true, typeof(CommonInfoUI));
            Engine.Place("FightRatioUI", popup, true, typeof(FightRatioUI));
            Engine.Place("AdvScenarioUI", popup, true, typeof(AdvScenarioUI));

            Engine.Place("AdvQuestUI", prefabs, true, typeof(AdvQuestUI));
        }

        /// <summary>The shard box of the stage map, and its trade panel "Panel" (hidden) with the area tabs.</summary>
        static ShardUI PlaceShardUI(Transform parent)
        {
            ShardUI shard = Engine.Place("ShardUI", parent, false, typeof(ShardUI)).GetComponent<ShardUI>();
            shard._shardPanel.name = "Panel";
            Transform panel = shard._shardPanel.transform;
            Transform content = Engine.Place("ContentView", panel, true).transform;
            Transform normal = Engine.Place("NormalMonster", content, true).transform;
            Transform boss = Engine.Place("BossMonster", content, true).transform;
            foreach (Transform monster in new[] { normal, boss })
            {
                Engine.Place("TextUI04", monster, true, typeof(UILabel));
                Engine.Place("TextUI05", monster, true, typeof(UILabel));
            }
            Engine.Place("GetNormalButton", normal, true, typeof(UISprite), typeof(BoxCollider));
            Engine.Place("GetBossButton", boss, true, typeof(UISprite), typeof(BoxCollider));
            GameObject[] tabs = new GameObject[8];
            UILabel[] names = new UILabel[8];
            for (int i = 0; i < tabs.Length; i++)
            {
                tabs[i] = Engine.Place("Tab_ShardMenu_Group" + i, panel, true, typeof(UISprite), typeof(BoxCollider), typeof(UIToggle));
                tabs[i].GetComponent<UIToggle>().group = 1;
                names[i] = Engine.Place("Label", tabs[i].transform, true, typeof(UILabel)).GetComponent<UILabel>();
            }
            shard._TabArea = WireAll(shard._TabArea, tabs);
            shard._tabAreaName = WireAll(shard._tabAreaName, names);
            UISprite[] stars = new UISprite[5];
            for (int i = 0; i < stars.Length; i++)
                stars[i] = Engine.Place("Star" + i, shard._bossGradeTable.transform, true, typeof(UISprite)).GetComponent<UISprite>();
            shard._bossGradeStars = WireAll(shard._bossGradeStars, stars);
            Into(normal, shard._ImageNormalMonster, shard._TextNormalNeedCount, shard._TextNormalMax, shard._TextMyNormalCount,
                shard._ImageNormalComplete, shard._normalMonsterToolTip, shard._label_shard_consume_count_monster, shard._label_shard_monster_button);
            Into(boss, shard._ImageBossMonster, shard._TextBossNeedCount, shard._TextBossMax, shard._TextMyBossCount, shard._ImageBossComplete,
                shard._bossGradeTable, shard._label_shard_get_boss, shard._label_shard_consume_count_boss, shard._label_shard_boss_button);
            Into(panel, shard._buttonExit, shard._TextMyShardCount, shard._label_shard_panel_title, shard._label_shard_explan,
                shard._label_shard_monster_count, shard._label_shard_get_monster);
            Into(panel, shard._ImageAreaShard);
            Into(panel, shard._TextAreaName);
            shard._shardPanel.SetActive(false);
            shard.gameObject.SetActive(true);
            return shard;
        }

        /// <summary>A button as AdvWipeOut's need: a sprite and a collider.</summary>
        static GameObject Button(string name, Transform parent)
        {
            return Engine.Place(name, parent, true, typeof(UISprite), typeof(BoxCollider));
        }

        /// <summary>Moves placed objects under another parent, as the screen's layout has them.</summary>
        static void Into(Transform parent, params UnityEngine.Object[] objects)
        {
            foreach (UnityEngine.Object o in objects)
                (o is GameObject go ? go.transform : ((Component)o).transform).SetParent(parent, false);
        }

        /// <summary>
        /// The test map: the main camera (with its motion blur), a 100 x 100 ground whose top is at
        /// y = 0, and the player, which MapTestSceneMain moves with its NavMeshAgent.
        /// </summary>
        static void PlaceMapTest()
        {
            GameObject camera = Engine.Place("Main Camera", null, false, typeof(Camera), typeof(MotionBlur));
            camera.tag = "MainCamera";
            camera.SetActive(true);
            GameObject ground = Engine.Place("Ground", null, true, typeof(BoxCollider));
            ground.GetComponent<BoxCollider>().size = new Vector3(100, 1, 100);
            ground.transform.position = new Vector3(0, -0.5f, 0);
            Engine.Place("Player", null, true, typeof(NavMeshAgent), typeof(MapTestSceneMain));
        }

        /// <summary>Points an array field at placed scene objects instead of the blank placeholders it got.</summary>
        static T[] WireAll<T>(T[] placeholders, T[] real) where T : UnityEngine.Object
        {
            foreach (T p in placeholders) Drop(p);
            return real;
        }

        /// <summary>Keeps the first n of an array field's blank placeholders.</summary>
        static T[] Keep<T>(T[] placeholders, int n) where T : UnityEngine.Object
        {
            for (int i = n; i < placeholders.Length; i++) Drop(placeholders[i]);
            return placeholders[..n];
        }

        /// <summary>Points a field at a placed scene object instead of the blank placeholder it got.</summary>
        static T Wire<T>(T placeholder, T real) where T : UnityEngine.Object
        {
            Drop(placeholder);
            return real;
        }

        static void Drop(UnityEngine.Object placeholder)
        {
            UnityEngine.Object.DestroyImmediate(placeholder is Component c ? c.gameObject : placeholder);
        }
    }
}
