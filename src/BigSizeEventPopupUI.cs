/*
 * Shows event purchase popups from a queue, one at a time. A reply to Send_C2S_EventPopup reaches
 * Recv_S2C_EventPopup, and PrcEventPopup appends each table entry that exists, has EventPopupCheck
 * 0 and whose call place is not yet marked viewed. ViewPopup then shows the head of
 * _listEventPopupData. Closing the popup marks its call place as viewed, drops the head and shows
 * the next entry, so the list drains in the order entries were added. Product buttons give the
 * chosen store entry to ShopUI and start a purchase.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BigSizeEventPopupUI : MonoBehaviour
{
	/// <summary>
	/// Single live instance; Awake destroys the GameObject of any later copy.
	/// </summary>
	public static BigSizeEventPopupUI Instance;

    #region enumertype
    /// <summary>
    /// These values are compared with the table's PopupOpenType and sent as popup_open_type, so
    /// they must match the numbering used by the table and the server.
    /// </summary>
    public enum EventPopupCallPlace
    {
        kUnKnown = -1,
        kTownLobby = 1,
        kShop = 6,
    }

    /// <summary>
    /// SetData compares these with the table's EventPopupType to choose a _btn_Case entry; type 4
    /// is matched there by its bare number.
    /// </summary>
    public enum EventPopupType
    {
        kFirstBuy = 1,
        kMonthPackage = 2,
        kEventPackage = 3
    }
    #endregion

    #region public category
    public DownloadSprite _image_Popup_Main;
    public UILabel[] _label_btn;
    /// <summary>
    /// SetData indexes this array as follows: 0 is first-buy, 1 is month package, 2 and 3 are event
    /// package with AppearOrder 1 or 2, and 4 is type 4. Every type can only show if there are at
    /// least five entries.
    /// </summary>
    public GameObject[] _btn_Case;
    /// <summary>
    /// Start gives each of these OnClickProduct, which picks the product from the button
    /// GameObject's name.
    /// </summary>
    public GameObject[] _btn_Event;
    public GameObject _event_Popup;
    #endregion

    #region private category
    /// <summary>
    /// Popups still to show, with index 0 being the one on screen; PrcEventPopup appends to it and
    /// OnClickExit removes the head.
    /// </summary>
    List<EventPopupTableData> _listEventPopupData = new List<EventPopupTableData>();
    EventPopupTableData _activeEventPopupData;
    public S2C_Event_Popup _prEventPopup = null;
    private float duration = 0.2f;
    private float startDelay = 0.2f;
    private Vector3 scaleTo = new Vector3(1.0f, 1.0f, 1.0f);
    /// <summary>
    /// Rises to 1.2 at 70% of the tween and settles at 1, so the popup overshoots slightly as it
    /// opens.
    /// </summary>
    private AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(0.7f, 1.2f, 1f, 1f), new Keyframe(1f, 1f, 1f, 0f));


    #region init check data
    /// <summary>
    /// Set once a popup for the shop or town lobby call place is closed. From then on
    /// CheckDateTimePopup keeps later popups for that place out of the queue for as long as this
    /// instance lives.
    /// </summary>
    private bool isShopPopupView = false;
    private bool isTownLobbyPopupView = false;

    #endregion
        
	#endregion

	// Use this for initialization
	void Awake ()
	{
        if (Instance)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        
		// Starts hidden and at zero scale so that the first Show tween grows from nothing.
		gameObject.SetActive(false);
        this.transform.localScale = new Vector3(0f, 0f, 0f);
	}
	
    void Start ()
    {
        for (int i = 0; i < _label_btn.Length; i++)
        {
            // Every buy label gets the same localized text.
            _label_btn[i].text = InGameMessageTable.GetPropertyFromLanguage("_static_Label_ShopUI_Event_Buy");
        }

        for (int i = 0; i < _btn_Event.Length; i++)
        {
            UIEventListener.Get(_btn_Event[i]).onClick = OnClickProduct;
        }
        
		// The shop request is only sent when ShopUI already exists.
		if( ShopUI.Instance != null )
			ShopUI.Instance.Send_ShopUI();
    }

    public void Show()
    {
        if (ClientSocket.Instance != null)
        {
            // No popups are shown during the tutorial.
            if (ClientSocket.Instance._isTutorial) return;
        }

        // The popup opens only if the user's quest info holds the quest whose id is stored in the
        // MallButton_Disable global note.
        QuestInfo questInfo = UserInfo.Instance.UserInfoData.GetQuestInfo(Table<GlobalTableData>.GetProperty("MallButton_Disable").Note);
        if (questInfo == null)
        {
            return;
        }

        // Every button case is turned off first, because SetData only turns one on and never turns
        // any off.
        for (int i = 0; i < _btn_Case.Length; i++)
        {
            _btn_Case[i].gameObject.SetActive(false);
        }
        gameObject.SetActive(true);
        // Show is only reached through ViewPopup with a non-empty list, so index 0 exists here.
        SetData(_listEventPopupData[0]);

        // TweenScale.Begin starts from the current scale, which Awake and Hide leave at zero. The
        // delay and curve are set on the returned tween after it has been started.
        TweenScale tweenScale = TweenScale.Begin(_event_Popup, duration, scaleTo);
        tweenScale.duration = duration;
        tweenScale.delay = startDelay;
        tweenScale.animationCurve = animationCurve;
    }

    public void Hide()
	{
		// Resetting the scale here is what makes the next Show animate from zero.
		_event_Popup.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		gameObject.SetActive (false);
	}

    public void PrcEventPopup()
    {
        // New entries are appended without clearing the list, so entries still queued from an
        // earlier reply stay ahead of them.
        if (_prEventPopup.popup_ids.Length > 0)
        {
            int[] popup_ids = _prEventPopup.popup_ids;
            foreach(int id in popup_ids)
            {
                // An id is kept only if the table has it, its EventPopupCheck is 0 and
                // CheckDateTimePopup accepts its call place.
                if (Table<EventPopupTableData>.GetProperty(id) != null && 
                    Table<EventPopupTableData>.GetProperty(id).EventPopupCheck == 0 && 
                    CheckDateTimePopup(Table<EventPopupTableData>.GetProperty(id)))
                {
                    _listEventPopupData.Add(Table<EventPopupTableData>.GetProperty(id));
                }
            }
        }

        ViewPopup();
    }

    public void ViewPopup()
    {
        if (_listEventPopupData.Count > 0)
        {
            Show();
        }
    }

    public void SetData(EventPopupTableData data)
    {
        _activeEventPopupData = data;
        
		Debug.LogWarning("View Id : " + data.ID);
        SetImage();

        // Example: type 3 with AppearOrder 2 turns on _btn_Case[3]. Type 3 with any other
        // AppearOrder, or a type outside 1 to 4, turns on no button case.
        if (data.EventPopupType == (int)EventPopupType.kFirstBuy)
        {
            _btn_Case[0].gameObject.SetActive(true);
        }
        else if (data.EventPopupType == (int)EventPopupType.kMonthPackage)
        {
            _btn_Case[1].gameObject.SetActive(true);
        }
        else if (data.EventPopupType == (int)EventPopupType.kEventPackage)
        {
            if (data.AppearOrder == 1)
            {
                _btn_Case[2].gameObject.SetActive(true);
            }
            else if (data.AppearOrder == 2)
            {
                _btn_Case[3].gameObject.SetActive(true);
            }
        }
        else if (data.EventPopupType == 4)
        {
            _btn_Case[4].gameObject.SetActive(true);
        }
    }

    public void SetImage()
    {
        if (_image_Popup_Main != null)
        {
            // Builds the image URL from the download root, the CDN folder for the current language
            // and the entry's EventImage name, giving root/png/folder/name.png.
            string path = string.Format("{0}/png/{1}/{2}.png", ClientSocket.Instance.clientLoginInfo.downloadURL, LanguageManager.GetCdnFolder(), Table<EventPopupTableData>.GetProperty(_activeEventPopupData.ID).EventImage);
            StartCoroutine(LoadPopupImage(path, 0));
        }
    }

    IEnumerator LoadPopupImage(string path, int version)
    {
        // Waits for Unity's cache system to be ready before starting the request.
        while (!Caching.ready)
        {
            yield return null;
        }

        // A PNG is a plain download: the cache-or-download call takes only asset bundles.
        using (WWW www = new WWW(path))
        {
            yield return www;
            // On an error only a log line is written and the previous texture stays.
            if (www.error != null)
            {
                Debug.Log("EventPopup Error : " + www.error.ToString());
            }
            else
            {
                if (_image_Popup_Main != null)
                {
                    // The texture is applied by URL at a fixed 1210 x 650 size; the null check
                    // covers the image being removed while the download ran.
                    _image_Popup_Main.SetTexture(www.url, new Vector2(1210, 650));
                }
            }
        }
    }

    public void OnClickExit()
    {
        // Order matters: the viewed flag is read from _activeEventPopupData, so it must be set
        // before the head is removed and the next entry becomes active.
        Hide();
        SetPlayerPrefData();

        if (_listEventPopupData.Count > 0)
        {
            _listEventPopupData.RemoveAt(0);
        }

        ViewPopup();
    }

    public void SetPlayerPrefData()
    {
        // PopupOpenType values other than town lobby (1) or shop (6) mark nothing.
        switch (_activeEventPopupData.PopupOpenType)
        {
            case (int)EventPopupCallPlace.kTownLobby:
                if (isTownLobbyPopupView == false)
                {
                    isTownLobbyPopupView = true;
                }
                break;
            case (int)EventPopupCallPlace.kShop:
                if (isShopPopupView == false)
                {
                    isShopPopupView = true;
                }
                break;
        }
    }

    public bool CheckDateTimePopup(EventPopupTableData data)
    {
        // Returns true only for a town lobby or shop place that is not yet marked viewed. Every
        // other PopupOpenType, including kUnKnown, returns false, so such popups are never queued.
        switch (data.PopupOpenType)
        {
            case (int)EventPopupCallPlace.kTownLobby:
                if (isTownLobbyPopupView)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            case (int)EventPopupCallPlace.kShop:
                if (isShopPopupView)
                {
                    return false;
                }
                else
                {
                    return true;
                }
        }
        return false;
    }

    public void OnClickProduct(GameObject obj)
    {
        // Button names ending in _0, and Btn_Package, use EventStoreID_1; names ending in _1 use
        // EventStoreID_2; names ending in _2 use EventStoreID_3. Any other name leaves ShopUI's
        // active product unchanged.
        switch (obj.name)
        {
            case "Btn_First_0":
                ShopUI.Instance._activeProductData = Table<StoreTableData>.GetProperty(_activeEventPopupData.EventStoreID_1);
                break;
            case "Btn_First_1":
                ShopUI.Instance._activeProductData = Table<StoreTableData>.GetProperty(_activeEventPopupData.EventStoreID_2);
                break;
            case "Btn_First_2":
                ShopUI.Instance._activeProductData = Table<StoreTableData>.GetProperty(_activeEventPopupData.EventStoreID_3);
                break;
            case "Btn_Package":
                ShopUI.Instance._activeProductData = Table<StoreTableData>.GetProperty(_activeEventPopupData.EventStoreID_1);
                break;
            case "Btn_OneChance0_0":
                ShopUI.Instance._activeProductData = Table<StoreTableData>.GetProperty(_activeEventPopupData.EventStoreID_1);
                break;
            case "Btn_OneChance0_1":
                ShopUI.Instance._activeProductData = Table<StoreTableData>.GetProperty(_activeEventPopupData.EventStoreID_2);
                break;
            case "Btn_OneChance0_2":
                ShopUI.Instance._activeProductData = Table<StoreTableData>.GetProperty(_activeEventPopupData.EventStoreID_3);
                break;
            case "Btn_OneChance1_0":
                ShopUI.Instance._activeProductData = Table<StoreTableData>.GetProperty(_activeEventPopupData.EventStoreID_1);
                break;
            case "Btn_OneChance1_1":
                ShopUI.Instance._activeProductData = Table<StoreTableData>.GetProperty(_activeEventPopupData.EventStoreID_2);
                break;
            case "Btn_OneChance1_2":
                ShopUI.Instance._activeProductData = Table<StoreTableData>.GetProperty(_activeEventPopupData.EventStoreID_3);
                break;
            default:
                break;
        }

        // The purchase request goes out for whichever product ShopUI holds once the switch has
        // run.
        ShopUI.Instance.Send_InApp_Purchase();
    }

    public void Send_C2S_EventPopup(EventPopupCallPlace popup_type)
    {
        // Stays true until a non-null reply reaches Recv_S2C_EventPopup.
        _isWaitPacket = true;
        CPacket packet = new CPacket();
        C2S_Event_Popup sendData = new C2S_Event_Popup();
        sendData.popup_open_type = (int)popup_type;
        packet.AddBsonPacket(sendData, PacketType.Event_Popup);
        ClientSocket.Instance.SendPacket(packet);
    }

    public void Recv_S2C_EventPopup(CPacket packet)
    {
        if (packet != null)
        {
            _prEventPopup = packet.GetBsonPacket<S2C_Event_Popup>();
            // Only a SUCCESS reply queues popups, but the wait flag is cleared whatever the
            // result.
            if (_prEventPopup.result == (int)PACKETRESULT.SUCCESS)
            {
                PrcEventPopup();
            }

            _isWaitPacket = false;
        }
    }

    #region Serialize Control
    /// <summary>
    /// Set by Send_C2S_EventPopup and cleared by Recv_S2C_EventPopup when a reply packet arrives.
    /// </summary>
    public bool _isWaitPacket = false;
	#endregion
}
