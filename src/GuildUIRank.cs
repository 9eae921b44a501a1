/*
 * Shows guild rankings in two tabs, member position (type 0) and PVP (type 1), loaded from the
 * server in pages of 50 entries. Tab buttons reset the window and call Send_Guild_Rank.
 * Recv_Guild_Rank keeps the reply in m_GuildRank, opens the panel when it is closed, and rebuilds
 * the five recycled slots when the tab has changed. While the list scrolls, UIWrapContent calls
 * UpdateGuildItem, whose coroutine maps each row into the loaded page. At either edge of the page
 * it requests the next or previous page and waits on IsRecvRank.
 */
using System;
using System.Collections;
using UnityEngine;

public class GuildUIRank : MonoBehaviour {

    #region 变量
    /// <summary>
    /// Number of recycled row objects in MemberArray; a list no longer than this needs no wrapping.
    /// </summary>
    private const int c_MaxGuildMemberItem = 5;

    public UILabel LabelGuildRewad;         //奖励
    public UILabel LabelGuildPVPRank;       //pvp排名
    public UILabel LabelGuildRank;          //公会排名

    public UIScrollView MemberScrollView;   //滚动列表公会成员
    public UIWrapContent WrapContent;

    public GuildUIItem[] MemberArray;           //公会成员拥有者
    public GuildUIItem OwnMember;               //自己公会
    public UIButton BtnGetReward;                 //领取奖励按钮

    public UIToggle ToggleGuildReward;
    public UIToggle ToggleGuildPVPRank;
    /// <summary>
    /// UpdateRankGuildItem reads guildMember at realindex - m_StartPos, so this must hold the page
    /// that starts at m_StartPos.
    /// </summary>
    private S2C_Guild_Rank m_GuildRank = null;//公会排名信息
    private static GuildUIRank m_Instance = null;

    /// <summary>
    /// Zero-based window of the loaded page, always 50 entries wide (m_EndPos = m_StartPos + 49);
    /// Send_Guild_Rank adds one to each bound before sending.
    /// </summary>
    private int m_StartPos = 0;                 //起始位置
    private int m_EndPos = 49;                  //结束位置
    private int m_Type = 0;//0.成员职位排名  1.pvp排名

    /// <summary>
    /// Captured on the first AddMemberItem call and restored by ResetView, so each rebuilt list
    /// starts from the top.
    /// </summary>
    private Vector2 m_InitOffSet = Vector2.zero;//最初位置的偏移量
    private bool b_IsFristShow = false;

    /// <summary>
    /// Tab of the items currently built; Recv_Guild_Rank rebuilds only when this differs from
    /// m_Type.
    /// </summary>
    private int m_LastType = 0;
    #endregion

    /*成员职位排名*/
    private int m_AppointRankNum = 0;       //保存职位信息

    /// <summary>
    /// Set by each rank reply, a refused one too; the paging coroutine waits on it.
    /// </summary>
    public bool IsRecvRank = false;
    /// <summary>
    /// Set after a forward page load so that the backward check later in the same coroutine call is
    /// skipped.
    /// </summary>
    private bool b_IsRunIn = false;//在列表中
    public static GuildUIRank Instance {
        get {
            return m_Instance;
        }
    }

    void Awake()
    {
        if (m_Instance == null) {
            m_Instance = this;
        }
        // Every Guild_Rank reply, whether from a tab click or from paging, arrives in
        // Recv_Guild_Rank.
        PacketManager.Instance.AddPacket(PacketType.Guild_Rank, new EventHandler(Recv_Guild_Rank));
        // Each recycled row the wrap content moves is refilled through UpdateGuildItem.
        WrapContent.onInitializeItem = UpdateGuildItem;
        // Hide puts back the recorded rank, so a rank already loaded is recorded first.
        if (SociatyInfo.Instance.GuildInfo != null) {
            m_AppointRankNum = SociatyInfo.Instance.GuildInfo.Guild.RankNum;
        }
        Hide();

        LabelGuildRank.text = InGameMessageTable.GetPropertyFromLanguage("GuildRanking_TopTips");//公会的排名为最近24小时的排名
        LabelGuildPVPRank.text = InGameMessageTable.GetPropertyFromLanguage("GuildRanking_TopTips2");//每个公会根据8天内的PVP记录进行实时排名
    }

    /// <summary>
    /// 发送消息 -- 公会排名
    /// </summary>
    public void Send_Guild_Rank()
    {
        // Example: the first window (m_StartPos 0, m_EndPos 49) is sent as positions 1 to 50, and
        // the second as 51 to 100.
        CPacket packet = new CPacket();
        var msg = new C2S_Guild_Rank();
        msg.Type = m_Type;
        msg.startPos = m_StartPos + 1;
        msg.endPos = m_EndPos + 1;
        MemberScrollView.currentMomentum = Vector3.zero;
        packet.AddBsonPacket(msg, PacketType.Guild_Rank);
        ClientSocket.Instance.SendPacket(packet);

    }

    /// <summary>
    /// 接收消息 -- 公会排名
    /// </summary>
    /// <param name="packet"></param>
    private void Recv_Guild_Rank(CPacket packet)
    {
        S2C_Guild_Rank msg = packet.GetBsonPacket<S2C_Guild_Rank>();
        if (msg.result == 0) {
            // Releases the wait loop in UpdateRankGuildItem.
            IsRecvRank = true;
            m_GuildRank = msg;
            // Show fills the slots from m_GuildRank itself, so it must run after the assignment
            // above.
            if (!gameObject.activeInHierarchy) {
                Show();
            }
            //直接保存PVP排名信息
            if (m_Type == 1) {
                // A PVP reply writes the guild's PVP rank and scores into the shared guild record
                // in SociatyInfo.
                SociatyInfo.Instance.GuildInfo.Guild.RankNum = msg.OwnPVPRankGrade;
                SociatyInfo.Instance.GuildInfo.Guild.AttackScore = msg.AttackScore;
                SociatyInfo.Instance.GuildInfo.Guild.DefendScore = msg.DefendScore;
                SociatyInfo.Instance.GuildInfo.Guild.PvpScore = msg.PvpScore;

            } else {
                // m_AppointRankNum holds the position-tab rank saved in Awake and Show, so a
                // type-0 reply undoes the rank written by an earlier PVP reply.
                SociatyInfo.Instance.GuildInfo.Guild.RankNum = m_AppointRankNum;
            }
            // Items are rebuilt only when the tab changes; paging within one tab is filled by
            // UpdateRankGuildItem.
            if (m_LastType != m_Type) {
                // ResetView returns the list to the top before AddMemberItem fills the first slots
                // for the new tab; ResetUI then writes the first entries again.
                ResetView();
                AddMemberItem(m_GuildRank.guildMember);
                ResetUI();
                m_LastType = m_Type;
                SetOwnGuild();
            }
        } else {
            // Releases the wait loop too, which then keeps the page already loaded.
            IsRecvRank = true;
            Debug.LogError("guild rank error log :" + msg.result);
        }
    }

    /// <summary>
    /// 设置自己的公会信息
    /// </summary>
    void SetOwnGuild()
    {
        // Searches only the loaded page for the player's own guild by UID; Array.Find gives null
        // when the guild is not in this page.
        OwnMember.SetMyItem(Array.Find(m_GuildRank.guildMember, (item => item.UID == SociatyInfo.Instance.GuildInfo.Guild.UID)), false);
        OwnMember.ShowAppoint(m_Type == 0);
    }


    /// <summary>
    /// 设置领奖按钮不可用
    /// </summary>
    public void SetDisableRewardBtn()
    {
        // Both the look and the collider are changed, so the button neither appears active nor
        // takes clicks. Clearing the reward flags keeps AddMemberItem from enabling it again on
        // later refreshes.
        BtnGetReward.SetState(UIButtonColor.State.Disabled, true);
        BtnGetReward.collider.enabled = false;
        SociatyInfo.Instance.GuildInfo.IsGetPVPReward = false;
        SociatyInfo.Instance.GuildInfo.IsNewwarReward = false;
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        // Reads m_GuildRank below, so a reply must already be stored; Recv_Guild_Rank calls this
        // only after storing a successful one.
        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kGuildRank);
        gameObject.SetActive(true);
        GuildUIWithJoin.Instance.HideJoinObj();
        AddMemberItem(m_GuildRank.guildMember);
        SetOwnGuild();
        //机型离线的时候保存原来的排名
        if (SociatyInfo.Instance.GuildInfo != null) {
            m_AppointRankNum = SociatyInfo.Instance.GuildInfo.Guild.RankNum;
        }
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        // Returns to the position tab in both m_Type and the toggles, so the next opening starts
        // there.
        m_Type = 0;
        ToggleGuildReward.value = true;
        ToggleGuildPVPRank.value = false;
        MemberScrollView.DisableSpring();
        // A page wait that the hide stops leaves scrolling off; it comes back here.
        MemberScrollView.enabled = true;
        // ResetData restores the first-page window, and ResetView moves the list back to the top.
        ResetData();
        ResetView();
        gameObject.SetActive(false);
        MemberScrollView.gameObject.SetActive(false);
        //离开界面保存旧的排名
        if (SociatyInfo.Instance.GuildInfo != null) {
            SociatyInfo.Instance.GuildInfo.Guild.RankNum = m_AppointRankNum;
        }
    }

    /// <summary>
    /// 重新设置数据
    /// </summary>
    private void ResetData()
    {
        // Rows use zero or negative indexes, so maxIndex 0 lets the list reach the top row again.
        m_StartPos = 0;
        m_EndPos = 49;
        WrapContent.maxIndex = 0;
        
    }

    /// <summary>
    /// 添加公会成员
    /// </summary>
    private void AddMemberItem(GuildMessage[] members)
    {
        //PVP排名
        if (m_Type == 1) {
            // The reward button is shown only on the PVP tab and takes clicks only while
            // IsNewwarReward is set.
            BtnGetReward.gameObject.SetActive(true);
            if (SociatyInfo.Instance.GuildInfo.IsNewwarReward) {
                BtnGetReward.SetState(UIButtonColor.State.Normal, true);
                BtnGetReward.collider.enabled = true;

            } else {
                BtnGetReward.SetState(UIButtonColor.State.Disabled, true);
                BtnGetReward.collider.enabled = false;
            }
        } else {
            BtnGetReward.gameObject.SetActive(false);
            BtnGetReward.SetState(UIButtonColor.State.Disabled, true);
            BtnGetReward.collider.enabled = false;
        }
        int i = 0;
        //公会成员
        if (members != null) {

            // An empty page hides the list and returns before the slots below are hidden or the
            // initial clip offset is recorded.
            if (members.Length == 0) {
                MemberScrollView.gameObject.SetActive(false);
                return;
            } else {
                MemberScrollView.gameObject.SetActive(true);
                WrapContent.enabled = true;
                // Fills at most five slots; the wrap content recycles them for the rows further
                // down.
                for (i = 0; i < c_MaxGuildMemberItem && i < members.Length; i++) {
                    MemberArray[i].SetItem(members[i], false);
                    MemberArray[i].ShowAppoint(m_Type == 0);
                    //显示对应得数据
                    MemberArray[i].gameObject.SetActive(true);
                }

                // Five or fewer rows fit without recycling, so wrapping is turned off.
                if (members.Length <= c_MaxGuildMemberItem) {
                    WrapContent.enabled = false;
                }
                // Example: 50 entries give minIndex -50, one row past the last entry (index 49),
                // and reaching that row makes UpdateRankGuildItem load the next page. A shorter
                // page of 30 entries gives -29, which ends at its last entry.
                if (members.Length == 50) {
                    WrapContent.minIndex = -(members.Length);
                } else {
                    WrapContent.minIndex = -(members.Length - 1);
                }
            }

        } else {
            WrapContent.enabled = false;
        }
        // Hides the slots after the filled ones, or all five when members is null.
        for (; i < c_MaxGuildMemberItem; i++) {
            MemberArray[i].gameObject.SetActive(false);
        }
        // The offset is taken from the first list only, before any scrolling, and ResetView
        // returns to it later.
        if (!b_IsFristShow) {
            b_IsFristShow = true;
            m_InitOffSet = MemberScrollView.panel.clipOffset;
        }
      
    }

    /// <summary>
    /// 更新公会item
    /// </summary>
    /// <param name="temp"></param>
    /// <param name="index"></param>
    /// <param name="realindex"></param>
    public void UpdateGuildItem(GameObject temp, int index, int realindex)
    {
        // The refill runs as a coroutine because it may have to wait for a page reply.
        StartCoroutine(UpdateRankGuildItem(temp, index, realindex));
    }

    /// <summary>
    /// 更新公会列表条目
    /// </summary>
    /// <param name="temp"></param>
    /// <param name="index"></param>
    /// <param name="realindex"></param>
    /// <returns></returns>
    public IEnumerator UpdateRankGuildItem(GameObject temp, int index, int realindex)
    {
        // Row indexes run from maxIndex down to minIndex and are all zero or negative, so the
        // absolute value is the zero-based position in the whole ranking.
        realindex = Mathf.Abs(realindex);//正数化
        if (m_GuildRank == null) {
            Debug.LogError("the Guild_Pvp_Room_Info is error");
            yield break;
        }
        b_IsRunIn = false;

        //向上滑动
        if (m_GuildRank.guildMember.Length == 50 && realindex > m_StartPos + m_GuildRank.guildMember.Length - 1) {
            // Forward paging runs only when the loaded page is full and the row lies past its last
            // entry. Example: with m_StartPos 0, row 50 > 49, so the window moves to 50..99 and
            // positions 51..100 are requested.
            Debug.LogError("end  and index :" + realindex);
            //返回数据未满从请求
            S2C_Guild_Rank loadedRank = m_GuildRank;
            int loadedStartPos = m_StartPos;
            m_StartPos = m_StartPos + 50;
            m_EndPos = m_StartPos + 49;
            IsRecvRank = false;
            Send_Guild_Rank();
            // Scrolling and wrapping stay off while waiting, so no other row can start a request.
            MemberScrollView.enabled = false;
            WrapContent.enabled = false;
            // Every reply sets IsRecvRank; the loop keeps waiting until one arrives.
            while (!IsRecvRank) {
                yield return new WaitForEndOfFrame();
            }
            MemberScrollView.enabled = true;
            WrapContent.enabled = true;
            // A refused page leaves the loaded page, its position and its window as they were.
            if (m_GuildRank == loadedRank) {
                m_StartPos = loadedStartPos;
                m_EndPos = m_StartPos + 49;
                yield break;
            }
            // Example: a full second page with m_StartPos 50 gives minIndex -100 and maxIndex -50.
            // A short page of 20 gives minIndex -69 and maxIndex -49.
            if (m_GuildRank.guildMember.Length == 50) {
                WrapContent.minIndex = -(m_StartPos + m_GuildRank.guildMember.Length);
                WrapContent.maxIndex = WrapContent.minIndex + 50;
            } else {
                WrapContent.minIndex = -(m_StartPos + m_GuildRank.guildMember.Length - 1);
                WrapContent.maxIndex = WrapContent.minIndex + m_GuildRank.guildMember.Length;
                // A page of five or fewer rows has maxIndex raised by the number of unused slots.
                // Example: 3 rows give -52 + 3 + 2 = -47.
                if (m_GuildRank.guildMember.Length <= c_MaxGuildMemberItem) {
                    WrapContent.maxIndex += c_MaxGuildMemberItem - m_GuildRank.guildMember.Length;
                }
            }
            // maxIndex is capped at 0, the top of the whole ranking.
            if (WrapContent.maxIndex >= 0) {
                WrapContent.maxIndex = 0;
            }
            b_IsRunIn = true;

        }
        //向下的收到数据后继续往下滑动
        if (m_GuildRank.guildMember.Length <= 50 && realindex == -WrapContent.maxIndex && !b_IsRunIn && realindex > 0) {
            // Backward paging runs when the row reaches the top edge of the window (-maxIndex) and
            // is above position 0. Example: with m_StartPos 50 and maxIndex -50, row 50 moves the
            // window back to 0..49; a start below 0 is clamped.
            Debug.LogError("begin  and index :" + realindex);
            //返回数据未满从请求
            S2C_Guild_Rank loadedRank = m_GuildRank;
            int loadedStartPos = m_StartPos;
            m_StartPos = m_StartPos - 50;
            if (m_StartPos < 0) {
                m_StartPos = 0;
            }
            m_EndPos = m_StartPos + 49;
            IsRecvRank = false;
            Send_Guild_Rank();
            MemberScrollView.enabled = false;
            WrapContent.enabled = false;
            while (!IsRecvRank) {
                yield return new WaitForEndOfFrame();
            }
            MemberScrollView.enabled = true;
            WrapContent.enabled = true;
            if (m_GuildRank == loadedRank) {
                m_StartPos = loadedStartPos;
                m_EndPos = m_StartPos + 49;
                yield break;
            }
            if (m_GuildRank.guildMember.Length == 50) {
                WrapContent.minIndex = -(m_StartPos + m_GuildRank.guildMember.Length);
            } else {
                WrapContent.minIndex = -(m_StartPos + m_GuildRank.guildMember.Length - 1);
            }
            // Example: returning to a full first page gives minIndex -50 and maxIndex 0.
            WrapContent.maxIndex = WrapContent.minIndex + 50;
            if (WrapContent.maxIndex >= 0) {
                WrapContent.maxIndex = 0;
            }
        }
        // Only slots 0..4 are refilled, and the entry used is the row's position minus the page
        // start.
        if (temp != null) {
            if (index < c_MaxGuildMemberItem) {
                // A row outside the loaded page throws on the array index, and that slot is then
                // hidden.
                try {
                    MemberArray[index].SetItem(m_GuildRank.guildMember[realindex - m_StartPos], false);
                    MemberArray[index].ShowAppoint(m_Type == 0);
                } catch (Exception) {
                    MemberArray[index].gameObject.SetActive(false);
                    Debug.LogError("index :" + index + "  realindex  :" + realindex);
                }
            }
        }
    }

    //职位排名按钮
    public void OnClickAppointRankClick()
    {
        // A player no longer in a guild gets a message, and no request is sent.
        if (!SociatyInfo.Instance.IsInGuild) {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildExpelError"));
            return;
        }
        // Switching to the position tab always restarts at the first page.
        m_Type = 0;
        ResetData();
        Send_Guild_Rank();
    }

    //防守排名按钮
    public void OnClickPvpRankClick()
    {
        if (!SociatyInfo.Instance.IsInGuild) {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildExpelError"));
            return;
        }
        // The PVP tab requires the guild level that NewGuildBattle_Lev sets in the global table.
        if (SociatyInfo.Instance.GuildInfo.Guild.Level < Table<GlobalTableData>.GetProperty("NewGuildBattle_Lev").Note) {
            //恢复职位界面不变
            ToggleGuildReward.value = true;
            ToggleGuildPVPRank.value = false;
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildRanking_TopTips3"));
            return;
        }
        m_Type = 1;
        ResetData();
        Send_Guild_Rank();
    }

    /// <summary>
    /// 重置UI
    /// </summary>
    private void ResetUI()
    {
        // Bounded by both the slot count and the page length.
        for (int i = 0; i < MemberArray.Length && i < m_GuildRank.guildMember.Length; i++) {
            MemberArray[i].SetItem(m_GuildRank.guildMember[i], false);
            MemberArray[i].ShowAppoint(m_Type == 0);
        }
    }

    /// <summary>
    /// 重置试图
    /// </summary>
    private void ResetView()
    {
        // Wrapping is off while the panel returns to the recorded offset and y 0. The slots are
        // then laid out afresh, and wrapping is turned back on.
        WrapContent.enabled = false;
        if (MemberScrollView.panel != null) {
            MemberScrollView.panel.clipOffset = m_InitOffSet;
        }
        MemberScrollView.transform.localPosition = new Vector3(MemberScrollView.transform.localPosition.x, 0, 0);
        MemberScrollView.restrictWithinPanel = true;
        WrapContent.ResetChildPositions();
        WrapContent.enabled = true;
    }
    /// <summary>
    /// 领取PVP奖励 
    /// </summary>
    public void OnClickGetReward()
    {
        if (!SociatyInfo.Instance.IsInGuild) {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildExpelError"));
            return;
        }
        // Only the guild check happens here; GuildPVPInfo sends the reward request.
        GuildPVPInfo.Instance.Send_GuildNewWar_Reward();
    }
}
