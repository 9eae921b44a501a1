/*
 * Runs the hero team screen. Show activates the panel and restarts WaitUntilShowUI, which picks a
 * team number, waits for the end of the frame, selects that tab, sets up the panel and sets the
 * top bar state for the current content type. Send_C2S_Hero_Team resolves and checks the party
 * index, clears HeroTeamUI's _isUpdate and sends the parties. WaitUntilRecvData then polls that
 * flag and, once it is true, stores the selected party and switches the team tab. Team numbers are
 * 1-based in the UI and 0-based in the inventory data and packets.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Hero team State 
/// </summary>
public class HeroUIStateTeam : HeroUIStateBase
{
    public enum SellType : int
    {
        kSuccess = 0,
        kNotForSale,
    }
    public enum LocalState : int
    {
        Unknown = 0,
        kParty,
        kMember,
        kSell
    }

    public static HeroUIStateTeam Instance;                 // 싱글톤

    public HeroUIManager			_manager;
    public HeroUITeam				_ui;
    public HeroUIShareList			_uiShareList;
    public bool					_isUpdate;
    private int							_selectParty;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }
    // Use this for initialization
    protected override void Start()
    {
        base.Start();

        if (HeroTeamUI.Instance != null)
        {
            HeroTeamUI.Instance.Start();
        }
        // While _isFirstShow is true, WaitUntilShowUI opens the team saved in the inventory data
        // rather than the one last chosen in HeroTeamUI.
        _ui._isFirstShow = true;
    }

    public override void Show()
    {
        base.Show();
        _ui.gameObject.SetActive(true);

        // Stopping by name before starting keeps only one WaitUntilShowUI running when Show is
        // called again quickly.
        StopCoroutine("WaitUntilShowUI");
        StartCoroutine("WaitUntilShowUI");
    }

    IEnumerator WaitUntilShowUI()
    {
        if (_manager != null && _ui != null && _uiShareList != null && IsActive())
        {
            // teamNum runs from 1 up and selects tab teamNum - 1. For example, selectPartyNumber 0
            // gives team 1 and tab 0.
            int teamNum = 1;

            if (_ui._isFirstShow)
            {
                teamNum = HeroInven.Instance.HeroInvenData.selectPartyNumber + 1;
                if (HeroTeamUI.Instance != null)
                {
                    HeroTeamUI.Instance.SetSelectTeam(teamNum);
                }
                else if (HeroUIManager.Instance != null)
                {
                    HeroUIStateBase teamState = HeroUIManager.Instance.GetState(HeroUIConst.StateType.kTeam);
                    
                    if(teamState != null)
                        ((HeroTeamUI)(object)teamState).SetSelectTeam(teamNum);
                }
            }
            else if (HeroTeamUI.Instance != null)
            {
                teamNum = HeroTeamUI.Instance.GetSelectTeam();
            }

            // Tab selection and Setup wait until the end of the frame in which the panel was
            // activated.
            yield return new WaitForEndOfFrame();
            _ui._tabs[teamNum - 1].value = true;

            _ui.Setup(teamNum);

            if (HeroUIManager.Instance != null && TopInfoUI.Instance != null)
            {
                HeroUIConst.StateType state = HeroUIManager.Instance.GetState();

                // The share list is shown only in the team state. The top bar changes for every
                // state under the hero content type, but only in the team state for the other
                // content types.
                if (state == HeroUIConst.StateType.kStateTeam)
                {
                    _uiShareList.Show();
                    _uiShareList._ui.Setup();
                }

                if (HeroUIManager.Instance._contentType == HeroUIConst.ContentType.kHero)
                {
                    TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUITeam);
                }

                else if (HeroUIManager.Instance._contentType == HeroUIConst.ContentType.kAdv)
                {
                    if (state == HeroUIConst.StateType.kStateTeam)
                    {
                        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIAdvTeam);
                    }
                }
                else if (HeroUIManager.Instance._contentType == HeroUIConst.ContentType.kPvpTeam)
                {
                    if (state == HeroUIConst.StateType.kStateTeam)
                    {
                        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIPvpTeamTeam);
                    }
                }
                else if (HeroUIManager.Instance._contentType == HeroUIConst.ContentType.kPvpArena)
                {
                    if (state == HeroUIConst.StateType.kStateTeam)
                    {
                        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIPvpArenaTeam);
                    }
                }
                else if (HeroUIManager.Instance._contentType == HeroUIConst.ContentType.kTownBattle)
                {
                    if (state == HeroUIConst.StateType.kStateTeam)
                    {
                        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUITownBattleTeam);
                    }
                }
            } 
        }

        yield break;
    }

    public override void Hide()
    {
        if (_manager != null && _ui != null && _uiShareList != null && IsActive())
        {
            base.Hide();

            TopInfoUI.Instance.Hide();
            _uiShareList.Hide();
            NGUITools.SetActiveSelf(_ui.gameObject, false);
        }
    }

    // ------------------------------------------------------
    // packet
    // ------------------------------------------------------
    public void Send_C2S_Hero_Team(int selectParty, int[][] party)
    {
        if (selectParty == -1)
        {
            if (HeroInven.Instance != null)
            {
                // party가 존재하는 경우에는 현재 선택된 파티(HeroInven.Instance.HeroInvenData.selectPartyNumber)로, 
                // 존재하지 않는 경우에는 파티1로...
                int currentParty = HeroInven.Instance.HeroInvenData.selectPartyNumber;
                // Example: selectPartyNumber 2 with party[2][0] = 0 falls back to party 0, while
                // party[2][0] = 57 keeps party 2. An out-of-range number also falls back to 0. If
                // HeroInven.Instance is null, _selectParty keeps its previous value.
                if (currentParty < 0 || currentParty >= party.Length || party[currentParty][0] <= 0)
                    selectParty = 0;
                else
                    selectParty = currentParty;

                _selectParty	= selectParty;
            }
        }
        // 팀은 0, 1, 2로만 보내야 한다.
        else if (0 <= selectParty && selectParty <= 2)
        {
            _selectParty	= selectParty;

        }
        else
        {
            Debug.Log(string.Format("Must selectParty is -1 or 0~2 : [{0}]", selectParty));

            return;
        }

        // 선택된 팀의 첫번째 팀원은 공격팀으로 설정되기 때문에, 첫번째 팀원의 UID는 존재하여야만 한다.
        if (party[_selectParty][0] <= 0)
        {
            Debug.Log(string.Format("Must party's first member is not 0 : [{0}]", party));

            return;
        }    

        // This class never sets the flag back; WaitUntilRecvData waits until it becomes true.
        HeroTeamUI.Instance._isUpdate = false;

        CPacket packet 		= new CPacket();
        C2S_Hero_Team myPacket 		= new C2S_Hero_Team();

        myPacket.team 		= _selectParty;
        myPacket.party 		= party;

        packet.AddBsonPacket<C2S_Hero_Team>(myPacket, PacketType.Hero_Team);

        ClientSocket.Instance.SendPacketWaitRequest(packet);

        // Restarted by name, so only one waiter runs per send.
        StopCoroutine("WaitUntilRecvData");
        StartCoroutine("WaitUntilRecvData");
    }
    //-119을 받았을 때 딜레이 구현하기 위해서...
    IEnumerator WaitUntilRecvData()
    {
        // Checks every 0.5 seconds. The chosen party is saved and the tab changed only after the
        // flag turns true.
        while (!HeroTeamUI.Instance._isUpdate)
        {
            yield return new WaitForSeconds(0.5f); 
        }
        //HeroTeamUI.Instance._isUpdate가 완료되는 지점

        if (HeroInven.Instance != null)
        {
            if (0 <= _selectParty && _selectParty <= 2)
            {
                HeroInven.Instance.HeroInvenData.selectPartyNumber = _selectParty;

                // teamChange takes the 1-based team number.
                _ui.teamChange(_selectParty + 1);
            }
            else
            {
                Debug.Log(string.Format("Only party range between 0 and 2 : [{0}]", _selectParty));
            }
        }
        else
        {
            Debug.Log("Not found HeroInven's Instance");
        }
    }

    /// <summary>
    /// Clears this class's own _isUpdate, not the HeroTeamUI flag that WaitUntilRecvData polls.
    /// </summary>
    public void OnUpdate()
    {
        _isUpdate = false;
    }
}
