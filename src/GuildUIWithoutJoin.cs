/*
 * Runs the screen for a player without a guild: a list of guilds the player applied to, a recycled
 * list of guild invitations, and the create-guild flow. InitData splits the server's guild
 * messages by IsApply, putting 2 into ApplyGuildMessageList and 1 into InviteGuild, and Show then
 * puts them on screen. Creating a guild passes a level check, a gem check, name filtering, a
 * confirmation box and an auto-accept question, each box calling the next step by method name.
 * Send_Create_Guild then sends the request, and Recv_Create_Guild handles the result.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class GuildUIWithoutJoin : MonoBehaviour {
    #region 变量
    /// <summary>
    /// Longest guild name Send_Create_Guild accepts, counted in string characters.
    /// </summary>
    private const int c_MaxGuildName = 8;
    /// <summary>
    /// Number of recycled invite slots in InviteItemArray.
    /// </summary>
    private const int c_MaxGuildInviteItem = 6;
    public UILabel[] StaticLabels;                  //静态标签
    public UIInput InputGuildName;                  //公会名称
    public GameObject CreateGuildObj;               //创建公会ui
    public GameObject WithoutJoinObj;                //无公会按钮ui
    public UIScrollView ApplyScrollView;            //滚动条
    public GuildUIItem ApplyItem;                   //公会条目
    /// <summary>
    /// Rows cloned from ApplyItem. Item i shows ApplyGuildMessageList[i], and extra items are
    /// hidden and kept for reuse.
    /// </summary>
    public List<GuildUIItem> ApplyItems = null;     //公会列表
    public GuildUIApplyJoin ApplyJoinWindow;        //申请加入公会的窗口
    public UITable ApplyTable;                      //列表

    public UIWrapContent WrapContent;
    public GuildUIItem[] InviteItemArray;               //邀请列表
    public GuildUIItem SenderGuild;                     //公会邀请的公会
    private static GuildUIWithoutJoin m_Instance = null;

    /// <summary>
    /// These texts are filled in Localization from the message table.
    /// </summary>
    [HideInInspector]
    public string GuildAdminStatusTips;             //静态文字
    [HideInInspector]
    public string GuildAdminStatusOnline;           //在线
    [HideInInspector]
    public string GuildAdminStatusOffline;          //离线
    [HideInInspector]
    public string GuildSetupAutoIn;                 //自动加入

    [HideInInspector]
    public string GuildSetupAutoIn_Open;            //自动加入开
    [HideInInspector]
    public string GuildSetupAutoIn_Close;           //自动加入关

    /// <summary>
    /// Cap on ApplyGuildMessageList, read from GuildApplyNumber in the global table in Start.
    /// </summary>
    private int m_MaxApplyCount = 0;                //最大公会申请个数
    public List<GuildMessage> ApplyGuildMessageList = null;      //申请的公会集合

    /// <summary>
    /// Invitations from the last InitData call, shown through the six InviteItemArray slots.
    /// </summary>
    public GuildMessage[] InviteGuild = null;       //邀请列表
    public UIScrollView InviteScrollView;

    /// <summary>
    /// Auto-accept choice for the guild being created; the yes/no answer sets it, and it is sent
    /// with the request.
    /// </summary>
    private bool b_IsAuto = false;                      //自动接收
    #endregion

    #region get
    public static GuildUIWithoutJoin Instance {
        get {
            return m_Instance;
        }
    }

    public bool IsWithouJoinShow {
        get {
            return WithoutJoinObj.activeInHierarchy;
        }
    }
    #endregion


    // Use this for initialization
    void Start()
    {
        //注册创建公会的消息
        PacketManager.Instance.AddPacket(PacketType.Guild_Create, new EventHandler(Recv_Create_Guild));
        if (m_Instance == null) {
            m_Instance = this;
        }
        if (WrapContent != null) {
            // Each recycled invite row the wrap content moves is refilled through
            // UpdateInviteGuildItem.
            WrapContent.onInitializeItem += UpdateInviteGuildItem;
        }
        // Read before any application is added, since AddApplySociatyItem compares against it.
        m_MaxApplyCount = Table<GlobalTableData>.GetProperty("GuildApplyNumber").Note;

        Localization();
        Hide();
    }

    /// <summary>
    /// 本地化
    /// </summary>
    private void Localization()
    {
        // The order must match StaticLabels, because entry i sets StaticLabels[i]. The array
        // therefore needs at least eight labels, and GuildCreate fills both slots 3 and 5.
        string[] aStaticLables = {"GuildJoinOrCreate", "GuildInviteList", "GuildApplyForJoin", "GuildCreate",
                                      "GuildJoin", "GuildCreate", "GuildCreate2","GuildMakeGoldTip"};
        for (int i = 0; i < aStaticLables.Length; i++) {
            StaticLabels[i].text = InGameMessageTable.GetPropertyFromLanguage(aStaticLables[i]);
        }
        InputGuildName.defaultText = InGameMessageTable.GetPropertyFromLanguage("GuildMakeNameTip2");
        GuildAdminStatusTips = InGameMessageTable.GetPropertyFromLanguage("GuildAdminStatusTips");
        GuildAdminStatusOnline = InGameMessageTable.GetPropertyFromLanguage("GuildAdminStatusOnline");
        GuildAdminStatusOffline = InGameMessageTable.GetPropertyFromLanguage("GuildAdminStatusOffline");
        GuildSetupAutoIn = InGameMessageTable.GetPropertyFromLanguage("GuildSetupAutoIn");
        GuildSetupAutoIn_Open = InGameMessageTable.GetPropertyFromLanguage("GuildSetupAutoIn_Open");
        GuildSetupAutoIn_Close = InGameMessageTable.GetPropertyFromLanguage("GuildSetupAutoIn_Close");

    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="temp"></param>
    public void InitData(GuildMessage[] temp)
    {
        // Example: of 5 messages, 2 with IsApply 2 and 3 with IsApply 1, inum drops to 3. The two
        // applications go to the apply list, and the three invites fill InviteGuild.
        int inum = temp.Length;
        for (int i = 0; i < temp.Length; i++) {
            if (temp[i].IsApply == 2) {
                AddApplySociatyItem(temp[i]);
                inum--;
            }
        }
        InviteGuild = new GuildMessage[inum];
        int id = 0;
        int index = 0;
        for (; id < temp.Length && index < inum; id++) {
            if (temp[id].IsApply == 1) {
                InviteGuild[index] = temp[id];
                index++;
            }
        }
    }

    #region 公会按钮
    /// <summary>
    /// 显示无公会的ui
    /// </summary>
    public void Show()
    {
        // Redraws from the data already held; InitData supplies it.
        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kGuildUI);
        gameObject.SetActive(true);
        WithoutJoinObj.SetActive(true);
        //邀请只有12h用完才会删除，客户端只能本地删除
        InviteScrollView.gameObject.SetActive(true);
        // The lists are filled only when SociatyInfo refers to a no-join UI.
        if (SociatyInfo.Instance != null && SociatyInfo.Instance.SociatyUIWithoutJoin != null) {
            RefreshApplyItem();
            AddInviteSociatyItem(InviteGuild);
        }

    }

    /// <summary>
    /// 隐藏创建公会的ui
    /// </summary>
    public void HideCreateUI()
    {
        // Clears the typed name, so the create panel opens empty next time.
        CreateGuildObj.SetActive(false);
        InputGuildName.value = string.Empty;
    }

    /// <summary>
    /// 隐藏列表
    /// </summary>
    public void HideListUI()
    {
        ApplyJoinWindow.Hide();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        ApplyScrollView.DisableSpring();
        HideCreateUI();
        gameObject.SetActive(false);
    }
    #endregion


    #region 设置申请的公会列表
    /// <summary>
    /// 添加申请的工会条目
    /// </summary>
    /// <param name="applyitem">申请的工会项</param>
    public void AddApplySociatyItem(GuildMessage applyitem)
    {
        if (applyitem == null) {
            Debug.LogError("the apply item is null");
            return;
        }
        if (ApplyGuildMessageList == null) {
            ApplyGuildMessageList = new List<GuildMessage>();
        }
        // Below the cap, a guild whose UID is already listed is rejected without a refresh. At the
        // cap the new guild is not added, but the rest of the method still runs.
        if (ApplyGuildMessageList.Count < m_MaxApplyCount) {
            for (int i = 0; i < ApplyGuildMessageList.Count; i++) {
                if (ApplyGuildMessageList[i].UID == applyitem.UID) {
                    Debug.LogError("the same guild");
                    return;
                }
            }
            ApplyGuildMessageList.Add(applyitem);
        }

        // The list grows by at most one per call, so adding at most one row here keeps one row per
        // listed guild.
        if (ApplyItems == null) {
            ApplyItems = new List<GuildUIItem>();
        }
        if (ApplyItems.Count < ApplyGuildMessageList.Count) {
            // Clones the ApplyItem template as a child of ApplyTable.
            ApplyItems.Add(NGUITools.AddChild(ApplyTable.gameObject, ApplyItem.gameObject).GetComponent<GuildUIItem>());
        }
        RefreshApplyItem();
    }

    /// <summary>
    /// 刷新申请item
    /// </summary>
    public void RefreshApplyItem()
    {
        // Rows beyond the list are hidden rather than destroyed, so they stay available for reuse;
        // Reposition then lays out the visible rows.
        if (ApplyGuildMessageList == null) {
            return;
        }

        for (int i = 0; i < ApplyItems.Count; i++) {
            if (i < ApplyGuildMessageList.Count) {
                ApplyItems[i].Show();
                ApplyItems[i].SetItem(ApplyGuildMessageList[i], false);
            } else {
                ApplyItems[i].Hide();
            }
        }
        ApplyTable.Reposition();
    }

    /// <summary>
    /// 刷新申请列表
    /// </summary>
    public void ClearApplyItem()
    {
        // Empties only the data; the row objects remain, and RefreshApplyItem hides all of them.
        if (ApplyGuildMessageList != null) {
            ApplyGuildMessageList.Clear();
        }
        RefreshApplyItem();
    }

    /// <summary>
    /// 移除公会
    /// </summary>
    /// <param name="uid">公会的uid</param>
    public void RemoveApplyItem(string uid)
    {
        if (ApplyGuildMessageList == null) {
            return;
        }
        // Only the data list changes here; the rows keep their old content until RefreshApplyItem
        // runs.
        for (int i = 0; i < ApplyGuildMessageList.Count; i++) {
            if (ApplyGuildMessageList[i].UID == uid) {
                ApplyGuildMessageList.Remove(ApplyGuildMessageList[i]);
            }
        }
    }

    /// <summary>
    /// 获取列表项
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public GuildUIItem GetApplyGuildByUID(string uid)
    {
        if(ApplyGuildMessageList == null){
            return null;
        }
        // Relies on item i showing message i, as RefreshApplyItem arranges, and matches on the
        // row's own Message UID. Returns null when no row matches.
        for (int i = 0; i < ApplyGuildMessageList.Count; i++) {
            if (ApplyItems[i].Message.UID == uid) {
                return ApplyItems[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 移除数据
    /// </summary>
    /// <param name="temp"></param>
    public void RemoveApplyGuildItem(GuildMessage temp)
    {
        // Unlike RemoveApplyItem, this removes the given object through List.Remove rather than by
        // UID, and it refreshes the rows afterwards.
        ApplyGuildMessageList.Remove(temp);
        RefreshApplyItem();
    }
    #endregion

    #region 邀请滚动列表

    /// <summary>
    /// 添加公会
    /// </summary>
    /// <param name="inviteitem"></param>
    private void AddInviteSociatyItem(GuildMessage[] inviteitem)
    {
        // Same setup as the ranking list, with six slots. An empty array hides the scroll view and
        // returns early, while null disables wrapping and hides every slot.
        int i = 0;
        if (inviteitem != null) {

            if (inviteitem.Length == 0) {
                InviteScrollView.gameObject.SetActive(false);
                return;
            } else {
                InviteScrollView.gameObject.SetActive(true);
                WrapContent.enabled = true;
                for (i = 0; i < c_MaxGuildInviteItem && i < inviteitem.Length; i++) {
                    InviteItemArray[i].SetItem(inviteitem[i], false);
                    //显示对应得数据
                    InviteItemArray[i].gameObject.SetActive(true);
                }

                // Six or fewer invites fit without recycling.
                if (inviteitem.Length <= c_MaxGuildInviteItem) {
                    WrapContent.enabled = false;
                }
                // Example: 10 invites give minIndex -9, so rows reach positions 0 to 9.
                WrapContent.minIndex = -(inviteitem.Length - 1);
            }

        } else {
            WrapContent.enabled = false;
        }
        for (; i < c_MaxGuildInviteItem; i++) {
            InviteItemArray[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 更新自己收到的邀请列表
    /// </summary>
    /// <param name="temp"></param>
    /// <param name="index"></param>
    /// <param name="realindex"></param>
    /// <returns></returns>
    public void UpdateInviteGuildItem(GameObject temp, int index, int realindex)
    {
        // Row indexes are zero or negative, so the absolute value is the position in InviteGuild.
        realindex = Mathf.Abs(realindex);//正数化
        if (SociatyInfo.Instance.SociatyUIWithoutJoin == null) {
            Debug.LogError("the sociaty ui without join is error");
            return;
        }
        //超出数据范围不显示出来
        if (realindex >= InviteGuild.Length) {
            // A row past the end resets minIndex to the last invite and leaves the slot's content
            // unchanged.
            WrapContent.minIndex = -(InviteGuild.Length - 1);
            return;
        }
        if (temp != null) {
            if (index < c_MaxGuildInviteItem) {
                // Any exception is logged, and the slot keeps its previous content.
                try {
                    InviteItemArray[index].SetItem(InviteGuild[realindex], false);
                } catch {
                    Debug.LogError("index :" + index + "  realindex  :" + realindex);
                }
            }
        }
    }
    #endregion

    #region 无公会的加入或创建公会按钮
    /// <summary>
    /// 申请公会按钮
    /// </summary>
    public void OnApplySociatyButtonClick()
    {
        Debug.LogError("申请公会");
        // The no-guild buttons are hidden before the apply window sends its request.
        WithoutJoinObj.SetActive(false);
        ApplyJoinWindow.Send_UI_Join_Guild();
        //成功打开窗口隐藏列表
        InviteScrollView.gameObject.SetActive(false);
    }

    /// <summary>
    /// 购买金币
    /// </summary>
    void BuyGold()
    {
        if (ShopUI.Instance != null) {
            ShopUI.Instance.OnClickTopGoldButton();
        }
    }

    /// <summary>
    /// 购买钻石
    /// </summary>
    void BuyJewel()
    {
        // Invoked by name as the message-box callback passed in OnCreateBtnClick and
        // Recv_Create_Guild.
        if (ShopUI.Instance != null) {
            ShopUI.Instance.OnClickTopJewelButton();
        }
    }

    /// <summary>
    /// 创建公会按钮
    /// </summary>
    public void OnCreateGuildButtonClick()
    {
        // The account level must reach GuildCreateLevelLimit, and the same limit value is inserted
        // into the message.
        if (UserInfo.Instance.UserInfoData.accountInfo.level < Table<GlobalTableData>.GetProperty("GuildCreateLevelLimit").Note) {
            MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("GuildLimitAccountLevel"), Table<GlobalTableData>.GetProperty("GuildCreateLevelLimit").Note));
            return;
        }
        CreateGuildObj.SetActive(true);
    }

    /// <summary>
    /// 创建公会按钮
    /// </summary>
    public void OnCreateBtnClick()
    {
        // A gem shortfall against GuildMakeJewel offers the BuyJewel callback. Otherwise
        // IsContainViolate must accept the name, and it shows its own message when it does not.
        if (UserInfo.Instance.UserInfoData.gem < Table<GlobalTableData>.GetProperty("GuildMakeJewel").Note) {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildMakeDefeatGold"), gameObject, "BuyJewel");
        } else {
            if (!IsContainViolate(InputGuildName.value)) {
                // Confirming this box calls SetIsAutoAccept by name, which then asks whether
                // applications are accepted automatically.
                MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("GuildMakeSuccessTip"), InputGuildName.value), gameObject, "SetIsAutoAccept");
            }
        }
    }

    /// <summary>
    /// 申请是否自动同意
    /// </summary>
    void SetIsAutoAccept()
    {
        // Yes and No both send the request and differ only in the b_IsAuto value they set.
        MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("GuildAutomaticTips"), InputGuildName.value), gameObject, "SendGuildCreateWithAccept", InGameMessageTable.GetPropertyFromLanguage("Yes"), gameObject, "SendGuildCreateWithNoAccept", InGameMessageTable.GetPropertyFromLanguage("No"));
    }

    /// <summary>
    /// 自动同意
    /// </summary>
    void SendGuildCreateWithAccept()
    {
        b_IsAuto = true;
        Send_Create_Guild();
    }

    /// <summary>
    /// 手动同意
    /// </summary>
    void SendGuildCreateWithNoAccept()
    {
        b_IsAuto = false;
        Send_Create_Guild();
    }

    /// <summary>
    /// 发送创建公会消息
    /// </summary>
    private void Send_Create_Guild()
    {
        // The length check runs after both dialogs. Example: a 9-character name is refused here,
        // and the create panel stays open.
        if (InputGuildName.value.Length > c_MaxGuildName) {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildMakeNameTip"));
            return;
        }
        CreateGuildObj.SetActive(false);
        //发送消息
        var packet = new CPacket();
        var msg = new C2S_Create_Guild();
        msg.guildName = InputGuildName.value;
        msg.isAuto = b_IsAuto;
        // The input is cleared only after the name has been copied into the message.
        InputGuildName.value = string.Empty;
        Debug.LogError("guild name is : " + msg.guildName);
        packet.AddBsonPacket(msg, PacketType.Guild_Create);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }


    /// <summary>
    /// 接收创建公会消息
    /// </summary>
    /// <param name="packet"></param>
    private void Recv_Create_Guild(CPacket packet)
    {
        S2C_Create_Guild msg = packet.GetBsonPacket<S2C_Create_Guild>();
        if (msg != null) {
            switch (msg.result) {
                case 0://创建成功
                    // The new guild UID is stored in the login result before this screen is hidden
                    // and the guild info is requested.
                    ClientSocket.Instance._loginResult.guildID = msg.guildUID;
                    Hide();
                    SociatyInfo.Instance.Send_Guild_Info();
                    Debug.LogError("success");
                    break;
                case 1://同名（已废除）
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildMakeDefeatName"));
                    Debug.LogError("same name");
                    break;
                case 2://未达到等级限制
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildMakeLevelTip"));
                    Debug.LogError("limit level");
                    break;
                case 3://金币不足
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildMakeDefeatGold"), gameObject, "BuyJewel");
                    Debug.LogError("gold not enough");
                    break;
                case 4://已退出公会
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildNoJoinTwo"));
                    Debug.LogError("had exited guild");
                    break;
                // Any other result code does nothing.
                default:
                    break;
            }
        } else {
            Debug.LogError("create guild error");
        }

    }

    /// <summary>
    /// 取消创建公会
    /// </summary>
    public void OnCancelCreateGuild()
    {
        HideCreateUI();
    }
    #endregion

    #region  帮助方法

    /// <summary>
    /// 检查输入名字的违规性
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public bool IsContainViolate(string text)
    {
        // Returns true when the name must be refused. An empty name is refused with no message;
        // otherwise the checks run in order, stop at the first failure, and each shows its own
        // message.
        if (text.Length > 0) {
            // The name is lowercased once. Chat filter words are lowercased too and matched as
            // substrings.
            string str_lower = text.ToLower();
            string filterString = string.Empty;
            for (int i = 0; i < ChatFilterTable.Instance.Table.Length; ++i) {
                filterString = ChatFilterTable.Instance.Table[i].FilterStr.ToLower();
                if (str_lower.Contains(filterString)) {
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("SlangNickname"));
                    return true;
                }
            }
            for (int i = 0; i < SlangFilter1Table.Instance.Table.Length; ++i) {
                // These words are matched as substrings without lowercasing the filter entry.
                filterString = SlangFilter1Table.Instance.Table[i].FilterStr;
                if (str_lower.Contains(filterString)) {
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("SlangNickname"));
                    return true;
                }
            }
            for (int i = 0; i < SlangFilter2Table.Instance.Table.Length; ++i) {
                // Here the whole lowercased name must equal the entry.
                filterString = SlangFilter2Table.Instance.Table[i].FilterStr;
                if (str_lower.Equals(filterString)) {
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("SlangNickname"));
                    return true;
                }
            }
            // Last, every character must pass IsValidChar.
            if (!CheckVaildNick(text)) {
                MessageBoxUI.Instance.PushMessageBox(InGameSystemMessage.GetPropertyFromLanguage("kInvalidNickname"));
                return true;
            }
            return false;

        }
        return true;
    }

    /// <summary>
    /// 检查昵称是否合法
    /// </summary>
    /// <param name="nick"></param>
    /// <returns></returns>
    private bool CheckVaildNick(string nick)
    {
        // Returns false at the first invalid character; an empty string returns true.
        for (int i = 0; i < nick.Length; i++) {
            if (!IsValidChar(nick[i])) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 是否是有效的字符
    /// </summary>
    /// <param name="chr"></param>
    /// <returns></returns>
    private bool IsValidChar(char chr)
    {
        // Accepted characters are those MakeNicknameUI.IsChineseCh accepts, plus ASCII letters and
        // digits. Example: "Ab12" passes, while a space or underscore fails.
        if (MakeNicknameUI.IsChineseCh(chr.ToString())) {
            return true;
        } else if ('a' <= chr && chr <= 'z') {
            return true;
        } else if ('A' <= chr && chr <= 'Z') {
            return true;
        } else if ('0' <= chr && chr <= '9') {
            return true;
        }
        return false;
    }
    #endregion
}
