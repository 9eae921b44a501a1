/*
 * Builds each scene's objects in code whenever a scene loads. Register gives Engine the scene
 * names in level-index order and makes Place its loader, and Place sends each name to one builder.
 * The login builder places the three UI layer roots and then calls the other builders in a fixed
 * order, because later builders read Instance fields that earlier ones set: UIManager,
 * HeroUIManager, LinkObjects and PvpArenaUI. A screen is usually placed inactive, has its fields
 * pointed at real objects through Wire, WireAll, Keep, Rows and Into, and is then activated so
 * that its Awake sees the wiring. Templates sit under the hidden Prefabs root.
 */
using System;
using System.Linq;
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
        /// <summary>
        /// Place compares these strings case-sensitively in its switch, so a load must use them
        /// exactly; TownMain's value is the lowercase "town_main", not the constant's name.
        /// </summary>
        public const string Login = "Login";
        public const string MapTest = "MapTest";
        public const string Empty = "Empty";
        public const string LobbyBridge = "LobbyBridge";
        public const string TownMain = "town_main";
        /// <summary>The arena's battle scene: the player's side (PlayerManager); the heroes are placed by the arena.</summary>
        public const string Scuffle = "Scuffle";
        /// <summary>Scenes that the loading screen loads and whose content (battles, 3D views) lies outside this part.</summary>
        static readonly string[] s_emptyScenes = { "UIScene", "Pvp_001", "lobby", "HeroBG" };

        /// <summary>Level indexes as Application.LoadLevel(int) names them.</summary>
        public static void Register()
        {
            // The list is cleared first so that a second Register does not append the names again
            // and shift every index.
            Engine.SceneNames.Clear();
            // A name's index is its position in the list: Login 0, MapTest 1, Empty 2, LobbyBridge
            // 3, town_main 4, Scuffle 5. Reordering these Adds changes which scene an index loads.
            Engine.SceneNames.Add(Login);
            Engine.SceneNames.Add(MapTest);
            Engine.SceneNames.Add(Empty);
            Engine.SceneNames.Add(LobbyBridge);
            Engine.SceneNames.Add(TownMain);
            Engine.SceneNames.Add(Scuffle);
            // The four names in s_emptyScenes take indexes 6 to 9 in array order: UIScene 6,
            // Pvp_001 7, lobby 8, HeroBG 9.
            Engine.SceneNames.AddRange(s_emptyScenes);
            // Any scene load that Engine routes through SceneLoader now reaches Place. Launcher
            // calls Register before its own first Place, so names and loader are set before any
            // scene is built.
            Engine.SceneLoader = Place;
        }

        public static void Place(string scene)
        {
            // The scene name is echoed so that a console transcript shows each scene change
            // between the commands Launcher echoes with "> ".
            Console.WriteLine("scene " + scene);
            // Each known name maps to exactly one builder. The names in s_emptyScenes build
            // nothing, and any other name throws ArgumentException naming the scene.
            switch (scene)
            {
                case Login: PlaceLogin(); break;
                case MapTest: PlaceMapTest(); break;
                // Loading passes through these two; they hold nothing.
                case Empty: break;
                case LobbyBridge: break;
                case TownMain: PlaceTownMain(); break;
                // Scuffle gets only a root PlayerManager. It is placed active, so its Awake runs
                // at once.
                case Scuffle: Engine.Place("PlayerManager", null, true, typeof(PlayerManager)); break;
                default:
                    // IndexOf returns -1 for a name outside the array, which falls through to the
                    // throw.
                    if (Array.IndexOf(s_emptyScenes, scene) >= 0) break;
                    throw new ArgumentException("no scene named " + scene);
            }
        }

        /// <summary>
        /// The login scene holds the whole game UI: layers, managers, every screen and the row
        /// templates. Each call below depends on Instance fields set by the calls before it.
        /// </summary>
        static void PlaceLogin()
        {
            // The three layer roots that UIManager keeps across scenes, set as its fields.
            UIRoot ngui = Engine.Place("NGUI Layer", null, true, typeof(UIRoot)).GetComponent<UIRoot>();
            // The popup and message box roots are separate UIRoots; screens choose their layer by
            // the parent they are placed under.
            UIRoot popup = Engine.Place("Popup Layer", null, true, typeof(UIRoot)).GetComponent<UIRoot>();
            UIRoot messageBox = Engine.Place("MessageBox Layer", null, true, typeof(UIRoot)).GetComponent<UIRoot>();
            // UIManager is placed inactive so that its Awake runs only after its three layer
            // fields point at the roots above, once SetActive(true) is called.
            UIManager manager = Engine.Place("UIManager", null, false, typeof(UIManager)).GetComponent<UIManager>();
            manager._nguiLayerUIRoot = Wire(manager._nguiLayerUIRoot, ngui);
            manager._popupLayerUIRoot = Wire(manager._popupLayerUIRoot, popup);
            manager._messageBoxLayerUIRoot = Wire(manager._messageBoxLayerUIRoot, messageBox);
            // PlaceHeroUI and others read UIManager.Instance, so this activation must come before
            // them.
            manager.gameObject.SetActive(true);

            // Managers that live as long as the game ride on Main's object, which persists across scene loads.
            Engine.Place("Main", null, true, typeof(Main), typeof(UserInfo), typeof(HeroInven), typeof(ItemInven), typeof(ActivityInfo), typeof(QuestManager));
            // UserInfo on Main's object registers its packet handlers with PacketManager.Instance
            // in Start, not Awake. Placing PacketManager after Main therefore works, as long as
            // both exist before Start runs.
            Engine.Place("PacketManager", null, true, typeof(PacketManager));
            Engine.Place("PlatformHelper", null, true, typeof(PlatformHelper));

            // Screens are placed active so that their Awake sets their Instance; most then hide themselves.
            Engine.Place("LoginLoadingUI", ngui.transform, true, typeof(LoginLoadingUI));
            // LoginLoadingUI and ServerManagerUI are placed active and parented to the NGUI layer
            // with no fields rewired.
            Engine.Place("ServerManagerUI", ngui.transform, true, typeof(ServerManagerUI));
            GameObject treaty = Engine.Place("TreatyUI", popup.transform, true, typeof(TreatyUI));
            // JapanLoginUI is placed inactive so that _treatyObj points at the TreatyUI object
            // before its Awake runs.
            JapanLoginUI japan = Engine.Place("JapanLoginUI", ngui.transform, false, typeof(JapanLoginUI)).GetComponent<JapanLoginUI>();
            japan._treatyObj = Wire(japan._treatyObj, treaty);
            japan.gameObject.SetActive(true);
            // MakeNicknameUI's _nicknameInput is read directly after placement, so Engine.Place
            // must already have filled that field.
            MakeNicknameUI nickname = Engine.Place("MakeNicknameUI", popup.transform, true, typeof(MakeNicknameUI)).GetComponent<MakeNicknameUI>();
            // The input's label, which shows what is typed.
            Engine.Place("Label", nickname._nicknameInput.transform, true, typeof(UILabel));
            // TutorialUI's Awake only sets Instance and does not hide the object, so the tutorial
            // screen stays active after placement.
            Engine.Place("TutorialUI", popup.transform, true, typeof(TutorialUI));
            // The announcement entry prefab: a template under a hidden root, copied by AddAnnouncement.
            GameObject prefabs = Engine.Place("Prefabs", null, false);
            // Templates stand for prefab assets, which no scene load unloads.
            UnityEngine.Object.DontDestroyOnLoad(prefabs);
            // The template lies under the inactive Prefabs root, so it is never active in the
            // hierarchy: its Awake does not run and Launcher's "Type#N" lookup skips it.
            GameObject entry = Engine.Place("AnnouncementContentUI", prefabs.transform, true, typeof(AnnouncementContentUI));
            // AnnouncementUI is placed inactive, gets the entry template, and is activated only
            // afterwards.
            AnnouncementUI announcement = Engine.Place("AnnouncementUI", popup.transform, false, typeof(AnnouncementUI)).GetComponent<AnnouncementUI>();
            announcement.AnnouncementPrefab = Wire(announcement.AnnouncementPrefab, entry);
            announcement.gameObject.SetActive(true);
            // The builders run in a fixed order for these reasons. PlaceLobbyPopups places
            // LinkObjects, which PlaceTownLobby reads. PlaceHeroUI sets the HeroUIManager that
            // PlaceAdventure extends. PlaceTownLobby places PvpArenaUI, whose Instance
            // PlaceChatBookAchievements reads.
            PlaceLobbyPopups(manager, ngui, popup, prefabs);
            PlaceHeroUI(ngui.transform, popup.transform, prefabs.transform);
            PlaceActivityUI(popup.transform, prefabs.transform);
            PlaceTownLobby(ngui.transform, popup.transform, messageBox.transform, prefabs.transform);
            PlaceGuildUI(ngui.transform, popup.transform, prefabs.transform);
            PlaceAdventure(manager, ngui.transform, popup.transform, prefabs.transform);
            PlaceCalendarAndDraw(manager, ngui.transform, popup.transform, prefabs.transform);
            // The message box layer holds the dialogs and, at the end, ConnectUI.
            MessageBoxUI box = Engine.Place("MessageBoxUI", messageBox.transform, true, typeof(MessageBoxUI)).GetComponent<MessageBoxUI>();
            // The no-button's label is moved under the button, so the two form one widget as the
            // dialog lays it out.
            box._noLabel.transform.SetParent(box._noButton.transform, false);
            Engine.Place("ExitMessageBoxUI", messageBox.transform, true, typeof(ExitMessageBoxUI));
            Engine.Place("MessageBox", messageBox.transform, true, typeof(MessageBox));
            Engine.Place("ConnectUI", messageBox.transform, true, typeof(ConnectUI));
            // This builder must come after PlaceTownLobby, because it walks PvpArenaUI.Instance's
            // battle slots.
            PlaceChatBookAchievements(ngui.transform, popup.transform, prefabs.transform);

            // Its Start begins the login.
            Engine.Place("LoginMain", null, true, typeof(LoginMain));
        }

        /// <summary>
        /// The top bar, the shop and the notices on the NGUI layer; the VIP screen, the event popup and
        /// the collect event on the popup layer; the rank row template; the shared links.
        /// </summary>
        static void PlaceLobbyPopups(UIManager manager, UIRoot ngui, UIRoot popup, GameObject prefabs)
        {
            // LinkObjects sits at the scene root. PlaceTownLobby later sets its adventure prefabs
            // through LinkObjects.Instance.
            Engine.Place("LinkObjects", null, true, typeof(LinkObjects));

            Engine.Place("TopInfoUI", ngui.transform, true, typeof(TopInfoUI));
            // ShopUI carries a UIPanel so that UIManager's _shopUI field, typed as UIPanel, can
            // point at it.
            GameObject shop = Engine.Place("ShopUI", ngui.transform, true, typeof(UIPanel), typeof(ShopUI));
            manager._shopUI = Wire(manager._shopUI, shop.GetComponent<UIPanel>());
            // The notice roll: a label that a position tween carries across the screen.
            InGameNoticeUI notice = Engine.Place("InGameNoticeUI", ngui.transform, false, typeof(InGameNoticeUI)).GetComponent<InGameNoticeUI>();
            GameObject roll = Engine.Place("RollLabel", notice._rollSubtitles.transform, true, typeof(UILabel), typeof(TweenPosition));
            TweenPosition move = roll.GetComponent<TweenPosition>();
            // The roll runs from x = 700 to x = -700, so it moves right to left across 1400 units
            // in 6 seconds, about 233 units a second.
            move.from = new Vector3(700f, 0f, 0f);
            move.to = new Vector3(-700f, 0f, 0f);
            move.duration = 6f;
            // The tween is disabled so it does not move on placement; it plays only once something
            // enables it.
            move.enabled = false;
            notice._rollLabels = Wire(notice._rollLabels, roll.GetComponent<UILabel>());
            notice.gameObject.SetActive(true);

            Engine.Place("VipUI", popup.transform, true, typeof(VipUI));
            // Five button cases: first buy, month package, event package (two orders), type 4; each
            // buy button is named as OnClickProduct's cases and carries its label.
            BigSizeEventPopupUI eventPopup = Engine.Place("BigSizeEventPopupUI", popup.transform, false, typeof(BigSizeEventPopupUI)).GetComponent<BigSizeEventPopupUI>();
            // One array per button case in popup order. Case 4 is empty, so Case_4 gets no
            // buttons.
            string[][] cases =
            {
                new[] { "Btn_First_0", "Btn_First_1", "Btn_First_2" },
                new[] { "Btn_Package" },
                new[] { "Btn_OneChance0_0", "Btn_OneChance0_1", "Btn_OneChance0_2" },
                new[] { "Btn_OneChance1_0", "Btn_OneChance1_1", "Btn_OneChance1_2" },
                new string[0],
            };
            // The buttons and labels are collected into flat lists across all cases. _btn_Event
            // thus holds 10 buttons: 0-2 first buy, 3 package, 4-6 and 7-9 the two event orders.
            // _label_btn matches index for index.
            System.Collections.Generic.List<GameObject> buttons = new System.Collections.Generic.List<GameObject>();
            System.Collections.Generic.List<UILabel> labels = new System.Collections.Generic.List<UILabel>();
            GameObject[] caseObjects = new GameObject[cases.Length];
            for (int i = 0; i < cases.Length; i++)
            {
                // The case roots are named Case_0 to Case_4 under the popup; each case's buttons
                // go under its root.
                caseObjects[i] = Engine.Place("Case_" + i, eventPopup.transform, true);
                foreach (string name in cases[i])
                {
                    GameObject button = Engine.Place(name, caseObjects[i].transform, true, typeof(UIButton));
                    buttons.Add(button);
                    // Each button gets its own "Label" child, added to the label list in the same
                    // order as the button.
                    labels.Add(Engine.Place("Label", button.transform, true, typeof(UILabel)).GetComponent<UILabel>());
                }
            }
            eventPopup._btn_Case = WireAll(eventPopup._btn_Case, caseObjects);
            eventPopup._btn_Event = WireAll(eventPopup._btn_Event, buttons.ToArray());
            eventPopup._label_btn = WireAll(eventPopup._label_btn, labels.ToArray());
            // _event_Popup points at the popup's own object rather than a separate child.
            eventPopup._event_Popup = Wire(eventPopup._event_Popup, eventPopup.gameObject);
            eventPopup.gameObject.SetActive(true);

            // The rank row template has two rewards.
            EventCollectRankRewardSlotUI rankRow = Engine.Place("EventCollectRankRewardSlotUI", prefabs.transform, false, typeof(EventCollectRankRewardSlotUI)).GetComponent<EventCollectRankRewardSlotUI>();
            // Keep returns the first two elements and destroys the rest. It throws if the array
            // holds fewer than two.
            rankRow._sprite_Item = Keep(rankRow._sprite_Item, 2);
            rankRow._label_Item = Keep(rankRow._label_Item, 2);
            // Because it lies under Prefabs, the row stays inactive in the hierarchy even after
            // this SetActive(true).
            rankRow.gameObject.SetActive(true);
            EventCollectUI collect = Engine.Place("EventCollectUI", popup.transform, false, typeof(EventCollectUI)).GetComponent<EventCollectUI>();
            collect._rankRewardSlotPrefab = Wire(collect._rankRewardSlotPrefab, rankRow.gameObject);
            // The grid sits under the rank reward panel, which is where copies of the row are laid
            // out.
            GameObject grid = Engine.Place("Grid", collect._rankRewardPanel.transform, true, typeof(UIGrid));
            collect._grid_RankReward = Wire(collect._grid_RankReward, grid.GetComponent<UIGrid>());
            collect.gameObject.SetActive(true);
        }

        /// <summary>
        /// The hero screen: its manager with an active object per state (fields wired) beside the
        /// states' panels (hidden), the hero lists with their card templates, the model stage, and
        /// the skill and specialization screens beside the info panel, the latter under a HeroUIInfo
        /// of its own. The screen itself is hidden until the lobby shows it.
        /// </summary>
        static void PlaceHeroUI(Transform ngui, Transform popup, Transform prefabs)
        {
            // The hero screen is placed active so that HeroUIManager's Awake sets Instance, which
            // PlaceAdventure uses. The whole screen is hidden at the end of this method.
            HeroUIManager manager = Engine.Place("HeroUIManager", ngui, true, typeof(UIPanel), typeof(HeroUIManager)).GetComponent<HeroUIManager>();
            // This relies on UIManager having been activated earlier in PlaceLogin.
            UIManager.Instance._heroUI = Wire(UIManager.Instance._heroUI, manager.GetComponent<UIPanel>());
            // TownObjectUpgradeUI's Awake only sets Instance, so the screen is hidden here
            // explicitly after that Awake has run.
            Engine.Place("TownObjectUpgradeUI", ngui, true, typeof(TownObjectUpgradeUI)).SetActive(false);
            Transform root = manager.transform;
            // A second "UI Camera1" is placed on the popup layer by PlaceAdvQuestResultUI.
            // Launcher's FindObject looks under the tapped component first, then takes the first
            // match anywhere.
            Engine.Place("UI Camera1", null, true, typeof(Camera));
            Engine.Place("HeroTeamUI", root, true, typeof(HeroTeamUI));
            // The menu bar's BtnObjs list gets one MenuBarButton, placed beside the bar under the
            // hero root.
            Engine.Place("MenuBarUI", root, true, typeof(MenuBarUI)).GetComponent<MenuBarUI>().BtnObjs.Add(Engine.Place("MenuButton", root, true, typeof(MenuBarButton)).GetComponent<MenuBarButton>());
            Engine.Place("HeroUIModelManager", root, false, typeof(HeroUIModelManager)).SetActive(true);

            // The hero list and its card template; a card is a hero's name, level, enchant and icon.
            GameObject card = Engine.Place("HeroUISlotHero", prefabs, true, typeof(HeroUISlotHero));
            HeroUIShareList shareList = Engine.Place("HeroUIShareList", root, true, typeof(HeroUIShareList)).GetComponent<HeroUIShareList>();
            // The list's HeroUIShare is the object Engine.Place created for the _ui field; its
            // card template and grid are replaced below.
            HeroUIShare share = shareList._ui;
            share._cardPrefab = Wire(share._cardPrefab, card);
            share._grid = Wire(share._grid, Engine.Place("Grid", share.transform, true, typeof(UIGrid)).GetComponent<UIGrid>());
            // The list is hidden after wiring; its states are expected to show it when needed.
            shareList.gameObject.SetActive(false);

            HeroUITeam team = Engine.Place("HeroUITeam", root, true, typeof(HeroUITeam)).GetComponent<HeroUITeam>();
            // Three team tabs are kept. Group 2 makes them mutually exclusive as NGUI toggles,
            // separate from the shard tabs' group 1.
            team._tabs = Keep(team._tabs, 3);
            foreach (UIToggle tab in team._tabs) tab.group = 2;
            team._memberLabels = Keep(team._memberLabels, 3);
            // Each state is placed inactive, wired to the manager, its panel and the shared list,
            // then activated. Its panel is hidden afterwards.
            HeroUIStateTeam teamState = Engine.Place("HeroUIStateTeam", root, false, typeof(HeroUIStateTeam)).GetComponent<HeroUIStateTeam>();
            teamState._manager = Wire(teamState._manager, manager);
            teamState._ui = Wire(teamState._ui, team);
            teamState._uiShareList = Wire(teamState._uiShareList, shareList);
            teamState.gameObject.SetActive(true);
            team.gameObject.SetActive(false);

            HeroUIInfo info = Engine.Place("HeroUIInfo", root, true, typeof(HeroUIInfo)).GetComponent<HeroUIInfo>();
            HeroUIStateInfo infoState = Engine.Place("HeroUIStateInfo", root, false, typeof(HeroUIStateInfo)).GetComponent<HeroUIStateInfo>();
            infoState._manager = Wire(infoState._manager, manager);
            infoState._ui = Wire(infoState._ui, info);
            // The info panel's template, for a panel made again after the specialization destroys it.
            infoState._uiPrefab = Wire(infoState._uiPrefab, Engine.Place("HeroUIInfo", prefabs, false, typeof(HeroUIInfo)));
            infoState.gameObject.SetActive(true);
            info.gameObject.SetActive(false);

            // The enchant: the target and material slots, four stages (stage 2 plays the result's
            // tween), the material source panel with a row per source (an "icon" and a "desc").
            HeroUIUP up = Engine.Place("HeroUIUP", root, false, typeof(HeroUIUP)).GetComponent<HeroUIUP>();
            up.checkState = true;
            PictureBoolUISlotCompond[] rows = new PictureBoolUISlotCompond[4];
            for (int i = 0; i < rows.Length; i++)
            {
                // There are four source rows under the material source panel, each with an "icon"
                // sprite and a "desc" label named as the rows expect.
                rows[i] = Engine.Place("SourceRow" + i, up.compoundItemUp.transform, true, typeof(PictureBoolUISlotCompond)).GetComponent<PictureBoolUISlotCompond>();
                Engine.Place("icon", rows[i].transform, true, typeof(UISprite));
                Engine.Place("desc", rows[i].transform, true, typeof(UILabel));
            }
            up.SlotsCompondUp = WireAll(up.SlotsCompondUp, rows);
            // The source panel starts hidden.
            up.compoundItemUp.SetActive(false);
            HeroUIStateUP upState = Engine.Place("HeroUIStateUP", root, false, typeof(HeroUIStateUP)).GetComponent<HeroUIStateUP>();
            upState._manager = Wire(upState._manager, manager);
            upState._ui = Wire(upState._ui, up);
            // The panel and its state point at each other, so either side can reach the other.
            up._state = Wire(up._state, upState);
            GameObject[] upStages = new GameObject[4];
            for (int i = 0; i < upStages.Length; i++)
                upStages[i] = Engine.Place("Stage" + i, up.transform, false);
            upState._stages = WireAll(upState._stages, upStages);
            // The result tween sits on stage 2 and lasts 0.5 s, disabled until it is played. When
            // it finishes, the EventDelegate calls HeroUIUP's OnTweenFinishedHandler by name, so
            // that method must keep this name.
            TweenScale result = upStages[2].AddComponent<TweenScale>();
            result.duration = 0.5f;
            result.enabled = false;
            result.onFinished.Add(new EventDelegate(up, "OnTweenFinishedHandler"));
            upState._resultTween = Wire(upState._resultTween, result);
            upState.gameObject.SetActive(true);
            // Activating and then hiding at once lets HeroUIUP's Awake run now, with all wiring in
            // place, while the panel still starts hidden.
            up.gameObject.SetActive(true);
            up.gameObject.SetActive(false);

            HeroUIMix mix = Engine.Place("HeroUIMix", root, true, typeof(HeroUIMix)).GetComponent<HeroUIMix>();
            HeroUIStateMix mixState = Engine.Place("HeroUIStateMix", root, false, typeof(HeroUIStateMix)).GetComponent<HeroUIStateMix>();
            mixState._manager = Wire(mixState._manager, manager);
            mixState._ui = Wire(mixState._ui, mix);
            mixState._share = Wire(mixState._share, share);
            // The mix has three stages, the enchant four, and the random level one, each kept by
            // its state.
            GameObject[] mixStages = new GameObject[3];
            for (int i = 0; i < mixStages.Length; i++)
                mixStages[i] = Engine.Place("Stage" + i, mix.transform, false);
            mixState._stages = WireAll(mixState._stages, mixStages);
            mixState.gameObject.SetActive(true);
            mix.gameObject.SetActive(false);

            HeroUIRandomLv randomLv = Engine.Place("HeroUIRandomLv", root, true, typeof(HeroUIRandomLv)).GetComponent<HeroUIRandomLv>();
            HeroUIStateRandomLv randomLvState = Engine.Place("HeroUIStateRandomLv", root, false, typeof(HeroUIStateRandomLv)).GetComponent<HeroUIStateRandomLv>();
            randomLvState._manager = Wire(randomLvState._manager, manager);
            randomLvState._ui = Wire(randomLvState._ui, randomLv);
            randomLvState._stages = Keep(randomLvState._stages, 1);
            randomLvState.gameObject.SetActive(true);
            randomLv.gameObject.SetActive(false);

            // The inherit: its list and card template, the main and assist cards before and after
            // (each with its "Variable" and "Function" parts), the button.
            GameObject heroCard = Engine.Place("HeroCard", prefabs, true, typeof(HeroCard));
            HeroListUI heroList = Engine.Place("HeroListUI", root, true, typeof(HeroListUI)).GetComponent<HeroListUI>();
            heroList._cardPrefab = Wire(heroList._cardPrefab, heroCard);
            heroList._grid = Wire(heroList._grid, Engine.Place("Grid", heroList.transform, true, typeof(UIGrid)).GetComponent<UIGrid>());
            heroList.gameObject.SetActive(false);
            HeroUIStateHerit herit = Engine.Place("HeroUIStateHerit", root, false, typeof(HeroUIStateHerit)).GetComponent<HeroUIStateHerit>();
            // The inherit panel is a plain object placed inactive; the state's _ui points at it,
            // not at a component.
            GameObject heritPanel = Engine.Place("HeritPanel", root, false);
            herit._ui = Wire(herit._ui, heritPanel);
            // The button carries a BoxCollider because NGUI delivers touches through colliders.
            herit.heritBut = Wire(herit.heritBut, Engine.Place("HeritButton", heritPanel.transform, true, typeof(UIButton), typeof(BoxCollider)).GetComponent<UIButton>());
            GameObject[] heritCards = new GameObject[4];
            string[] heritCardNames = { "HeroMain", "HeroAssist", "HeritHeroMain", "HeritHeroAssist" };
            for (int i = 0; i < heritCards.Length; i++)
            {
                // There are four cards in the order main, assist, inherited main, inherited
                // assist, matching heroMain, heroAssist, heritHeroMain and heritheroAssist below.
                heritCards[i] = Engine.Place(heritCardNames[i], heritPanel.transform, true, typeof(HeroCard));
                // The card's labels are its "Variable" part, which an empty assist slot hides.
                Transform variable = Engine.Place("Variable", heritCards[i].transform, true).transform;
                foreach (UILabel label in heritCards[i].GetComponentsInChildren<UILabel>(true))
                    label.transform.SetParent(variable, false);
                // "Function" is an empty child, so the card has both parts by those names.
                Engine.Place("Function", heritCards[i].transform, true);
            }
            herit.heroMain = Wire(herit.heroMain, heritCards[0]);
            herit.heroAssist = Wire(herit.heroAssist, heritCards[1]);
            herit.heritHeroMain = Wire(herit.heritHeroMain, heritCards[2]);
            herit.heritheroAssist = Wire(herit.heritheroAssist, heritCards[3]);
            // The state's labels belong to its panel.
            foreach (Transform child in new System.Collections.Generic.List<Transform>(herit.transform.Cast<Transform>()))
                child.SetParent(heritPanel.transform, false);
            // The state's children were first copied into a list and then moved to heritPanel,
            // because reparenting while walking herit.transform would change the collection being
            // enumerated. Only then is the state activated.
            herit.gameObject.SetActive(true);
            // States are stored by StateType index. The adventure and guild trial slots are filled
            // later, in PlaceAdventure.
            manager._states[(int)HeroUIConst.StateType.kStateTeam] = teamState;
            manager._states[(int)HeroUIConst.StateType.kStateInfo] = infoState;
            manager._states[(int)HeroUIConst.StateType.kStateUP] = upState;
            manager._states[(int)HeroUIConst.StateType.kStateMix] = mixState;
            manager._states[(int)HeroUIConst.StateType.kStateRandomLv] = randomLvState;
            manager._states[(int)HeroUIConst.StateType.kStateHerit] = herit;

            // The skill screen (three rows) and, under a HeroUIInfo of its own, the specialization
            // screen (three rows, its "Label_Back" button, the row detail); both hide themselves.
            HeroSkillUpgradeUI skill = Engine.Place("HeroSkillUpgradeUI", root, false, typeof(HeroSkillUpgradeUI)).GetComponent<HeroSkillUpgradeUI>();
            // The skill screen keeps three rows and is activated so that its Awake runs; per the
            // summary, it hides itself.
            skill._skillSlotUI = Keep(skill._skillSlotUI, 3);
            skill.gameObject.SetActive(true);
            // The specialization gets a HeroUIInfo of its own, placed active. Whatever children
            // Engine.Place gave it are hidden, so only the specialization shows under it.
            GameObject specParent = Engine.Place("HeroSpecializeInfo", root, true, typeof(HeroUIInfo));
            foreach (Transform child in specParent.transform)
                child.gameObject.SetActive(false);
            // HeroSpecializeUI and its detail share one object, placed inactive so that both are
            // wired before Awake.
            HeroSpecializeUI spec = Engine.Place("HeroSpecializeUI", specParent.transform, false, typeof(HeroSpecializeUI), typeof(HeroSpecializeDetailUI)).GetComponent<HeroSpecializeUI>();
            spec._specializeUI = Keep(spec._specializeUI, 3);
            HeroSpecializeDetailUI detail = spec.GetComponent<HeroSpecializeDetailUI>();
            // WireAll with an empty array destroys every blank list entry and leaves the detail
            // list empty.
            detail.list = WireAll(detail.list, new HeroSpecializeSlotUI[0]);
            Engine.Place("Label_Back", spec.transform, true, typeof(UIButton));
            spec.gameObject.SetActive(true);
            // The alert popup is placed inactive on the popup layer and stays hidden.
            Engine.Place("Specialization_ShowAlert", popup, false, typeof(SpecializationUpgradePopUI));

            // Hiding the manager makes every state and panel under it inactive in the hierarchy
            // until the lobby shows the hero screen.
            manager.gameObject.SetActive(false);
        }

        /// <summary>
        /// The activity window (a tab per type, copied from the tab template, and a panel per type),
        /// the first-recharge window with its panel, the key popup; the reward row with its icon and
        /// the tab are templates under Prefabs. Each is placed active so that Awake sets its Instance.
        /// </summary>
        static void PlaceActivityUI(Transform popup, Transform prefabs)
        {
            // The reward icon template carries UIDragScrollView, so dragging an icon scrolls its
            // list.
            ActivityUIItem icon = Engine.Place("ActivityUIItem", prefabs, true, typeof(ActivityUIItem), typeof(UIDragScrollView)).GetComponent<ActivityUIItem>();
            ActivityUIRewardSlot row = Engine.Place("ActivityUIRewardSlot", prefabs, true, typeof(ActivityUIRewardSlot)).GetComponent<ActivityUIRewardSlot>();
            row.ItemPrefab = Wire(row.ItemPrefab, icon.gameObject);
            // The row's GetText label is placed under its GetButton, so the button carries its
            // text.
            row.GetText = Wire(row.GetText, Engine.Place("GetText", row.GetButton.transform, true, typeof(UILabel)).GetComponent<UILabel>());
            GameObject arrows = Engine.Place("Arrows", row.transform, true, typeof(UISprite));
            arrows.GetComponent<UISprite>().spriteName = "activity_arrows";
            row.Arrows = Wire(row.Arrows, arrows);
            ActivityUITab tab = Engine.Place("ActivityUITab", prefabs, true, typeof(ActivityUITab)).GetComponent<ActivityUITab>();
            // The tab template's new-sign sprite gets its name here, so copies show it without
            // further setup.
            tab.NewSign.spriteName = "activity_new";

            // The panels are placed before their windows, so that their Start (labels) runs before
            // the windows' Start hides them, as when the scene loads.
            ActivityUIFirstRecharge firstPanel = PlaceActivityPanel("activityUIFirstRecharge", typeof(ActivityUIFirstRecharge), popup, row.gameObject) as ActivityUIFirstRecharge;
            // The order must follow ActivityUIConst.ActivityType, because panel i is named after
            // enum value i and stored at index i. The list has 11 types, with ActivityUIBase at
            // index 9.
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
            // The window is placed active first, and the separate first-recharge panel is then
            // moved under it.
            firstPanel.transform.SetParent(firstRecharge.transform, false);
            firstRecharge.activityUIFirstRecharge = Wire(firstRecharge.activityUIFirstRecharge, firstPanel);

            // The manager is placed active, so its Awake runs before TabPrefab and ActivityPanels
            // are set on the next lines.
            ActivityUIManager manager = Engine.Place("ActivityUIManager", popup, true, typeof(ActivityUIManager)).GetComponent<ActivityUIManager>();
            manager.TabPrefab = Wire(manager.TabPrefab, tab.gameObject);
            // The manager's blank panels are destroyed before the real ones are moved under it and
            // assigned, so the array only ever names the panels from this method.
            foreach (ActivityUIBase blank in manager.ActivityPanels) UnityEngine.Object.DestroyImmediate(blank.gameObject);
            foreach (ActivityUIBase panel in panels) panel.transform.SetParent(manager.transform, false);
            manager.ActivityPanels = panels;
            // ActivityUIGetKey is the key popup, placed active on the popup layer.
            Engine.Place("ActivityUIGetKey", popup, true, typeof(ActivityUIGetKey));
        }

        /// <summary>A panel: its rows are copies of the row template, laid out in name order; its shop button carries its label.</summary>
        static ActivityUIBase PlaceActivityPanel(string name, Type type, Transform parent, GameObject row)
        {
            // The panel is placed active, so its Awake runs now and its Start comes later, before
            // the windows' Start.
            ActivityUIBase panel = (ActivityUIBase)Engine.Place(name, parent, true, type).GetComponent(type);
            panel.RewardPrefab = Wire(panel.RewardPrefab, row);
            // Alphabetic sorting makes the UITable lay out the copied rows in name order, not
            // creation order.
            panel.RewardParents.sorting = UITable.Sorting.Alphabetic;
            // Only a public instance field named BtnGoShop is found. Types without one get null
            // here and no label.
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
            // SociatyInfo is placed first because GuildUIRank's Awake reads it.
            Engine.Place("SociatyInfo", ngui, true, typeof(SociatyInfo));
            Engine.Place("GuildQuestBattleInfo", ngui, true, typeof(GuildQuestBattleInfo));
            Engine.Place("GuildQuestBattleManager", ngui, true, typeof(GuildQuestBattleManager));

            // The guild row template is shared by the join list and the apply window below.
            GuildUIItem guildRow = Engine.Place("GuildUIItem", prefabs, true, typeof(GuildUIItem)).GetComponent<GuildUIItem>();
            GuildUIWithoutJoin without = Engine.Place("GuildUIWithoutJoin", ngui, false, typeof(GuildUIWithoutJoin)).GetComponent<GuildUIWithoutJoin>();
            // Rows replaces the blank labels with eight new ones named StaticLabel0 to
            // StaticLabel7 under the screen.
            without.StaticLabels = Rows(without.StaticLabels, without.transform, "StaticLabel", 8);
            without.ApplyItem = Wire(without.ApplyItem, guildRow);
            // ApplyItem and the apply window's PrefabItem both point at the same template.
            without.ApplyJoinWindow.PrefabItem = Wire(without.ApplyJoinWindow.PrefabItem, guildRow);
            without.InviteScrollView = Wire(without.InviteScrollView, ScrollView(without.transform, "InviteScrollView"));
            // The wrap content sits inside the scroll view, and the six invite rows go under it,
            // so NGUI can reuse them as the list scrolls.
            without.WrapContent = Wire(without.WrapContent, Engine.Place("WrapContent", without.InviteScrollView.transform, true, typeof(UIWrapContent)).GetComponent<UIWrapContent>());
            without.InviteItemArray = Rows(without.InviteItemArray, without.WrapContent.transform, "InviteItem", 6);
            // The sender guild part starts hidden, before the screen is activated.
            without.SenderGuild.gameObject.SetActive(false);
            without.gameObject.SetActive(true);
            Engine.Place("GuildUIWithJoin", ngui, true, typeof(GuildUIWithJoin));

            // The rank screen is wired the same way as the invite list, with five member rows.
            GuildUIRank rank = Engine.Place("GuildUIRank", ngui, false, typeof(GuildUIRank)).GetComponent<GuildUIRank>();
            rank.MemberScrollView = Wire(rank.MemberScrollView, ScrollView(rank.transform, "MemberScrollView"));
            rank.WrapContent = Wire(rank.WrapContent, Engine.Place("WrapContent", rank.MemberScrollView.transform, true, typeof(UIWrapContent)).GetComponent<UIWrapContent>());
            rank.MemberArray = Rows(rank.MemberArray, rank.WrapContent.transform, "MemberItem", 5);
            // The reward button gets a collider so it can be tapped.
            rank.BtnGetReward.gameObject.AddComponent<BoxCollider>();
            rank.gameObject.SetActive(true);

            GuildQuestRoomSlotUI roomRow = Engine.Place("GuildQuestRoomSlotUI", prefabs, true, typeof(GuildQuestRoomSlotUI)).GetComponent<GuildQuestRoomSlotUI>();
            roomRow.BtnJoin.gameObject.AddComponent<BoxCollider>();
            // StaticLabels[0..3] move onto Begin, Exit, Join and Invite in that order, so the row
            // needs at least four static labels.
            UIButton[] roomButtons = { roomRow.BtnBegin, roomRow.BtnExit, roomRow.BtnJoin, roomRow.BtnInvite };
            for (int i = 0; i < roomButtons.Length; i++) roomRow.StaticLabels[i].transform.SetParent(roomButtons[i].transform, false);
            GuildQuestInviteSlotUI inviteRow = Engine.Place("GuildQuestInviteSlotUI", prefabs, true, typeof(GuildQuestInviteSlotUI)).GetComponent<GuildQuestInviteSlotUI>();
            // Each invite row label moves onto its button.
            inviteRow.LabelSelectBtn.transform.SetParent(inviteRow.BtnSelect.transform, false);
            inviteRow.LabelConfirmBtn.transform.SetParent(inviteRow.BtnConfirm.transform, false);
            HeroUIStateGuildQuest quest = Engine.Place("HeroUIStateGuildQuest", ngui, false, typeof(HeroUIStateGuildQuest)).GetComponent<HeroUIStateGuildQuest>();
            GuildBossFeedUI feed = quest.FeedBossUI;
            // There are six food ids, one per FoodPortion row placed below, in the same order.
            feed.BossFoodID = new int[] { 5001, 5002, 5003, 5004, 5005, 5006 };
            // Rows creates 19 static labels, 3 tip labels and 6 food portions under the feed
            // panel. That panel is then hidden.
            feed.StaticLabels = Rows(feed.StaticLabels, feed.transform, "StaticLabel", 19);
            feed.StaticTipLabels = Rows(feed.StaticTipLabels, feed.transform, "StaticTipLabel", 3);
            feed.FoodPortions = Rows(feed.FoodPortions, feed.transform, "FoodPortion", 6);
            feed.gameObject.SetActive(false);
            quest.QuestRoomUI.PrefabRoomSlot = Wire(quest.QuestRoomUI.PrefabRoomSlot, roomRow);
            // The invite screen lies under the room screen, which keeps a reference to it; the
            // invite row template is set on it.
            GuildQuestInviteUI invite = Engine.Place("GuildQuestInviteUI", quest.QuestRoomUI.transform, true, typeof(GuildQuestInviteUI)).GetComponent<GuildQuestInviteUI>();
            quest.QuestRoomUI.QuestInviteUI = Wire(quest.QuestRoomUI.QuestInviteUI, invite);
            invite.PrefabSlot = Wire(invite.PrefabSlot, inviteRow);
            GuildQuestRankUI questRank = quest.QuestRankUI;
            questRank.MemberScrollView = Wire(questRank.MemberScrollView, ScrollView(questRank.transform, "MemberScrollView"));
            questRank.WrapContent = Wire(questRank.WrapContent, Engine.Place("WrapContent", questRank.MemberScrollView.transform, true, typeof(UIWrapContent)).GetComponent<UIWrapContent>());
            // The quest rank list gets six member rows under its wrap content.
            questRank.MemberArray = Rows(questRank.MemberArray, questRank.WrapContent.transform, "MemberItem", 6);
            quest.gameObject.SetActive(true);
            // GuildQuestSelectUI is placed active so that Awake runs, then hidden.
            Engine.Place("GuildQuestSelectUI", ngui, true, typeof(GuildQuestSelectUI)).SetActive(false);
            Engine.Place("GuildAtlarUIManager", ngui, true, typeof(GuildAtlarUIManager));
            Engine.Place("GuildQuestBattleResponUI", popup, true, typeof(GuildQuestBattleResponUI));

            // The altar row template lies under Prefabs; GuildPVPInfo is placed inactive and
            // activated only once PrefabAltar points at it.
            AltarInfo altarRow = Engine.Place("AltarInfo", prefabs, true, typeof(AltarInfo)).GetComponent<AltarInfo>();
            GuildPVPInfo pvp = Engine.Place("GuildPVPInfo", ngui, false, typeof(GuildPVPInfo)).GetComponent<GuildPVPInfo>();
            pvp.PrefabAltar = Wire(pvp.PrefabAltar, altarRow);
            pvp.gameObject.SetActive(true);
            Engine.Place("AltarUI", popup, true, typeof(AltarUI));
        }

        /// <summary>A scroll view with its clipping panel.</summary>
        static UIScrollView ScrollView(Transform parent, string name)
        {
            // The scroll view and its UIPanel share one object, so the panel clips what the view
            // scrolls.
            return Engine.Place(name, parent, true, typeof(UIPanel), typeof(UIScrollView)).GetComponent<UIScrollView>();
        }

        /// <summary>n objects carrying T under parent, in place of an array field's blank placeholders.</summary>
        static T[] Rows<T>(T[] placeholders, Transform parent, string name, int n) where T : Component
        {
            // Null entries are skipped; every other blank row's whole object is destroyed.
            foreach (T p in placeholders)
                if (p != null) UnityEngine.Object.DestroyImmediate(p.gameObject);
            T[] rows = new T[n];
            // With name "MemberItem" and n = 5, this places MemberItem0 to MemberItem4 under
            // parent, active, in that order.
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
            // These managers are added to Main's object, which is active, so each Awake runs as it
            // is added.
            foreach (Type t in new[] { typeof(PlayerManager), typeof(CharacterManager), typeof(ChallengeBattleManager), typeof(TrialBattleManager) })
                Main.Instance.gameObject.AddComponent(t);

            // The quest lobby is placed inactive with a UIPanel for UIManager's _questLobbyUI
            // field, and activated once its stage map is built.
            QuestLobbyUI lobby = Engine.Place("QuestLobbyUI", ngui, false, typeof(UIPanel), typeof(QuestLobbyUI)).GetComponent<QuestLobbyUI>();
            manager._questLobbyUI = Wire(manager._questLobbyUI, lobby.GetComponent<UIPanel>());
            QuestStagePanel stage = Engine.Place("QuestStagePanel", lobby.transform, false, typeof(QuestStagePanel)).GetComponent<QuestStagePanel>();
            lobby._questStagePanel = Wire(lobby._questStagePanel, stage);
            // The stage button carries a sprite and a collider, so it can be tapped.
            Engine.Place("QuestStageButton", stage.transform, true, typeof(UISprite), typeof(BoxCollider), typeof(QuestStageButton));
            stage._shardUI = Wire(stage._shardUI, PlaceShardUI(lobby.transform));
            stage.gameObject.SetActive(true);
            lobby.gameObject.SetActive(true);

            // The hero screen was hidden at the end of PlaceHeroUI, so this state and its panels
            // stay inactive in the hierarchy until that screen is shown.
            HeroUIStateAdv adv = Engine.Place("HeroUIStateAdv", HeroUIManager.Instance.transform, false, typeof(HeroUIStateAdv)).GetComponent<HeroUIStateAdv>();
            adv._questPanel.SetActive(false);
            // The quest name label moves into the quest panel, and the sweep panel is placed
            // inside it as well.
            adv._questName.transform.SetParent(adv._questPanel.transform, false);
            AdvWipeOut wipeOut = Engine.Place("AdvWipeOut", adv._questPanel.transform, false, typeof(AdvWipeOut)).GetComponent<AdvWipeOut>();
            wipeOut.wipeOut = Wire(wipeOut.wipeOut, Button("wipeOut", wipeOut.transform));
            wipeOut.wipeOutTen = Wire(wipeOut.wipeOutTen, Button("wipeOutTen", wipeOut.transform));
            wipeOut.resetBtn = Wire(wipeOut.resetBtn, Button("resetBtn", wipeOut.transform));
            wipeOut.advStartBtn = Wire(wipeOut.advStartBtn, Button("advStartBtn", wipeOut.transform));
            // Each sweep count label moves onto its button once the buttons exist.
            wipeOut.wipeOutLabel.transform.SetParent(wipeOut.wipeOut.transform, false);
            wipeOut.wipeOutTenLabel.transform.SetParent(wipeOut.wipeOutTen.transform, false);
            wipeOut.gameObject.SetActive(true);
            adv.gameObject.SetActive(true);
            // The adventure state takes its StateType slot in the manager's states array.
            HeroUIManager.Instance._states[(int)HeroUIConst.StateType.kStateAdv] = adv;
            // The guild trial is swept on the adventure's quest panel.
            HeroUIStateGuildTrial trial = Engine.Place("HeroUIStateGuildTrial", HeroUIManager.Instance.transform, true, typeof(HeroUIStateGuildTrial)).GetComponent<HeroUIStateGuildTrial>();
            // The guild trial reuses the adventure's quest panel. Wire destroys the trial's own
            // blank panel first.
            trial._questPanel = Wire(trial._questPanel, adv._questPanel);
            HeroUIManager.Instance._states[(int)HeroUIConst.StateType.kStateGuildTrial] = trial;

            // CommonUI carries a UIPanel so that UIManager's _commonUI field, typed as UIPanel,
            // can point at it.
            GameObject commonUI = Engine.Place("CommonUI", ngui, true, typeof(UIPanel), typeof(CommonUI));
            manager._commonUI = Wire(manager._commonUI, commonUI.GetComponent<UIPanel>());
            Engine.Place("FightRatioUI", popup, true, typeof(FightRatioUI));
            Engine.Place("AdvScenarioUI", popup, true, typeof(AdvScenarioUI));
            PlaceAdvQuestResultUI(popup, prefabs);
        }

        /// <summary>The shard box of the stage map, and its trade panel "Panel" (hidden) with the area tabs.</summary>
        static ShardUI PlaceShardUI(Transform parent)
        {
            // The shard box is placed inactive. Its trade panel is renamed "Panel" so that lookups
            // by that name find it.
            ShardUI shard = Engine.Place("ShardUI", parent, false, typeof(ShardUI)).GetComponent<ShardUI>();
            shard._shardPanel.name = "Panel";
            Transform panel = shard._shardPanel.transform;
            Transform content = Engine.Place("ContentView", panel, true).transform;
            Transform normal = Engine.Place("NormalMonster", content, true).transform;
            Transform boss = Engine.Place("BossMonster", content, true).transform;
            // Both the normal and boss parts get labels named TextUI04 and TextUI05.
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
                // There are eight area tabs in toggle group 1, so choosing one turns the others
                // off; each carries a "Label".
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
            // Into moves the shard's existing fields under the normal part, the boss part or the
            // panel, as the screen lays them out.
            Into(normal, shard._ImageNormalMonster, shard._TextNormalNeedCount, shard._TextNormalMax, shard._TextMyNormalCount,
                shard._ImageNormalComplete, shard._normalMonsterToolTip, shard._label_shard_consume_count_monster, shard._label_shard_monster_button);
            Into(boss, shard._ImageBossMonster, shard._TextBossNeedCount, shard._TextBossMax, shard._TextMyBossCount, shard._ImageBossComplete,
                shard._bossGradeTable, shard._label_shard_get_boss, shard._label_shard_consume_count_boss, shard._label_shard_boss_button);
            Into(panel, shard._buttonExit, shard._TextMyShardCount, shard._label_shard_panel_title, shard._label_shard_explan,
                shard._label_shard_monster_count, shard._label_shard_get_monster);
            Into(panel, shard._ImageAreaShard);
            Into(panel, shard._TextAreaName);
            // The trade panel starts hidden, and the shard box is activated with all its parts in
            // place.
            shard._shardPanel.SetActive(false);
            shard.gameObject.SetActive(true);
            return shard;
        }

        /// <summary>
        /// The battle result: "Panel_Success" (buttons, result, rewards with their arrows and table, hero
        /// row template) and "Panel_Fail", two camera views over "UI Camera1", the reward and shard
        /// templates under Prefabs.
        /// </summary>
        static void PlaceAdvQuestResultUI(Transform popup, Transform prefabs)
        {
            // This camera is the popup layer's "UI Camera1"; the summary says it stays active.
            Engine.Place("UI Camera1", popup, true, typeof(Camera));
            // The result screen is placed inactive and activated only once both panels are built.
            AdvQuestResultUI result = Engine.Place("AdvQuestResultUI", popup, false, typeof(AdvQuestResultUI)).GetComponent<AdvQuestResultUI>();
            Transform success = result._successPanel.transform;
            Transform fail = result._failPanel.transform;
            // The panels are renamed so that lookups by "Panel_Success" and "Panel_Fail" find
            // them.
            result._successPanel.name = "Panel_Success";
            result._failPanel.name = "Panel_Fail";
            Transform buttons = Engine.Place("Buttons", success, true).transform;
            foreach (string b in new[] { "Button_StageResult_Ok", "Button_StageResult_Challenge_Ok", "Button_StageResult_NextArea", "Button_StageResult_Replay" })
                Engine.Place(b, buttons, true, typeof(UISprite), typeof(UIButton));
            // The fail panel's buttons lie one level deeper, under Panel_Result/Buttons, and only
            // NextArea and Replay exist there.
            Transform failButtons = Engine.Place("Buttons", Engine.Place("Panel_Result", fail, true).transform, true).transform;
            foreach (string b in new[] { "Button_StageResult_NextArea", "Button_StageResult_Replay" })
                Engine.Place(b, failButtons, true, typeof(UISprite), typeof(UIButton));
            Transform advResult = Engine.Place("AdvResult", success, true).transform;
            Engine.Place("StarLevel", advResult, true);
            Engine.Place("CostTime", advResult, true);
            Transform reward = Engine.Place("AdvReward", success, true).transform;
            Engine.Place("ArrowLeft", reward, true, typeof(UISprite));
            Engine.Place("ArrowRight", reward, true, typeof(UISprite));
            Into(reward, result.DragPanel);
            // The reward table moves into the drag panel. Alphabetic sorting lays out the reward
            // copies in name order.
            result.rewardTable.transform.SetParent(result.DragPanel.transform, false);
            result.rewardTable.sorting = UITable.Sorting.Alphabetic;
            UISprite[] stars = new UISprite[3];
            for (int i = 0; i < stars.Length; i++)
                stars[i] = Engine.Place("Star" + i, advResult.Find("StarLevel"), true, typeof(UISprite)).GetComponent<UISprite>();
            result.stars = WireAll(result.stars, stars);
            // View 0 lies under the success panel and view 1 under the fail panel; the hero slots
            // go into these views below.
            result.camerViews = new[] { Engine.Place("CameraView0", success, true, typeof(UIViewport)), Engine.Place("CameraView1", fail, true, typeof(UIViewport)) };
            Into(success, result._label_Success_Gold, result._label_Success_GetExp, result._obj_Success_VipGold, result._obj_Success_VipExp,
                result._obj_Success_EventGold, result._label_Success_CurrentArea, result._staticLabel_Exp, result._staticLabel_Gold,
                result._buttonLabel_Success_NextArea, result._staticLabel_BonusReward);
            Into(fail, result._label_Fail_Gold, result._label_Fail_GetExp, result._obj_Fail_VipGold, result._obj_Fail_VipExp,
                result._obj_Fail_EventGold, result._label_Fail_CurrentArea, result._staticLabel_Exp2, result._staticLabel_Gold2,
                result._buttonLabel_Fail_NextArea, result._result_Tip_UI, result.BattleDefeatTip1, result.BattleDefeatTip2, result.BattleDefeatTip3);
            // The VIP and event bonus labels move under their own objects, so hiding an object
            // hides its label with it.
            Into(result._obj_Success_VipGold.transform, result._label_Success_VipGold);
            Into(result._obj_Success_VipExp.transform, result._label_Success_VipGetExp);
            Into(result._obj_Success_EventGold.transform, result._label_Success_EventGold);
            Into(result._obj_Fail_VipGold.transform, result._label_Fail_VipGold);
            Into(result._obj_Fail_VipExp.transform, result._label_Fail_VipGetExp);
            Into(result._obj_Fail_EventGold.transform, result._label_Fail_EventGold);
            Into(result.camerViews[0].transform, result._successHeroSlot);
            Into(result.camerViews[1].transform, result._failHeroSlot);
            // Every hero slot starts hidden.
            foreach (AdvQuestResultHeroSlot slot in result._successHeroSlot) slot.gameObject.SetActive(false);
            foreach (AdvQuestResultHeroSlot slot in result._failHeroSlot) slot.gameObject.SetActive(false);
            result._result_Tip_UI.gameObject.SetActive(false);
            // The reward and shard templates lie under Prefabs.
            result.rewardDemo = Wire(result.rewardDemo, Engine.Place("rewardDemo", prefabs, true, typeof(AdvQuestResultGetItem)));
            result.shardDemo = Wire(result.shardDemo, Engine.Place("shardDemo", prefabs, true, typeof(AdvQuestResultGetItem)));
            result.gameObject.SetActive(true);
        }

        /// <summary>A button as AdvWipeOut's need: a sprite and a collider.</summary>
        static GameObject Button(string name, Transform parent)
        {
            // AdvWipeOut's buttons get a sprite and a BoxCollider, so NGUI can deliver taps to
            // them.
            return Engine.Place(name, parent, true, typeof(UISprite), typeof(BoxCollider));
        }

        /// <summary>Moves placed objects under another parent, as the screen's layout has them.</summary>
        static void Into(Transform parent, params UnityEngine.Object[] objects)
        {
            // An array of components passed alone becomes the params array itself through array
            // covariance, so each element moves. Anything that is neither a GameObject nor a
            // Component fails the cast and throws InvalidCastException.
            foreach (UnityEngine.Object o in objects)
                (o is GameObject go ? go.transform : ((Component)o).transform).SetParent(parent, false);
        }

        /// <summary>
        /// The chat window (shown) with its whisper panel, the picture book, the element guide and the
        /// info popup; the chat row (10 labels) and the book's area and hero cell (6 stars) templates
        /// under Prefabs.
        /// </summary>
        static void PlaceChatBookAchievements(Transform ngui, Transform popup, Transform prefabs)
        {
            // The next placed chat row gets 10 labels in each blank array field; the count is
            // changed again before later placements.
            Engine.PlaceholderArrayLength = 10;
            GameObject chatRow = Engine.Place("ChattingUISlot", prefabs, true, typeof(ChattingUISlot));
            // A row's labels show only once a Setup fills them.
            foreach (UILabel label in chatRow.GetComponent<ChattingUISlot>()._msgTypes)
                label.gameObject.SetActive(false);
            // The picture book cell is placed with 6 elements per array, as in six grade stars.
            // The count is then set to 4 for everything this method places afterwards, such as the
            // guide's four pages.
            Engine.PlaceholderArrayLength = 6;
            PictureBookUISlotCharacter cell = Engine.Place("PictureBookUISlotCharacter", prefabs, true, typeof(PictureBookUISlotCharacter)).GetComponent<PictureBookUISlotCharacter>();
            Engine.PlaceholderArrayLength = 4;
            // A UITable lays the stars out once they are moved under the grade position.
            cell._gradePosition.AddComponent<UITable>();
            foreach (GameObject star in cell._gradeStars)
            {
                star.AddComponent<UISprite>().spriteName = "star";
                star.transform.SetParent(cell._gradePosition.transform, false);
            }
            cell._hero_FragmentEffect.AddComponent<UISprite>().spriteName = "fragment_ready";
            cell._veil.spriteName = "veil";
            PictureBookUISlotArea area = Engine.Place("PictureBookUISlotArea", prefabs, true, typeof(PictureBookUISlotArea)).GetComponent<PictureBookUISlotArea>();
            // The area template copies the character cell as its slot.
            area._slotPrefab = Wire(area._slotPrefab, cell.gameObject);

            // The whisper panel is placed inactive and left hidden; the chat window holds it and
            // shares its row template.
            PrivateChattingUI whisper = Engine.Place("PrivateChattingUI", popup, false, typeof(PrivateChattingUI)).GetComponent<PrivateChattingUI>();
            whisper._chatMsgPrefab = Wire(whisper._chatMsgPrefab, chatRow);
            ChattingUI chat = Engine.Place("ChattingUI", ngui, false, typeof(ChattingUI)).GetComponent<ChattingUI>();
            chat._chatMsgPrefab = Wire(chat._chatMsgPrefab, chatRow);
            chat._privateChattingUI = Wire(chat._privateChattingUI, whisper);
            // The private input gets a "Label" child to show what is typed.
            Engine.Place("Label", chat.PrivateChatInput.transform, true, typeof(UILabel));
            chat.gameObject.SetActive(true);

            PictureBookUI book = Engine.Place("PictureBookUI", ngui, false, typeof(PictureBookUI)).GetComponent<PictureBookUI>();
            book._areaPrefab = Wire(book._areaPrefab, area.gameObject);
            // The model object and the blank evolution cells are destroyed, and the model
            // reference is cleared.
            UnityEngine.Object.DestroyImmediate(book._characterModelObject);
            book._characterModelObject = null;
            foreach (PictureBookUISlotCharacter placeholder in book._evolutionSlots)
                UnityEngine.Object.DestroyImmediate(placeholder.gameObject);
            // The info panel holds the hero's name, icon, evolution cells and model.
            book._infoNameLabel.transform.SetParent(book._infoObj.transform, false);
            book._infoIcon.transform.SetParent(book._infoObj.transform, false);
            // _modelParent is a Transform field, so SetParent is called on it directly.
            book._modelParent.SetParent(book._infoObj.transform, false);
            book._evolutionSlots = new PictureBookUISlotCharacter[2];
            for (int i = 0; i < book._evolutionSlots.Length; i++)
            {
                // An evolution cell shows the hero and its stars only.
                PictureBookUISlotCharacter evolution = NGUITools.AddChild(book._infoObj, cell.gameObject).GetComponent<PictureBookUISlotCharacter>();
                evolution._veil.enabled = false;
                evolution._heroGuideImage.gameObject.SetActive(false);
                evolution._hero_FragmentEffect.SetActive(false);
                evolution.countLable.gameObject.SetActive(false);
                book._evolutionSlots[i] = evolution;
            }
            book._getHeroGroupSp.spriteName = "group_complete";
            book.gameObject.SetActive(true);

            // SomeoneUI is placed active so that Awake runs, then hidden.
            GameObject someone = Engine.Place("SomeoneUI", ngui, true, typeof(SomeoneUI));
            someone.SetActive(false);
            Engine.Place("CommonInfoUI", popup, true, typeof(CommonInfoUI));
            // The guide's four pages, each with its title and tip.
            ElementExplainUI guide = Engine.Place("ElementExplainUI", popup, false, typeof(ElementExplainUI)).GetComponent<ElementExplainUI>();
            // The loop runs over Attributes, so titlesLabel and tipsLabel must be at least as long
            // as Attributes.
            for (int i = 0; i < guide.Attributes.Length; i++)
            {
                guide.titlesLabel[i].transform.SetParent(guide.Attributes[i].transform, false);
                guide.tipsLabel[i].transform.SetParent(guide.Attributes[i].transform, false);
            }
            guide.gameObject.SetActive(true);

            // The achievement row: stages process/reward/clear, four rewards, the bar, claim and go-to.
            AchievementUISlot row = Engine.Place("AchievementUISlot", prefabs, true, typeof(AchievementUISlot)).GetComponent<AchievementUISlot>();
            // Stages are indexed by StageType; the reward and clear stages each get their own
            // sprite.
            row._stages[(int)AchievementUISlot.StageType.kReward].AddComponent<UISprite>().spriteName = "achieve_reward";
            row._stages[(int)AchievementUISlot.StageType.kClear].AddComponent<UISprite>().spriteName = "achieve_clear";
            // Both row buttons get colliders, and their labels move onto them.
            row._btnReward.gameObject.AddComponent<BoxCollider>();
            row._btnGoTo.gameObject.AddComponent<BoxCollider>();
            row._lblBtnReward.transform.SetParent(row._btnReward.transform, false);
            row._lblGoto.transform.SetParent(row._btnGoTo.transform, false);
            // The bar image and its count label live under the bar object.
            row._imgAchiveBar.transform.SetParent(row._objBar.transform, false);
            row._lblBarCount.transform.SetParent(row._objBar.transform, false);
            AchievementUI achievement = Engine.Place("AchievementUI", ngui, false, typeof(AchievementUI)).GetComponent<AchievementUI>();
            achievement._slotPrefab = Wire(achievement._slotPrefab, row.gameObject);
            // The slot table moves under the list object, where the row copies appear.
            achievement._slotTable.transform.SetParent(achievement._listObj.transform, false);
            achievement.gameObject.SetActive(true);

            // The arena's opponent slots: hit points bar, death mark, selection and buff.
            foreach (PvpArenaBattleSlotUI slot in PvpArenaUI.Instance._battleSlots)
            {
                // This reads PvpArenaUI.Instance, which is only set once PlaceTownLobby has placed
                // PvpArenaUI.
                slot.HpSprite.spriteName = "arena_hp";
                slot._DeathSprite.spriteName = "arena_death";
                slot._selectedBG.spriteName = "arena_selected";
                slot.LabelAwakeLevel.transform.SetParent(slot.ObjAwakeLevel.transform, false);
            }
        }

        /// <summary>
        /// The town lobby and the loading screen, the managers they call (on one object kept across
        /// scene loads) and the screens the lobby opens.
        /// </summary>
        static void PlaceTownLobby(Transform ngui, Transform popup, Transform messageBox, Transform prefabs)
        {
            // One object carries all these managers. Being kept across loads, it survives the
            // switch from the login scene to the others.
            GameObject managers = Engine.Place("LobbyManagers", null, true, typeof(TownInfo), typeof(SoundManager),
                typeof(BattleManager), typeof(WorldBossBattleManager), typeof(PvpArenaManager), typeof(PvpTeamManager),
                typeof(TownBattleManager), typeof(GuildPVPBattleManager), typeof(TranscriptBossBattleManager),
                typeof(ScenarioTutorialManager), typeof(TestMain), typeof(SocialManager));
            UnityEngine.Object.DontDestroyOnLoad(managers);
            // Managers and screens of other parts that the lobby and the loading screen call.
            GameObject others = Engine.Place("LobbyCalledManagers", null, true, typeof(AchieveStorage));
            // AchieveStorage is kept on its own object across scene loads.
            UnityEngine.Object.DontDestroyOnLoad(others);

            // The adventure screen's prefabs, which the lobby copies on its first adventure.
            LinkObjects links = LinkObjects.Instance;
            // Both adventure screen prefabs lie under Prefabs and are wired into LinkObjects,
            // which PlaceLobbyPopups placed earlier.
            links.AdvQuestUIRes = Wire(links.AdvQuestUIRes, Engine.Place("AdvQuestUI", prefabs, true, typeof(AdvQuestUI)));
            links.advQuestWithNoJoyStick = Wire(links.advQuestWithNoJoyStick, Engine.Place("AdvQuestUINoJoyStick", prefabs, true, typeof(AdvQuestUI)));

            // These 26 screens are placed active, each named after its type, so each Awake runs.
            // Some of them hide themselves there, such as TownInfoUI, TownBattleUI and
            // TownObjectPlacementUI.
            foreach (Type t in new[] { typeof(AccountUI), typeof(TownInfoUI), typeof(TownBattleModeUI), typeof(TownObjectPlacementUI),
                typeof(TownObjectInfoUI), typeof(TownCastleInfoUI), typeof(MagicTrialUI), typeof(ChallengeUI), typeof(FriendUI),
                typeof(DrawUI), typeof(HelpUI_long), typeof(EventUI), typeof(HonorShopUI), typeof(FightRankUI), typeof(GuessUI),
                typeof(FRIEND_ZMUI), typeof(PvpModeUI), typeof(PvpTeamUI), typeof(KnightDuelUI), typeof(PvpTeamBattleUI),
                typeof(PvpArenaUI), typeof(TownBattleUI), typeof(BattleStartUI), typeof(GuildWar), typeof(GameOptionsUI), typeof(MailUI) })
                Engine.Place(t.Name, ngui, true, t);
            // LootedHistoryUI goes on the popup layer and ClickLockPanel on the message box layer.
            Engine.Place("LootedHistoryUI", popup, true, typeof(LootedHistoryUI));
            Engine.Place("ClickLockPanel", messageBox, true, typeof(ClickLockPanel));

            // The loading screen: five grade stars in their table.
            LoadingUI loading = Engine.Place("LoadingUI", ngui, false, typeof(LoadingUI)).GetComponent<LoadingUI>();
            UISprite[] stars = new UISprite[5];
            for (int i = 0; i < stars.Length; i++)
                stars[i] = Engine.Place("Star" + i, loading._starTable.transform, true, typeof(UISprite)).GetComponent<UISprite>();
            loading._stars = WireAll(loading._stars, stars);
            loading.gameObject.SetActive(true);

            // The lobby is placed inactive and activated last, so its Awake sees every field set
            // below.
            TownLobbyUI lobby = Engine.Place("TownLobbyUI", ngui, false, typeof(TownLobbyUI)).GetComponent<TownLobbyUI>();
            lobby._spriteNewAchievements = Keep(lobby._spriteNewAchievements, 2);
            // The achievement badges start dark; Lobby_NewSign and the achievement list light them.
            foreach (UISprite badge in lobby._spriteNewAchievements) badge.gameObject.SetActive(false);
            // The occupation banner holds its two labels.
            lobby.lbl_OccupationPeople.transform.SetParent(lobby.Container.transform, false);
            lobby.lbl_HaveOccupation.transform.SetParent(lobby.Container.transform, false);
            // Two shortcut buttons, each with its label child.
            GameObject[] shortcuts = new GameObject[2];
            for (int i = 0; i < shortcuts.Length; i++)
            {
                // The shortcut buttons are placed inactive under the lobby view, named
                // Button_Faster0 and Button_Faster1, each with a "Text_Button_Lobby_Hero" label.
                shortcuts[i] = Engine.Place("Button_Faster" + i, lobby._townLobbyUI.transform, false, typeof(UIButton), typeof(FasterActivetyFunction));
                Engine.Place("Text_Button_Lobby_Hero", shortcuts[i].transform, true, typeof(UILabel));
            }
            lobby.butBoss = WireAll(lobby.butBoss, shortcuts);
            // The binding label sits on its button, which Awake shows or hides.
            GameObject binding = Engine.Place("Button_IDBinding", lobby._townLobbyUI.transform, true);
            lobby.StaticLabelIDBinding = Wire(lobby.StaticLabelIDBinding, Engine.Place("Label", binding.transform, true, typeof(UILabel)).GetComponent<UILabel>());
            // The opening cloud lives under its own root, which the lobby destroys after it plays.
            GameObject cloud = Engine.Place("FxCloud", ngui, true);
            lobby.FxCloudAnimation = Wire(lobby.FxCloudAnimation, Engine.Place("Cloud", cloud.transform, true, typeof(Animation)).GetComponent<Animation>());
            // The unlock effect, whose animation the lobby checks on every show once the opening has ended.
            lobby._effLockOpen.AddComponent<Animation>();
            lobby.gameObject.SetActive(true);
        }

        /// <summary>
        /// The town: "01_town" with its places (a slot per place index), the lobby view, the hero
        /// background view and the castle's floors.
        /// </summary>
        static void PlaceTownMain()
        {
            // The town root is placed inactive and activated after its fields are set, so
            // TownPositionInfo's Awake sets Instance with the real slots in place.
            TownPositionInfo town = Engine.Place("01_town", null, false, typeof(TownPositionInfo)).GetComponent<TownPositionInfo>();
            // There are eight slots, indexed by place index 0 to 7, spaced 10 units apart along x.
            // For example, Place3 stands at (30, 0, 0).
            GameObject[] slots = new GameObject[8];
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i] = Engine.Place("Place" + i, town.transform, true);
                slots[i].transform.position = new Vector3(10f * i, 0f, 0f);
            }
            town.TownObjectPositionObj = WireAll(town.TownObjectPositionObj, slots);
            // Three floors are kept. ShowFloor clamps a grade to 1 to 3, so grade 5 shows the
            // third floor and grade 0 shows the first.
            town.FloorObjs = Keep(town.FloorObjs, 3);
            town.gameObject.SetActive(true);
        }

        /// <summary>
        /// The test map: the main camera (with its motion blur), a 100 x 100 ground whose top is at
        /// y = 0, and the player, which MapTestSceneMain moves with its NavMeshAgent.
        /// </summary>
        static void PlaceMapTest()
        {
            // The camera is placed inactive and tagged MainCamera before activation, so it counts
            // as the main camera from the start.
            GameObject camera = Engine.Place("Main Camera", null, false, typeof(Camera), typeof(MotionBlur));
            camera.tag = "MainCamera";
            camera.SetActive(true);
            GameObject ground = Engine.Place("Ground", null, true, typeof(BoxCollider));
            // The box is 1 unit high and centred at y = -0.5, so its top face lies at y = -0.5 +
            // 0.5 = 0.
            ground.GetComponent<BoxCollider>().size = new Vector3(100, 1, 100);
            ground.transform.position = new Vector3(0, -0.5f, 0);
            // The player carries NavMeshAgent and MapTestSceneMain on one object.
            Engine.Place("Player", null, true, typeof(NavMeshAgent), typeof(MapTestSceneMain));
        }

        /// <summary>
        /// The login calendar (month grid as stage 0, today's reward as stage 1, its day cell a template)
        /// and the prize-draw shop (prize rows copied from a template; the one-draw result under Fx, five
        /// result cards under Fx2).
        /// </summary>
        static void PlaceCalendarAndDraw(UIManager manager, Transform ngui, Transform popup, Transform prefabs)
        {
            // The day cell template is built by DaySlot under Prefabs.
            DailyRewardUISlot cell = DaySlot("DailyRewardUISlot", prefabs);
            // The calendar is placed inactive with a UIPanel for UIManager's _dailyRewardUI field.
            DailyRewardUI daily = Engine.Place("DailyRewardUI", popup, false, typeof(UIPanel), typeof(DailyRewardUI)).GetComponent<DailyRewardUI>();
            manager._dailyRewardUI = Wire(manager._dailyRewardUI, daily.GetComponent<UIPanel>());
            daily._staticLabels = Keep(daily._staticLabels, 3);
            // Two stages are kept: stage 0 is the month grid and stage 1, hidden at first, is
            // today's reward.
            daily._stages = Keep(daily._stages, 2);
            daily._stages[1].SetActive(false);
            daily._dailyRewardPrefab = Wire(daily._dailyRewardPrefab, cell.gameObject);
            daily._titleLabel.transform.SetParent(daily._stages[0].transform, false);
            daily._explainLabel.transform.SetParent(daily._stages[0].transform, false);
            // "Days" serves as both the cells' parent (_dailyPosition) and their UITable.
            GameObject grid = Engine.Place("Days", daily._stages[0].transform, true, typeof(UITable));
            daily._dailyPosition = Wire(daily._dailyPosition, grid);
            daily._dailyRewardPrefabTable = Wire(daily._dailyRewardPrefabTable, grid.GetComponent<UITable>());
            // The two reward cells for stage 1 are built by DaySlot directly under that stage, not
            // copied from the template.
            daily._rewardObjs2 = new[] { DaySlot("Reward1", daily._stages[1].transform), DaySlot("Reward2", daily._stages[1].transform) };
            daily._touchCloseText.transform.SetParent(daily._touchClose.transform, false);
            // The touch-to-close part and the close button both start hidden.
            daily._touchClose.SetActive(false);
            daily._btnClose.gameObject.SetActive(false);
            daily.gameObject.SetActive(true);

            GameObject row = Engine.Place("ShopItem", prefabs, true, typeof(ShopItem));
            DynamicStore store = Engine.Place("DynamicStore", ngui, false, typeof(DynamicStore)).GetComponent<DynamicStore>();
            store.mShopItem = Wire(store.mShopItem, row);
            // ShopGrid takes the Transform of a new UIGrid object, not the grid component.
            store.ShopGrid = Wire(store.ShopGrid, Engine.Place("ShopGrid", store.transform, true, typeof(UIGrid)).transform);
            store.Shop.transform.SetParent(store.Fx.transform, false);
            // Five result cards, Card1 to Card5 and numbered from 1, go under Fx2; the single-draw
            // result sits under Fx.
            Card_01[] cards = new Card_01[5];
            for (int i = 0; i < cards.Length; i++)
                cards[i] = Engine.Place("Card" + (i + 1), store.Fx2.transform, true, typeof(Card_01)).GetComponent<Card_01>();
            store.Cards = WireAll(store.Cards, cards);
            // Both result parts start hidden before the store is activated.
            store.Fx.SetActive(false);
            store.Fx2.SetActive(false);
            store.gameObject.SetActive(true);
        }

        /// <summary>A calendar day cell: weekday, Sunday and today images; its stamp motion starts off.</summary>
        static DailyRewardUISlot DaySlot(string name, Transform parent)
        {
            // The cell is placed inactive and activated only after its images and stamp motion are
            // set.
            DailyRewardUISlot slot = Engine.Place(name, parent, false, typeof(DailyRewardUISlot)).GetComponent<DailyRewardUISlot>();
            // Three day images are kept, in the order weekday, Sunday, today.
            slot._dayImgaes = Keep(slot._dayImgaes, 3);
            slot._dayImgaes[0].spriteName = "day_weekday";
            slot._dayImgaes[1].spriteName = "day_sunday";
            slot._dayImgaes[2].spriteName = "day_today";
            slot._rewardDoneSprite.spriteName = "stamp";
            // The stamp motion is placed inactive, so it starts off.
            GameObject motion = Engine.Place("StampMotion", slot.transform, false, typeof(UISprite));
            motion.GetComponent<UISprite>().spriteName = "stamp_motion";
            slot._rewardDoneObj = Wire(slot._rewardDoneObj, motion);
            slot.gameObject.SetActive(true);
            return slot;
        }

        /// <summary>Points an array field at placed scene objects instead of the blank placeholders it got.</summary>
        static T[] WireAll<T>(T[] placeholders, T[] real) where T : UnityEngine.Object
        {
            // Every blank element is destroyed, whatever the length of the real array.
            foreach (T p in placeholders) Drop(p);
            return real;
        }

        /// <summary>Keeps the first n of an array field's blank placeholders.</summary>
        static T[] Keep<T>(T[] placeholders, int n) where T : UnityEngine.Object
        {
            // Elements from index n on are destroyed. For example, a length-4 array with n = 3
            // loses element 3.
            for (int i = n; i < placeholders.Length; i++) Drop(placeholders[i]);
            // The range returns a new array of the first n elements; if n exceeds the length, it
            // throws ArgumentOutOfRangeException.
            return placeholders[..n];
        }

        /// <summary>Points a field at a placed scene object instead of the blank placeholder it got.</summary>
        static T Wire<T>(T placeholder, T real) where T : UnityEngine.Object
        {
            // The replaced object is destroyed before the real one is returned, so no blank object
            // stays behind in the scene.
            Drop(placeholder);
            return real;
        }

        static void Drop(UnityEngine.Object placeholder)
        {
            // For a component, its whole GameObject is destroyed, not only the component.
            UnityEngine.Object.DestroyImmediate(placeholder is Component c ? c.gameObject : placeholder);
        }
    }
}
