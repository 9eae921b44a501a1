/*
 * Runs the nickname creation screen. When shown it fills in a random name and localized labels,
 * checks the typed name against three filter tables and a character whitelist, sends it to the
 * server, and handles the server's reply. Start registers S2C_MakeNickname_Recv for the nickname
 * packet type, so Start must have run before a reply can arrive. IsSetLabel makes Show fill the
 * input and labels once per show cycle, and Hide resets it, so the next Show picks a fresh random
 * name. On success the screen hides, IsNewRole is set, login info is sent again, and the role data
 * goes to the platform as JSON.
 */
using UnityEngine;

public class MakeNicknameUI : MonoBehaviour
{
    #region Member Variable
    public static MakeNicknameUI Instance;

    public UIInput _nicknameInput;

    public UILabel _static_LabelMakeNickName;
    public UILabel _static_LabelTopBG;

    public UIToggle SexToggle;   //0:男    1：女

    /// <summary>
    /// True once Show has filled the default name and labels; Hide sets it back to false.
    /// </summary>
    bool IsSetLabel = false;


    /// <summary>
    /// Set only when the server reports a successful nickname creation.
    /// </summary>
    public bool IsNewRole = false;

    public UILabel txt_MaleLabel;

    public UILabel txt_FemaleLabel;
    #endregion

    #region Initialize Method
    void Awake()
    {
        // Only the first instance registers itself, and the object starts hidden.
        if (Instance == null)
        {
            Instance = this;
            IsSetLabel = false;
            Hide();
        }
    }

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.User_Nickname, new EventHandler(S2C_MakeNickname_Recv));

        txt_MaleLabel.text = InGameSystemMessage.GetPropertyFromLanguage("Role_male");
        txt_FemaleLabel.text = InGameSystemMessage.GetPropertyFromLanguage("Role_female");
    }
    #endregion

    #region UI Secne Interface
    public void Show()
    {
        gameObject.SetActive(true);

        if (!IsSetLabel)
        {
            // The first suggested name always uses the argument true, whatever the toggle shows;
            // RandomNameClick passes the toggle's value instead.
            _nicknameInput.defaultText = NameHelper.GetRandomName(true);
            _nicknameInput.value = _nicknameInput.defaultText;

            _static_LabelMakeNickName.text = InGameMessageTable.GetPropertyFromLanguage("static_LabelMakeNickName");
            _static_LabelTopBG.text = InGameMessageTable.GetPropertyFromLanguage("static_LabelMakeNickNameTop");

            IsSetLabel = true;
        }


        // Turns off the login screen's buttons while this screen is open, when that UI exists.
        if (JapanLoginUI.Instance != null)
        {
            JapanLoginUI.Instance.SetBtnActive(false);
        }
    }

    void SetCharacterLabel()
    {
        // Each label is found by a fixed child path; if a child is renamed, FindChild returns null
        // and GetComponent throws.
        UILabel label = transform.FindChild("MakeNicknameButton/Label").GetComponent<UILabel>();
        label.text = InGameSystemMessage.GetPropertyFromLanguage("CreateRole");

        label = transform.FindChild("Toggles/Male/Label").GetComponent<UILabel>();
        label.text = InGameSystemMessage.GetPropertyFromLanguage("Role_male");

        label = transform.FindChild("Toggles/FeMale/Label").GetComponent<UILabel>();
        label.text = InGameSystemMessage.GetPropertyFromLanguage("Role_female");

        label = transform.FindChild("TopBG_back/Label").GetComponent<UILabel>();
        label.text = InGameSystemMessage.GetPropertyFromLanguage("RoleName");
    }
    
    public void Hide()
    {
        IsSetLabel = false;
        gameObject.SetActive(false);
    }

    public void OnLoginButtonClick()
    {
        // Checks run in this order: empty input, substring match against the chat filter,
        // substring match against the first slang table, whole-name match against the second slang
        // table, then the character whitelist. The first check that fails shows a message and
        // returns without sending anything.
        if (_nicknameInput.value.Length > 0)
        {
            string smallStr = _nicknameInput.value.ToLower();

            string FilterStr = string.Empty;

            for (int i = 0; i < ChatFilterTable.Instance.Table.Length; i++)
            {
                FilterStr = ChatFilterTable.Instance.Table[i].FilterStr.ToLower();
                // Both sides are lower-cased here; for example, a filter entry "ab" rejects the
                // name "XabY" because "xaby" contains "ab".
                if (smallStr.Contains(FilterStr))
                {
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("SlangNickname"));
                    return;
                }
            }

            for (int i = 0; i < SlangFilter1Table.Instance.Table.Length; i++)
            {
                // Entries from this table are compared as stored, without lower-casing, against
                // the lower-cased name.
                FilterStr = SlangFilter1Table.Instance.Table[i].FilterStr;
                if (smallStr.Contains(FilterStr))
                {
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("SlangNickname"));
                    return;
                }
            }

            for (int i = 0; i < SlangFilter2Table.Instance.Table.Length; i++)
            {
                FilterStr = SlangFilter2Table.Instance.Table[i].FilterStr;
                // Equals, not Contains: this table rejects a name only when the whole lower-cased
                // name matches an entry.
                if (smallStr.Equals(FilterStr))
                {
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("SlangNickname"));
                    return;
                }
            }

            // The whitelist is applied to the original input; case does not change whether a
            // character passes.
            if (!CheckVaildNick(_nicknameInput.value))
            {
                MessageBoxUI.Instance.PushMessageBox(InGameSystemMessage.GetPropertyFromLanguage("kInvalidNickname"));

                return;
            }

            CPacket packet = new CPacket();
            C2S_MakeNickname send_packet = new C2S_MakeNickname();

            send_packet.nickname = _nicknameInput.value;
            packet.AddBsonPacket(send_packet, PacketType.User_Nickname);

            ClientSocket.Instance.SendPacketWaitRequest(packet);

            // The connecting indicator stays visible until S2C_MakeNickname_Recv hides it when the
            // reply arrives.
            ConnectUI.Instance.Show();
        }
        else
        {
            MessageBoxUI.Instance.PushMessageBox(InGameSystemMessage.GetPropertyFromLanguage("kPleaseEnterNickname"));
        }
    }


    //检查昵称   只能   0-9  a-z  A-Z  汉字
    private bool CheckVaildNick(string nick)
    {
        // An empty string would pass because the loop never runs, but OnLoginButtonClick rejects
        // empty input before calling this.
        for (int i = 0; i < nick.Length; ++i)
        {
            if (!IsValidChar(nick[i]))
            {
                return false;
            }
        }
        return true;
    }


    private bool IsValidChar(char chr)
    {
        // Each char is tested as a one-character string against the CJK range; for example '王'
        // passes here, while 'é' or '_' fall through to the ASCII ranges and then fail.
        if (IsChineseCh(chr.ToString()))
        {
            return true;

        }

        if (chr >= 'a' && chr <= 'z')
        {
            return true;
        }
        if (chr >= 'A' && chr <= 'Z')
        {
            return true;
        }
        if (chr >= '0' && chr <= '9')
        {
            return true;
        }
        return false;
    }




    // 判断是否是中文
    public static bool IsChineseCh(string str)
    {
        // The pattern accepts only strings made entirely of characters from U+4E00 to U+9FA5, and
        // a new Regex is built on every call.
        System.Text.RegularExpressions.Regex objReg = new System.Text.RegularExpressions.Regex("^[一-龥]+$");
        return objReg.IsMatch(str);
    }

    //接收到服务器返回的消息
    void S2C_MakeNickname_Recv(CPacket packet)
    {
        ConnectUI.Instance.Hide();

        // A null result is ignored, which leaves the screen open with no message.
        S2C_MakeNickname result = packet.GetBsonPacket<S2C_MakeNickname>();

        if (result != null)
        {
            switch ((MakeNicknameResult)result.result)
            {
                case MakeNicknameResult.kNicknameMakeSuccess:
                    Hide();

                    IsNewRole = true;

                    ClientSocket.Instance.SendLoginInfo();

                    // The local server record gets the returned nickname and level 1, and then the
                    // role info is refreshed from it.
                    RoleInfoManager.Instance().localServer.nickname = result.nickname;
                    RoleInfoManager.Instance().localServer.leve = 1;
                    RoleInfoManager.Instance().RefreshRoleInfo(RoleInfoManager.Instance().localServer);

                    // The record sent to the platform reports level 1 and a fixed balance of 100,
                    // tagged with the createrole key and the currently selected server's id and
                    // name.
                    RoleInfo roleInfo = new RoleInfo()
                    {
                        key = "createrole",
                        roleId = PlatformContext.Instance.Account,
                        roleName = result.nickname,
                        roleLevel = 1,
                        zoneId = ServerManagerUI.instance.ServerItemInfo.serverID,
                        zoneName = ServerManagerUI.instance.ServerItemInfo.name,
                        balance = 100,
                        partyName = "",
                        roleCTime = result.creattime
                    };

                    PlatformContext.Instance.SetGameInfo(LitJson.JsonMapper.ToJson(roleInfo));

                    break;

                case MakeNicknameResult.kInvalidNickname:
                    MessageBoxUI.Instance.PushMessageBox(InGameSystemMessage.GetPropertyFromLanguage("kInvalidNickname"));
                    break;

                case MakeNicknameResult.kAlreadyMakeNickname:
                    MessageBoxUI.Instance.PushMessageBox(InGameSystemMessage.GetPropertyFromLanguage("kAlreadyMakeNickname"));
                    break;

                case MakeNicknameResult.kSameNickname:
                    MessageBoxUI.Instance.PushMessageBox(InGameSystemMessage.GetPropertyFromLanguage("kSameNickname"));
                    break;

                // Unknown result codes are shown as the raw number.
                default:
                    MessageBoxUI.Instance.PushMessageBox(string.Format("Error Code : [{0}]", result.result));
                    break;
            }
        }
    }
    #endregion

    public void RandomNameClick()
    {
        // Regenerates the name using the sex toggle's current value.
        _nicknameInput.value = NameHelper.GetRandomName(SexToggle.value);
    }

    #region 男、女选择触发事件
    public void ChangeSex()
    {

    }
    #endregion
}
