/*
 * Fills one chat row made of several NGUI labels, each picked by a MsgType value used as an index
 * into _msgTypes, and lays them out with a UITable. Every Setup overload first hides all labels
 * with ClearMsg, then switches on and fills only the labels its kind of message needs: a notice, a
 * line of text, a public or private chat line, or a hero or item announcement. Chat text that
 * reaches 60 bytes keeps its first part in this row and hands the rest to
 * ChattingUI.Instance.SetupChattingSlot. The sender's id and name, and the hero or item data, are
 * kept in fields so the click handlers can open CommonInfoUI for them later.
 */
using UnityEngine;

public class ChattingUISlot : MonoBehaviour
{
    /// <summary>
    /// Each value is the index of its label in _msgTypes, so the array needs at least ten entries
    /// (indexes 0 to 9). The declaration order differs from the numbers, and only the numbers are
    /// used. kUnknown (-1) is never used as an index here.
    /// </summary>
    public enum MsgType
    {
        kUnknown = -1,
        kSystemMsg = 0,
        kUserName = 3,
        kUsernameJosa = 5,
        kItemName = 6,
        kItemNameJosa = 7,
        kPlaceName = 8,
        kPlaceNameJosa = 9,
        kChatMsg = 4,
        kVipGrade = 1,
        kPvpGrade = 2,
    }

    /// <summary>
    /// Lays out the active labels; each Setup calls its Reposition after changing which labels
    /// show.
    /// </summary>
    public UITable _MsgTable;
    public UILabel[] _msgTypes;
    /// <summary>
    /// Each collider is sized to its label's localSize right after that label's text is set, so the
    /// click area matches the shown text.
    /// </summary>
    public BoxCollider _userNameCollider,_itemNameCollider;
    /// <summary>
    /// _userId and _userName hold the sender's plain id and name, stored before any underline
    /// markup is added, for OnClickUserName.
    /// </summary>
    private string _userId;
    private string _userName;
    public UIDragCamera _userNameDragCamera;
    public UIDragCamera _itemNameDragCamera;
    /// <summary>
    /// Set by the hero/item Setup, which first resets both; OnClickItemName opens whichever is not
    /// null, checking the item first.
    /// </summary>
    private ItemTableData _itemData;
    private HeroTableData _heroData;
    /// <summary>
    /// Copied from ChattingUI.Instance._prChattingRecvChat in the hero/item Setup and passed to
    /// CommonInfoUI when the item is clicked.
    /// </summary>
    public S2C_Chat_Recv chattingRecv;
    private string heroAwakeMessage;
    
    // Use this for initialization
    void Start()
    {
    }
    //_msgTypes[0]메시지 시스템메시지(공지)
    //_msgTypes[0]은 무조건 SystemMsg입니다
    void ClearMsg()
    {
        // Only deactivates labels and leaves their text as it was, so each Setup must set the text
        // of every label it switches back on.
        GameObject go;
        for (int i = 0; i < _msgTypes.Length; ++i)
        {
            go = _msgTypes[i].gameObject;
            if (go != null)
            {
                if (go.activeSelf)
                    go.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Notice row: only the kSystemMsg label shows msg. Unlike most overloads, this one repositions
    /// even when the row is inactive. A null or empty msg leaves the row cleared and only logs.
    /// </summary>
    public void Setup(string msg)
    {
        ClearMsg();
        if (!string.IsNullOrEmpty(msg))
        {
            UILabel label = _msgTypes[(int)MsgType.kSystemMsg];
            label.gameObject.SetActive(true);
            label.text = msg;

            _MsgTable.Reposition();
        }
        else
        {
            Debug.Log("No Message");
        }
    }
    /// <summary>
    /// Shows msg in the kChatMsg label only when isChangeLine is true; with false, or with a null
    /// or empty msg, the row stays cleared.
    /// </summary>
    public void Setup(string msg, bool isChangeLine)
    {
        ClearMsg();
        if (!string.IsNullOrEmpty(msg))
        {
            if(isChangeLine)
            {
                UILabel label = _msgTypes[(int)MsgType.kChatMsg];
                label.gameObject.SetActive(true);
                label.text = msg;

                _MsgTable.Reposition();
            }
        }
        else
        {
            Debug.Log("No Message");
        }
    }
    /// <summary>
    /// Fills a row with a name, a VIP grade and a VIP tip. The VIP text goes into the kUsernameJosa
    /// label with a gradient, and the tip into the kItemName label. msg goes into kChatMsg without
    /// the " : " prefix, and the name collider keeps its earlier size.
    /// </summary>
    public void Setup(string userId, string userName, int vip, string msg, UIDraggableCamera camera)
    {
        ClearMsg();
        _userId = userId;
        _userName = userName;

        // userId must not be null, because Equals is called on it. Names of users other than the
        // logged-in one are wrapped in NGUI [u] underline markup; the plain name is already stored
        // in _userName.
        if (!userId.Equals(ClientSocket.Instance._loginResult.userID))
            userName = string.Format("[u]{0}[/u]", userName);

        // UIDragCamera passes drags that start on the name to this camera, so the list can still
        // be scrolled by dragging a name.
        _userNameDragCamera.draggableCamera = camera;

        if (!string.IsNullOrEmpty(msg))
        {
            UILabel msgLabel = _msgTypes[(int)MsgType.kChatMsg];
            msgLabel.gameObject.SetActive(true);
            msgLabel.text = string.Format("{0}", msg);

            UILabel label = _msgTypes[(int)MsgType.kUserName];
            label.gameObject.SetActive(true);
            label.text = userName;

            UILabel vipLabel = _msgTypes[(int)MsgType.kUsernameJosa];
            vipLabel.gameObject.SetActive(true);
            vipLabel.text = "VIP" + vip.ToString();
            vipLabel.applyGradient = true;
            // The array element is passed by ref, so SetVIPColor may change or replace the label
            // stored in _msgTypes.
            ChattingUI.Instance.SetVIPColor(vip, ref _msgTypes[(int)MsgType.kUsernameJosa]);	
            UILabel vipLabelTip = _msgTypes[(int)MsgType.kItemName];
            vipLabelTip.gameObject.SetActive(true);
            vipLabelTip.text = InGameMessageTable.GetPropertyFromLanguage("VipTip2");
            // Reposition is skipped while the row's object is inactive.
            if (gameObject.activeSelf)
                _MsgTable.Reposition();
        }
    }

    /// <summary>
    /// Private chat row. With ismine true, a kSystemMsg label shows the "PrivateChat_FaceTo" text
    /// before the name; otherwise the row starts with the name. Both branches split long text in
    /// the same way and pass the overflow, with 1 and praivateChat, to
    /// ChattingUI.Instance.SetupChattingSlot.
    /// </summary>
    public void Setup(string userId, string userName, bool ismine, string msg, UIDraggableCamera camera, PrivateChattingUI praivateChat)
    {
        ClearMsg();
        _userId = userId;
        _userName = userName;

        if (!userId.Equals(ClientSocket.Instance._loginResult.userID))
            userName = string.Format("[u]{0}[/u]", userName);

        _userNameDragCamera.draggableCamera = camera;

        if (!string.IsNullOrEmpty(msg))
        {
            if (ismine == true)
            {
                UILabel label = _msgTypes[(int)MsgType.kSystemMsg];
                label.gameObject.SetActive(true);
                label.text = InGameMessageTable.GetPropertyFromLanguage("PrivateChat_FaceTo");

                UILabel nameLabel = _msgTypes[(int)MsgType.kUserName];
                nameLabel.gameObject.SetActive(true);
                nameLabel.text = userName;
                // Sizing the collider after the text is set makes the click area cover exactly the
                // shown name.
                _userNameCollider.size = nameLabel.localSize;

                UILabel msgLabel = _msgTypes[(int)MsgType.kChatMsg];
                msgLabel.gameObject.SetActive(true);
                msgLabel.text = string.Format(" : {0}", msg);

                // The split is measured in bytes of Encoding.Default, not in characters. Under a
                // multi-byte encoding, a message with fewer than 60 characters can still split.
                // For example, 59 bytes stays on one row, while 60 or more puts the first 60 bytes
                // (fewer when a character straddles byte 60) here and the bytes after them, within
                // a 200-byte buffer, on a new row.
                byte[] chatBytes = System.Text.Encoding.Default.GetBytes(msg.ToCharArray());
                // Encodes msg a second time; the value equals chatBytes.Length.
                int leng = System.Text.Encoding.Default.GetBytes(msg.ToCharArray()).Length;

                //60byte짜르기
                string firstChat = string.Empty;
                string secondChat = string.Empty;

                // first holds at most 60 bytes and second at most 200, so bytes after cut + 200
                // are dropped. A 300-byte ASCII message keeps bytes 0–59 here and bytes 60–259 for
                // the overflow row, losing the last 40.
                byte[] first = new byte[60];
                byte[] second = new byte[200];
                if (leng < 60)
                    msgLabel.text = string.Format(" : {0}", msg);
                else
                {
                    // Example with 3-byte characters: one ASCII letter followed by Korean text
                    // puts byte 60 on the third byte of a character and byte 59 on its second. The
                    // loop steps back to 58, so this row gets 1 + 19 characters (58 bytes), and
                    // the next row starts at byte 58.
                    int cut = 60;
                    // A character that straddles byte 60 goes whole to the new row: the cut
                    // backs off to its first byte (Encoding.Default is UTF-8: further bytes are 10xxxxxx).
                    while (cut < leng && (chatBytes[cut] & 0xC0) == 0x80)
                        cut--;
                    for (int i = 0; i < cut; i++)
                    {
                        first[i] = chatBytes[i];
                    }
                    for (int j = cut; j < leng && j - cut < second.Length; j++)
                    {
                        second[j - cut] = chatBytes[j];
                    }
                    firstChat = System.Text.Encoding.Default.GetString(first, 0, cut);
                    secondChat = System.Text.Encoding.Default.GetString(second, 0, System.Math.Min(leng - cut, second.Length));
                    // The split path uses a full-width colon " ：", while the one-row path uses " :
                    // ".
                    msgLabel.text = string.Format(" ：{0}", firstChat);

                    //귓속말에 분리된 메시지 삽입
                    ChattingUI.Instance.SetupChattingSlot(1, camera, secondChat, praivateChat);
                }

                if (gameObject.activeSelf)
                    _MsgTable.Reposition();
            }
            else
            {
                // Another user's message gets no kSystemMsg prefix. The same 60-byte split as in
                // the branch above follows, and the overflow is also passed with 1.
                UILabel label = _msgTypes[(int)MsgType.kUserName];
                label.gameObject.SetActive(true);
                label.text = userName;
                _userNameCollider.size = label.localSize;

                UILabel msgLabel = _msgTypes[(int)MsgType.kChatMsg];
                msgLabel.gameObject.SetActive(true);
                msgLabel.text = string.Format(" : {0}", msg);

                byte[] chatBytes = System.Text.Encoding.Default.GetBytes(msg.ToCharArray());
                int leng = System.Text.Encoding.Default.GetBytes(msg.ToCharArray()).Length;

                //60byte짜르기
                string firstChat = string.Empty;
                string secondChat = string.Empty;

                byte[] first = new byte[60];
                byte[] second = new byte[200];
                if (leng < 60)
                    msgLabel.text = string.Format(" : {0}", msg);
                else
                {
                    int cut = 60;
                    // A character that straddles byte 60 goes whole to the new row: the cut
                    // backs off to its first byte (Encoding.Default is UTF-8: further bytes are 10xxxxxx).
                    while (cut < leng && (chatBytes[cut] & 0xC0) == 0x80)
                        cut--;
                    for (int i = 0; i < cut; i++)
                    {
                        first[i] = chatBytes[i];
                    }
                    for (int j = cut; j < leng && j - cut < second.Length; j++)
                    {
                        second[j - cut] = chatBytes[j];
                    }
                    firstChat = System.Text.Encoding.Default.GetString(first, 0, cut);
                    secondChat = System.Text.Encoding.Default.GetString(second, 0, System.Math.Min(leng - cut, second.Length));
                    msgLabel.text = string.Format(" ：{0}", firstChat);

                    //귓속말에 분리된 메시지 삽입
                    ChattingUI.Instance.SetupChattingSlot(1, camera, secondChat, praivateChat);
                }

                if (gameObject.activeSelf)
                    _MsgTable.Reposition();
            }
        }
        else
        {
            Debug.Log("No Message");
        }
    }
    //채팅창의 기본 메시지
    public void Setup(string userId, string userName, int vip, int pvpGradeID, string msg, UIDraggableCamera camera, bool isCommon = true)
    {
        // Main chat line: an optional VIP label, then the name, then text split at 60 bytes as in
        // the private overload. The overflow goes to SetupChattingSlot with 0 when isCommon is
        // true and 2 otherwise, each time with no private chat UI.
        ClearMsg();
        _userId = userId;
        _userName = userName;

        if (userId.Equals(ClientSocket.Instance._loginResult.userID) == false)
            userName = string.Format("[u]{0}[/u]", userName);

        _userNameDragCamera.draggableCamera = camera;

        if (!string.IsNullOrEmpty(msg))
        {
            // bool.Parse accepts only "True" or "False" in any case and throws otherwise, so the
            // IsAppStore global entry must hold one of them. The VIP label shows only when it is
            // false.
            if (!bool.Parse(Table<GlobalTableData>.GetProperty("IsAppStore").StringNote))
            {
                UILabel vipLabel = _msgTypes[(int)MsgType.kVipGrade];
                vipLabel.gameObject.SetActive(true);
                vipLabel.text = string.Format("VIP{0}", vip);
                ChattingUI.Instance.SetVIPColor(vip, ref vipLabel);
	
            }

            UILabel nameLabel = _msgTypes[(int)MsgType.kUserName];
            nameLabel.gameObject.SetActive(true);
            nameLabel.text = userName;
            _userNameCollider.size = nameLabel.localSize;

            // The label is switched on here, but its text is set only below, in one of the two
            // split paths.
            UILabel msgLabel = _msgTypes[(int)MsgType.kChatMsg];
            msgLabel.gameObject.SetActive(true);

            byte[] chatBytes = System.Text.Encoding.Default.GetBytes(msg.ToCharArray());
            int leng           = System.Text.Encoding.Default.GetBytes(msg.ToCharArray()).Length;

            //60byte짜르기
            string firstChat  = string.Empty;
            string secondChat = string.Empty;

            byte[] first      = new byte[60];
            byte[] second     = new byte[200];

            Debug.Log("leng = " + leng);

            if (leng < 60)
            {
                msgLabel.text = string.Format(" : {0}", msg);
            }
            else
            {
                // For a 150-byte ASCII message the cut stays at 60: this row shows bytes 0–59, and
                // the overflow row gets bytes 60–149 (90 bytes).
                int cut = 60;
                // A character that straddles byte 60 goes whole to the new row: the cut
                // backs off to its first byte (Encoding.Default is UTF-8: further bytes are 10xxxxxx).
                while (cut < leng && (chatBytes[cut] & 0xC0) == 0x80)
                    cut--;
                for (int i = 0; i < cut; i++)
                {
                    first[i] = chatBytes[i];
                }
                for (int j = cut; j < leng && j - cut < second.Length; j++)
                {
                    second[j - cut] = chatBytes[j];
                }
                firstChat = System.Text.Encoding.Default.GetString(first, 0, cut);
                secondChat = System.Text.Encoding.Default.GetString(second, 0, System.Math.Min(leng - cut, second.Length));
                msgLabel.text = string.Format(" ：{0}", firstChat);

                //채팅에 분리된 메시지 삽입
                if(isCommon == true)
                    ChattingUI.Instance.SetupChattingSlot(0, camera, secondChat, null);
                else
                    ChattingUI.Instance.SetupChattingSlot(2, camera, secondChat, null);
            }

            if (gameObject.activeSelf)
                _MsgTable.Reposition();
        }
        else
        {
            Debug.Log("No Message");
        }
    }

    public void Setup(string name, string msg, int vip, UIDraggableCamera camera)
    {
        // Name-and-text row: the name is shown as given, with no underline and no id check, and
        // _userId and _userName are left unchanged.
        ClearMsg();
        _userNameDragCamera.draggableCamera = camera;
        if (!string.IsNullOrEmpty( msg))
        {
            // This label is switched on with no text, so a reused row does not show the text its
            // earlier content left in it.
            UILabel label = _msgTypes[(int)MsgType.kSystemMsg];
            label.gameObject.SetActive(true);
            label.text = string.Empty;

            UILabel nameLabel = _msgTypes[(int)MsgType.kUserName];
            nameLabel.gameObject.SetActive(true);
            nameLabel.text = name;
            _userNameCollider.size = nameLabel.localSize;

            UILabel msgLabel = _msgTypes[(int)MsgType.kChatMsg];
            msgLabel.gameObject.SetActive(true);
            msgLabel.text = string.Format(" : {0}", msg);

            if (gameObject.activeSelf)
                _MsgTable.Reposition();
        }
        else
        {
            Debug.Log("No Message");
        }
    }

    public void Setup(string userId, string userName, int vipGrade, int pvpGradeID, ChattingUI.ChatType type, TableInfo data, string productLocation, UIDraggableCamera camera, int quality = 0, int specializeid =  0)
    {
        // Announcement of a hero or item gained by a user. The hero chat types cast data to
        // HeroTableData and the item types to ItemTableData; a cast throws InvalidCastException if
        // data is another kind. For any other type both stay null, grade stays 0, itemName stays
        // empty, and the item colouring path is used.
        ClearMsg();
        _userId = userId;
        _userName = userName;
        chattingRecv = ChattingUI.Instance._prChattingRecvChat;

        if (userId.Equals(ClientSocket.Instance._loginResult.userID) == false)
            userName = string.Format("[u]{0}[/u]", userName);

        _userNameDragCamera.draggableCamera = camera;
        _itemNameDragCamera.draggableCamera = camera;
        int grade                           = 0;
        string itemName                     = string.Empty;
        // Resetting both first means OnClickItemName opens only this message's data, not a hero or
        // item left from the row's earlier use.
        _heroData                           = null;
        _itemData                           = null;

        if (type == ChattingUI.ChatType.kGetAdvHero || type == ChattingUI.ChatType.kGetDrawHero || type == ChattingUI.ChatType.kGetMixHero || type == ChattingUI.ChatType.kGetEvolHero || type == ChattingUI.ChatType.kGetBuyHero ||
            type == ChattingUI.ChatType.kMakeSpecialize || type == ChattingUI.ChatType.kMakeAwake) //영웅이면
        {
            _heroData = (HeroTableData)data;
            grade = _heroData.Grade;
            itemName = _heroData.name;
        }
        else if(type == ChattingUI.ChatType.kGetAdvItem || type == ChattingUI.ChatType.kMakeDiamond ||
            type == ChattingUI.ChatType.kGetDrawItem || type == ChattingUI.ChatType.kGetMakeItem || type == ChattingUI.ChatType.kGetMixItem || type == ChattingUI.ChatType.kDragonBoxItem || type == ChattingUI.ChatType.kDragonBoxDiamond) //아이템이면
        {
            _itemData = (ItemTableData)data;
            grade = _itemData.Grade;
            itemName = _itemData.name;
        }



        //주인/영웅/장비/위치
        int index = 0;
        // Korean fills the kUsernameJosa, kItemNameJosa and kPlaceNameJosa labels between the
        // name, the item and the place; other languages hide them. In both layouts kPlaceName
        // holds only a space, and productLocation goes into the kChatMsg label.
        switch (Application.systemLanguage)
        {
            //한국어는 문장이 다르다.
            case SystemLanguage.Korean:

                //user
                index = (int)MsgType.kUserName;
                // Renames the label's GameObject to the index followed by the enum name; for
                // example, 3 and kUserName give 3kUserName.
                _msgTypes[index].name = index.ToString() + ((MsgType)index).ToString();
                _msgTypes[index].gameObject.SetActive(true);
                _msgTypes[index].text = userName;
                _userNameCollider.size = _msgTypes[index].localSize;

                index = (int)MsgType.kUsernameJosa;
                _msgTypes[index].name = index.ToString() + ((MsgType)index).ToString();
                _msgTypes[index].gameObject.SetActive(true);
                // The colour entry is used as a format string whose {0} takes the text.
                _msgTypes[index].text = string.Format(InGameMessageTable.GetPropertyFromLanguage("_valueChattingSlotNormalColor"), InGameMessageTable.GetPropertyFromLanguage("KoreanJosa_user"));


                //hero /item
                index = (int)MsgType.kItemName;
                _msgTypes[index].name = index.ToString() + ((MsgType)index).ToString();
                _msgTypes[index].gameObject.SetActive(true);
                if (_heroData == null)
                    _msgTypes[index].text = string.Format(" [u]{0}[/u]", ChattingUI.Instance.GetColorNameItem(grade, itemName, 0));
                else
                    _msgTypes[index].text = string.Format(" [u]{0}[/u]", ChattingUI.Instance.GetColorName(grade, _heroData.HeroColour, itemName, 0));
                _itemNameCollider.size = _msgTypes[index].localSize;


                index = (int)MsgType.kItemNameJosa;
                _msgTypes[index].name = index.ToString() + ((MsgType)index).ToString();
                _msgTypes[index].gameObject.SetActive(true);
                _msgTypes[index].text = string.Format(InGameMessageTable.GetPropertyFromLanguage("_valueChattingSlotNormalColor"), ChattingUI.Instance.GetJosa(itemName, ChattingUI.JosaType.kItem));

                index = (int)MsgType.kPlaceName;
                _msgTypes[index].name = index.ToString() + ((MsgType)index).ToString();
                _msgTypes[index].gameObject.SetActive(true);
                _msgTypes[index].text = " ";

                index = (int)MsgType.kPlaceNameJosa;
                _msgTypes[index].name = index.ToString() + ((MsgType)index).ToString();
                _msgTypes[index].gameObject.SetActive(true);
                // GetJosa is given productLocation here, and itemName for the item label above.
                _msgTypes[index].text = string.Format(InGameMessageTable.GetPropertyFromLanguage("_valueChattingSlotNormalColor"), ChattingUI.Instance.GetJosa(productLocation, ChattingUI.JosaType.kPlace));

                index = (int)MsgType.kChatMsg;
                _msgTypes[index].name = index.ToString() + ((MsgType)index).ToString();
                _msgTypes[index].gameObject.SetActive(true);
                _msgTypes[index].text = " " + string.Format(InGameMessageTable.GetPropertyFromLanguage("_valueChattingSlotNormalColor"), productLocation);

                // Same IsAppStore rule as in the main chat overload: the VIP label shows only when
                // the entry parses as false.
                if (!bool.Parse(Table<GlobalTableData>.GetProperty("IsAppStore").StringNote))
                {
                    //vip(user)
                    index = (int)MsgType.kVipGrade;
                    _msgTypes[index].gameObject.SetActive(true);
                    _msgTypes[index].text = string.Format("VIP{0}", vipGrade);
                    ChattingUI.Instance.SetVIPColor(vipGrade, ref _msgTypes[index]);
                }
            break;
            default:
                //user
                index = (int)MsgType.kUserName;
                _msgTypes[index].name = index.ToString() + ((MsgType)index).ToString();
                _msgTypes[index].gameObject.SetActive(true);
                _msgTypes[index].text = userName;
                _userNameCollider.size = _msgTypes[index].localSize;

                index = (int)MsgType.kUsernameJosa;
                // ClearMsg has already hidden this label, so this call only repeats that state.
                _msgTypes[index].gameObject.SetActive(false);


                //hero /item
                index = (int)MsgType.kItemName;
                _msgTypes[index].name = index.ToString() + ((MsgType)index).ToString();
                _msgTypes[index].gameObject.SetActive(true);
                if (_heroData == null)
                    _msgTypes[index].text = string.Format(" [u]{0}[/u]", ChattingUI.Instance.GetColorNameItem(grade, itemName, 0));
                else
                    _msgTypes[index].text = string.Format(" [u]{0}[/u]", ChattingUI.Instance.GetColorName(grade, _heroData.HeroColour, itemName, 0));

                if (type == ChattingUI.ChatType.kMakeSpecialize)
                {
                    // Looks up the specialization by specializeid. SpeType 1, 2 and 3 pick the
                    // attack, defense and life texts, and any other value leaves speType empty.
                    // The formatted tip is appended to the coloured name, and the whole text is
                    // also stored in ChattingUI.Instance.StringSpecialization.
                    SpecializationTableData specializeTable = Table<SpecializationTableData>.GetProperty(specializeid);
                    string speType = string.Empty;
                    switch(specializeTable.SpeType)
                    {
                        case 1: speType = InGameMessageTable.GetPropertyFromLanguage("Specialization_Attack");     break;
                        case 2: speType = InGameMessageTable.GetPropertyFromLanguage("Specialization_Defense");    break;
                        case 3: speType = InGameMessageTable.GetPropertyFromLanguage("Specialization_LifeValue");  break;
                    }
                    _msgTypes[index].text += string.Format(InGameMessageTable.GetPropertyFromLanguage("NoticeRollLevUpTips"), speType, specializeTable.SpeGrade);

                    ChattingUI.Instance.StringSpecialization = _msgTypes[index].text;
                }
                else if(type == ChattingUI.ChatType.kMakeAwake)
                {
                    // The awake level comes from ChattingUI.Instance._prChattingRecvChat, the same
                    // message copied into chattingRecv above; the colour prefix is placed in front
                    // of the name.
                    string awakeTip = string.Format(InGameMessageTable.GetPropertyFromLanguage("HeroAwakeTip"), ChattingUI.Instance._prChattingRecvChat.awakeLevel);	
                    _msgTypes[index].text = InGameMessageTable.GetPropertyFromLanguage("_valueChattingSlotNormalColor5") + _msgTypes[index].text + awakeTip;

					ChattingUI.Instance.StringSpecialization = _msgTypes[index].text;
					heroAwakeMessage = _msgTypes[index].text;
                }
                else if(type == ChattingUI.ChatType.kNightDuel)
                {
					// Night duel rows replace the item text with the colour entry alone. Because
					// this type sets neither data field, clicking the item only logs.
					string colorGradeNightDuel = string.Format(InGameMessageTable.GetPropertyFromLanguage("_valueChattingSlotNormalColor6"));	
					_msgTypes[index].text =  colorGradeNightDuel;

					ChattingUI.Instance.StringSpecialization = _msgTypes[index].text;
					heroAwakeMessage = _msgTypes[index].text;
                }

                // Sized after the tips are appended, so the item collider covers the whole text.
                _itemNameCollider.size = _msgTypes[index].localSize;

                index = (int)MsgType.kItemNameJosa;
                _msgTypes[index].gameObject.SetActive(false);


                index = (int)MsgType.kPlaceName;
                _msgTypes[index].name = index.ToString() + ((MsgType)index).ToString();
                _msgTypes[index].gameObject.SetActive(true);
                _msgTypes[index].text = " ";

                index = (int)MsgType.kPlaceNameJosa;
                _msgTypes[index].gameObject.SetActive(false);


                index = (int)MsgType.kChatMsg;
                _msgTypes[index].name = index.ToString() + ((MsgType)index).ToString();
                _msgTypes[index].gameObject.SetActive(true);
                // Awake and night duel rows leave kChatMsg empty, as their whole text is in the
                // item label; specialization uses colour entry 3.
                if(type == ChattingUI.ChatType.kMakeSpecialize)
                    _msgTypes[index].text = " " + string.Format(InGameMessageTable.GetPropertyFromLanguage("_valueChattingSlotNormalColor3"), productLocation);
                else if(type == ChattingUI.ChatType.kMakeAwake)
                    _msgTypes[index].text = string.Empty;
                else if(type == ChattingUI.ChatType.kNightDuel)
                    _msgTypes[index].text = string.Empty;
                else
                    _msgTypes[index].text = " " + string.Format(InGameMessageTable.GetPropertyFromLanguage("_valueChattingSlotNormalColor"), productLocation);

                              

                if (!bool.Parse(Table<GlobalTableData>.GetProperty("IsAppStore").StringNote))
                {
                    //vip(user)
                    index = (int)MsgType.kVipGrade;
                    _msgTypes[index].gameObject.SetActive(true);
                    _msgTypes[index].text = string.Format("VIP{0}", vipGrade);
                    ChattingUI.Instance.SetVIPColor(vipGrade, ref _msgTypes[index]);
                }

            break;
        }

        if (gameObject.activeSelf)
            _MsgTable.Reposition();
    }

    public void OnClickUserName()
    {
        //수호누가하기를 이용해서 CommonInfoUI에 수호누가 아이디와 이름을 던진다.
        if (Application.loadedLevelName == "town_main" ||  Application.loadedLevelName == "HeroBG")
        {
            {
                // Opens the user info only when SomeoneUI and CommonInfoUI both exist, the stored
                // id and name are non-empty, and the id differs from the logged-in user's, so
                // clicking one's own name does nothing.
                if (SomeoneUI.Instance != null && CommonInfoUI.Instance != null && !string.IsNullOrEmpty(_userName) && !string.IsNullOrEmpty(_userId) && _userId != ClientSocket.Instance._loginResult.userID)
                    CommonInfoUI.Instance.Show(CommonInfoUI.StageTypeEnum.kUserInfo, _userId, _userName);
            }
        }
    }

    public void OnClickItemName()
    {
        //infomationUI Item set
        if (Application.loadedLevelName == "town_main" ||  Application.loadedLevelName == "HeroBG")
        {
            // Item data is checked before hero data. Outside the town_main and HeroBG scenes, or
            // with neither field set, nothing opens.
            if (_itemData != null)
            {
                CommonInfoUI.Instance.Show(CommonInfoUI.StageTypeEnum.kItemInfo, _itemData, chattingRecv);
            }
            else if (_heroData != null)
            {
                CommonInfoUI.Instance.Show(CommonInfoUI.StageTypeEnum.kCharInfo, CommonInfoUI.CharTypeEnum.kHero, _heroData, chattingRecv, false);
            }
            else
            {
                Debug.Log("Not found data");
            }
        }

    }
}
