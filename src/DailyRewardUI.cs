/*
 * Shows the monthly login-reward calendar and walks it through a small state machine in
 * SwitchState. When the login result carries a daily reward, Show activates the panel and ShowWait
 * captures the packet, hides the top bar and enters kTodayFirst. That state loads the month's
 * rows, builds one cell per row, stamps the days already claimed and animates today's cell through
 * PlayStamp. TouchClose then moves to kShowReward, which enlarges today's reward, and the next tap
 * reaches kDone. ShowTodayFirst reopens the calendar without animation, and _isFirstTime stops a
 * second build once one succeeds.
 */
using UnityEngine;
using System.Collections;

public class DailyRewardUI : MonoBehaviour
{
    /// <summary>
    /// Number of calendar cells. LoadData accepts a month only with exactly this many rows. A
    /// login_count above it means every cell is already claimed, which picks the second explain
    /// text and leaves no today cell.
    /// </summary>
    public const int MaxDailyReward = 28;

    /// <summary>
    /// Calendar cells picked for the reward view, where index 0 is the cell built for today's
    /// login. Both entries are cleared before each build, so a missing today cell can be detected
    /// afterwards.
    /// </summary>
    private DailyRewardUISlot[] _rewardObjs = new DailyRewardUISlot[2];

    /// <summary>
    /// Single live instance; Awake destroys any later copy.
    /// </summary>
    public static DailyRewardUI Instance;

    public UILabel[] _staticLabels;
    private DailyRewardTableData[] _dailyRewards;

    /// <summary>
    /// Inspector-assigned slots on the second stage. Each copies the row of the matching
    /// _rewardObjs entry for the enlarged reward display.
    /// </summary>
    public DailyRewardUISlot[] _rewardObjs2 = new DailyRewardUISlot[2];

    /// <summary>
    /// Panel lifecycle recorded in _state; kDone reads it to choose which hide to run.
    /// </summary>
    public enum State
    {
        Unknown = 0,
        kTodayFirst,
        kShowReward,
        kShowTodayFirst,
        kDone,
        kComplete,
    }
    State _state;
    public State CurrentState
    {
        get 
        {
            return _state; 
        }
    }

    /// <summary>
    /// Daily-reward part of the login result. Its month selects the table rows, and login_count
    /// says how many days are claimed.
    /// </summary>
    DailyRewardUIData _packetResult;

    public UnityEngine.GameObject[] _stages;
    public UILabel _titleLabel;
    public UILabel _explainLabel;

    public GameObject _dailyRewardPrefab;
    public GameObject _dailyPosition;

    public GameObject _touchClose;
    public UILabel _touchCloseText;

    public UITable _dailyRewardPrefabTable;

    /// <summary>
    /// Blocks Show from restarting while the animated calendar is open; it is cleared again in
    /// Hide.
    /// </summary>
    public bool _isPlay;

    /// <summary>
    /// Stays true until a calendar build succeeds, and both Show and kShowTodayFirst read it.
    /// </summary>
    public bool _isFirstTime;

    public UIButton _btnClose;

    public BoxCollider _colliderPreventClick;

    void Awake()
    {
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        _isPlay = false;
        _isFirstTime = true;
        // The panel stays hidden until Show or ShowTodayFirst activates it.
        gameObject.SetActive(false);
       

    }

    void Start()
    {
        Localization();
    }

    void Localization()
    {
        // Keys pair with _staticLabels by index, so the label order in the inspector must match
        // this order.
        string[] localizationName = new string[] 
        {
            "Text_DailyReqardUI2_RewardExplain", 
            "Text_DailyRewardUI2_SendMail",
            "Text_DailyRewardUI2_TouchNext"
        };

        //Static Labels
        for(int i=0;i<_staticLabels.Length;i++)
        {
            if(_staticLabels[i] != null && localizationName[i] != null)
            {
                _staticLabels[i].text = InGameMessageTable.GetPropertyFromLanguage(localizationName[i]);
            }
            else
            {
                Debug.Log(string.Format("※ Localization Failed : Index [{0}]", i));
            }
        }
    }

    public void Show()
    {
        if(_isFirstTime)
        {
            // Opens only when nothing is already playing and the login result has both a daily
            // reward and its reward flag set.
            if (!_isPlay && ClientSocket.Instance != null && ClientSocket.Instance._loginResult != null &&
                ClientSocket.Instance._loginResult.dailyReward != null && ClientSocket.Instance._loginResult.reward )
            {
                _isPlay = true;
                // The object is activated before the coroutine starts, because Unity cannot run
                // coroutines on an inactive object. Stopping first keeps a single ShowWait
                // running.
                gameObject.SetActive(true);
                StopCoroutine("ShowWait");
                StartCoroutine("ShowWait");
            }
            else if (!_isPlay)
            {
                // With no reward to show, the panel stays hidden and the achievement notice that
                // would follow it is offered at once, but only when the tutorial is cleared or
                // absent.
                gameObject.SetActive(false);

				if(TownLobbyUI.Instance != null)
				{
					if(AchievementUI.Instance != null)
					{
						if(TownLobbyUI.Instance.IsAchieveReward)
						{
                            if (TutorialUI.Instance == null || TutorialUI.Instance.IsClearTutorial())
                            {
						        AchievementUI.Instance.Show(AchievementUI.StageTypeEnum.kNotify);
                            }
						}
					}
				}
            }
        }
    }

    /// <summary>
    /// Reopens the calendar outside the login flow; kShowTodayFirst does the work.
    /// </summary>
    public void ShowTodayFirst()
    {
        gameObject.SetActive(true);
        SwitchState(State.kShowTodayFirst);
    }

    /// <summary>
    /// Unlike Hide, this leaves _isPlay, the top bar and the achievement notice untouched.
    /// </summary>
    public void HideTodayFirst()
    {
        gameObject.SetActive(false);
    }
    IEnumerator ShowWait()
    {
        _packetResult = ClientSocket.Instance._loginResult.dailyReward;

        yield return new WaitForEndOfFrame();

        TopInfoUI.Instance.Hide();

        SwitchState(State.kTodayFirst);
    }

    /// <summary>
    /// Closes the login-flow calendar and restores the top bar. Under the same conditions as Show,
    /// it then chains to the achievement notice.
    /// </summary>
    public void Hide()
    {
        _isPlay = false;
        gameObject.SetActive(false);
        TopInfoUI.Instance.Show();

		if(TownLobbyUI.Instance != null)
		{
			if(AchievementUI.Instance != null)
			{
				if(TownLobbyUI.Instance.IsAchieveReward)
				{
                    if (TutorialUI.Instance == null || TutorialUI.Instance.IsClearTutorial())
                    {
					    AchievementUI.Instance.Show(AchievementUI.StageTypeEnum.kNotify);
                    }
				}
			}
		}
        
    }

    /// <summary>
    /// Each failure path calls SwitchState(kDone) and then breaks, so the outer case never
    /// overwrites the _state that the inner call set.
    /// </summary>
    void SwitchState(State state)
    {
        switch(state)
        {
            case State.Unknown:
                {
                    Debug.Log("Can't switch state [Unknown]");
                }
                break;

            case State.kTodayFirst:
                {
                    

                    // Steps run in order: load the rows, reset _rewardObjs, then create the cells.
                    // CreatePrefabObjs fills _rewardObjs[0] only if a cell position lines up with
                    // login_count.
                    if (LoadData())
                    {
                        //Setup data script
                        _rewardObjs[0] = null;
                        _rewardObjs[1] = null;

                        _stages[0].SetActive(true);
                        // The title format receives the packet's month as {0}.
                        _titleLabel.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("DailyRewardUI_BackTitle_Label"), _packetResult.month);

                        if (MaxDailyReward < _packetResult.login_count)
                        {
                            _explainLabel.text = InGameMessageTable.GetPropertyFromLanguage("DailyRewardUI_Stage1_StateExplain_Label2");
                        }
                        else
                        {
                            _explainLabel.text = InGameMessageTable.GetPropertyFromLanguage("DailyRewardUI_Stage1_StateExplain_Label1");
                        }
                        
                        if (CreatePrefabObjs())
                        {
                            // With a today cell, PlayStamp animates it. Without one, for example
                            // login_count 30 against 28 cells, the panel goes straight to
                            // kComplete and shows the close text.
                            if (_rewardObjs[0] != null || _rewardObjs[1] != null)
                            {
                                StopCoroutine("PlayStamp");
                                StartCoroutine("PlayStamp");
                            }
                            else
                            {
                                SwitchState(State.kComplete);
                                break;
                            }
                        }
                        else
                        {
							Debug.Log("Can't Create prefab Objects");
                            SwitchState(State.kDone);
                            break;
                        }
                    }
                    else
                    {
						Debug.Log("Can't load [DailyReward] table data.");
                        SwitchState(State.kDone);
                        break;
                    }

                    // Reached only on success, so a failed build leaves _isFirstTime true and a
                    // later call can try again.
                    _state = State.kTodayFirst;
                    _isFirstTime = false;
                }
                break;

            case State.kShowReward:
                {
                    _stages[1].SetActive(true);
                    _touchClose.SetActive(true);

                    // Example: with both cells set, the slots sit at x -150 and 150. With only
                    // index 0, slot 0 is centred at x 0 and slot 1 is hidden. Otherwise slot 1 is
                    // centred and slot 0 is hidden.
                    if (_rewardObjs[0] != null && _rewardObjs[1] != null)
                    {
                        _rewardObjs2[0].gameObject.transform.localPosition = new Vector3(-150f, 0f, 0f);
                        _rewardObjs2[1].gameObject.transform.localPosition = new Vector3(150f, 0f, 0f);
                        _rewardObjs2[0].Setup(_rewardObjs[0].SlotInfo);
                        _rewardObjs2[1].Setup(_rewardObjs[1].SlotInfo);

                    }
                    else if (_rewardObjs[0] != null)
                    {
                        _rewardObjs2[1].gameObject.SetActive(false);
                        _rewardObjs2[0].gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                        _rewardObjs2[0].Setup(_rewardObjs[0].SlotInfo);
                    }
                    else
                    {
                        _rewardObjs2[0].gameObject.SetActive(false);
                        _rewardObjs2[1].gameObject.transform.localPosition = new Vector3(0f, 0f, 0f); ;
                        _rewardObjs2[1].Setup(_rewardObjs[1].SlotInfo);

                    }

                    _state = State.kShowReward;
                }
                break;

            case State.kShowTodayFirst:
                {
                    // The first opening builds the calendar from the login result and stamps
                    // today's cell at once, with no PlayStamp delay. It then shows the close
                    // button and disables the click blocker.
                    if (_isFirstTime)
                    {
                        if (ClientSocket.Instance != null && ClientSocket.Instance._loginResult != null && ClientSocket.Instance._loginResult.dailyReward != null)
                        {
                            _packetResult = ClientSocket.Instance._loginResult.dailyReward;

                            if (LoadData())
                            {
                                //Setup data script
                                _stages[0].SetActive(true);
                                _titleLabel.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("DailyRewardUI_BackTitle_Label"), _packetResult.month);

                                if(MaxDailyReward < _packetResult.login_count)
                                {
                                    _explainLabel.text = InGameMessageTable.GetPropertyFromLanguage("DailyRewardUI_Stage1_StateExplain_Label2");
                                }
                                else
                                {
                                    _explainLabel.text = InGameMessageTable.GetPropertyFromLanguage("DailyRewardUI_Stage1_StateExplain_Label1");
                                }

                                if (CreatePrefabObjs())
                                {
                                    if (_rewardObjs[0] != null)
                                    {
                                        _rewardObjs[0].SwitchState(DailyRewardUISlot.State.kStamp);
                                    }

                                    if (_btnClose != null && !_btnClose.gameObject.activeSelf)
                                    {
                                        _btnClose.gameObject.SetActive(true);
                                    }

                                    if (_colliderPreventClick != null && _colliderPreventClick.enabled)
                                    {
                                        _colliderPreventClick.enabled = false;
                                    }

                                    _isFirstTime = false;
                                }
                                else
                                {
                                    NativeDebug.LogError("Can't Create prefab Objects");
                                    SwitchState(State.kDone);
                                    break;
                                }

                                
                            }
                            else
                            {
                                SwitchState(State.kDone);
                                break;
                            }
                        }
                        else
                        {
                            SwitchState(State.kDone);
                            break;
                        }
                    }
                    else
                    {
                        // The calendar is already built, so this returns to the first stage and
                        // re-applies the same stamp and button state.
                        _stages[0].SetActive(true);
                        _stages[1].SetActive(false);

                        if (_rewardObjs[0] != null)
                        {
                            _rewardObjs[0].SwitchState(DailyRewardUISlot.State.kStamp);
                        }

                        if (_btnClose != null && !_btnClose.gameObject.activeSelf)
                        {
                            _btnClose.gameObject.SetActive(true);
                        }

                        if (_colliderPreventClick != null && _colliderPreventClick.enabled)
                        {
                            _colliderPreventClick.enabled = false;
                        }
                    }


                    // Skipped on every failure break, so kDone sees the state from before this
                    // call.
                    _state = state;
                }
                break;

            case State.kDone:
                {
                    // Openings from ShowTodayFirst close with HideTodayFirst, so the login-flow
                    // cleanup in Hide does not run for them.
                    if (_state != State.kShowTodayFirst)
                    {
                        Hide();
                    }
                    else
                    {
                        HideTodayFirst();
                    }
                    _state = State.kDone;
                }
                break;
            case State.kComplete:
                {
                    _touchClose.SetActive(true);
                    _touchCloseText.text = InGameMessageTable.GetPropertyFromLanguage("DailyREwardUI_Stage1_TouchClose_Text");
                    _state = State.kComplete;
                }
                break;

            // Only reached for values outside the enum.
            default:
                {
                    _state = State.Unknown;
                }
                break;
        }
    }

    void OnUpdateStart()
    {

    }

    void OnUpdateFinish()
    {

    }

    /// <summary>
    /// Returns true only when exactly MaxDailyReward rows match the packet month, have UseData 1
    /// and have a nonzero LoginCount. _dailyRewards keeps those rows in table order.
    /// </summary>
    private bool LoadData()
    {
        if (Table<DailyRewardTableData>.DataList != null)
        {
            _dailyRewards = System.Array.FindAll(Table<DailyRewardTableData>.DataList, day => day.Monthly == _packetResult.month && day.UseData == 1 && day.LoginCount != 0);
            int dailyRewardsCount = _dailyRewards.Length;

            if ( 0 >= dailyRewardsCount || dailyRewardsCount != MaxDailyReward  )
            {
                Debug.Log(string.Format("Not Enough dailyReward Datas (Require {0} Datas) : Have [{1}] Datas", MaxDailyReward, dailyRewardsCount));
                return false;
            }
            
            return true;
        }
        else
        {
			Debug.Log("DailyRewardTable Data is null");
            return false;
        }
    }

    /// <summary>
    /// Instantiates one cell per non-null row under _dailyPosition. Each cell's position in the
    /// array, not its LoginCount, is compared with login_count.
    /// </summary>
    private bool CreatePrefabObjs()
    {
        if (_dailyRewardPrefab != null && _dailyPosition != null && 0 < _dailyRewards.Length)
        {
            GameObject obj;
            DailyRewardUISlot slotInfo;

            int num = MaxDailyReward; //28
            int index = 0;
            if (_dailyRewards.Length < num)
            {
                num = _dailyRewards.Length;
            }

            for (int i= 0; i < _dailyRewards.Length; i++ )
            {
                if(_dailyRewards[i] != null)
                {
                    obj = NGUITools.AddChild(_dailyPosition, _dailyRewardPrefab);
                    slotInfo = obj.GetComponent<DailyRewardUISlot>();
                    slotInfo.Setup(_dailyRewards[i]);

                    // Example with login_count 5: positions 0 to 3 (days 1 to 4) get the stamp,
                    // position 4 becomes today's cell and _rewardObjs[0], and positions 5 to 27
                    // stay normal.
                    if (index + 1 < _packetResult.login_count)
                    {
                        slotInfo.SwitchState(DailyRewardUISlot.State.kStamp);
                    }
                    else if (index + 1 == _packetResult.login_count)
                    {
                        _rewardObjs[0] = slotInfo;
                        slotInfo.SwitchState(DailyRewardUISlot.State.kToday);
                    }
                    // The index advances only for non-null rows, so a skipped row shifts every
                    // later cell one place earlier.
                    ++index;
                }
            }       
        }
        else
        {
			Debug.Log("Prefab and position problem");
            return false;
        }

        // Lays out the newly added children in the table; this must run after all cells are
        // created.
        _dailyRewardPrefabTable.Reposition();

        return true;
    }

    void ClearStage()
    {
        if(_stages != null)
        {
            for (int i = 0; i < _stages.Length; i++)
            {
                _stages[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Keeps the calendar on screen for one second, activates the today cell's stamp object, waits
    /// two more seconds, then shows the touch area. With no today cell, only the one-second wait
    /// applies.
    /// </summary>
    IEnumerator PlayStamp()
    {
        yield return new WaitForSeconds(1f);

        if(_rewardObjs[0] != null)
        {
            _rewardObjs[0].PlayDailyStampMotion();

            yield return new WaitForSeconds(2f);
        }

        _touchClose.SetActive(true);

        yield return true;
    }

    public void TouchClose()
    {
        // Does nothing unless a second stage exists, because its active flag decides the next
        // step.
        if (_stages != null && 1 < _stages.Length && _stages[1] != null)
        {
            if (_touchClose != null)
            {
                _touchClose.SetActive(false);
            }

            // A lobby opening, a calendar with no today cell or a second tap closes. A first tap
            // after the login stamp shows the reward view.
            if (_state == State.kShowTodayFirst || _state == State.kComplete || _stages[1].activeSelf)
            {
                SwitchState(State.kDone);
            }
            else
            {
                SwitchState(State.kShowReward);
            }
        }
    }
}
