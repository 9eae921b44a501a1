/*
 * Runs the hero inheritance screen, where the active hero is the main hero and a second hero card
 * is picked as the assist. SetHeritView reads the cost row for the main hero's grade, resets both
 * card slots, then counts the required item and compares gold and gems against the costs. The
 * confirm button is enabled only when the item, gold and gem checks pass and an assist card has
 * been picked through ClickCardHerit. SendHeritQuest sends both hero uids. On success,
 * Recv_S2C_HeroHerit re-requests the inventories and user data, and after delayTime it shows a
 * result message box tied back to SetHeritView.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroUIStateHerit : HeroUIStateBase
{
    #region [Serialized Variable]
    public static HeroUIStateHerit Instance;            // 싱글톤

    public GameObject _ui;

    /// <summary>
    /// The main hero is the inventory's active hero, re-read by GetHeritData on every SetHeritView;
    /// the card slots and SendHeritQuest both read it.
    /// </summary>
    public HeroInfo heritIfo;

    /// <summary>
    /// Cost row for the main hero's grade: Item_ID and ItemNumber give the required item, Quantity1
    /// is checked against gold and Quantity2 against gems.
    /// </summary>
    public HeroInheritTableData heroInheritTableData;

    public UILabel heritDes;
    public UILabel heritMaterialDes;
    public UILabel heritMaterialCount;
    public UILabel heritGemLabel;
    public UILabel heritCoinLabel;
    public UILabel heritButDes;
    public UILabel heritSelectLabel;
    public UILabel heritMainLabel;
    public UILabel heritAssistLabel;
    public UILabel heritResult;

    public UIButton heritBut;
    public GameObject heroMain;
    public GameObject heroAssist;

    public GameObject heritHeroMain;
    public GameObject heritheroAssist;

    #endregion
    #region [Public Variable]

    /// <summary>
    /// These flags hold the results of the last material check. ClickCardHerit reuses them without
    /// recounting, so they are only as current as the last SetHeritMaterialLabel call.
    /// </summary>
    private bool materialItem;
    private bool materialGem;
    private bool materialCoin;
    /// <summary>
    /// Becomes true once an assist card is picked, and ResertCardState(false) clears it again.
    /// </summary>
    private bool addAssistHero;

    private HeroCard assistHeritCard;
    public float delayTime;
    #endregion
    /// <summary>
    /// Awake keeps the first instance as Instance; any later copy destroys its own GameObject.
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
    void Start()
    {
        delayTime = 0.5f;
        // Registers the reply handler once, at start.
        PacketManager.Instance.AddPacket(PacketType.Hero_Herit, Recv_S2C_HeroHerit);
        InitHeritLabels();
    }
    void InitHeritLabels()
    {
        heritDes.text = InGameMessageTable.GetPropertyFromLanguage("HeroInherit_Tips");
        heritButDes.text = InGameMessageTable.GetPropertyFromLanguage("HeroInherit_Confirm");
        heritSelectLabel.text = InGameMessageTable.GetPropertyFromLanguage("HeroInherit_Tips1");
        heritMainLabel.text = InGameMessageTable.GetPropertyFromLanguage("HeroInherit_MainHero");
        heritAssistLabel.text = InGameMessageTable.GetPropertyFromLanguage("HeroInherit_ViceHero");
        heritResult.text = InGameMessageTable.GetPropertyFromLanguage("HeroInherit_Result");
    }
    /// <summary>
    /// 상속시 영웅의 등급에 맞는 상속 데이터 반환
    /// </summary>
    HeroInheritTableData GetHeritData()
    {
        // As a side effect this refreshes heritIfo, which ResertCardState and SendHeritQuest read,
        // so it must run before them.
        heritIfo = HeroInven.Instance.ActiveHero;
        return HeroInheritTable.GetPropertyFromGrade(heritIfo.tableData.Grade);
    }

    #region [Packet Recive Event Methond]
    void Recv_S2C_HeroHerit(CPacket packet)
    {
        if(packet != null)
        {
            S2C_Hero_Herit Recvpacket = packet.GetBsonPacket<S2C_Hero_Herit>();
            int result = Recvpacket.result;
            // A result of zero means success, so hero, item and user data are requested again; any
            // other value shows the failure message instead.
            if (result == 0)
            {
                HeroInven.Instance.Send_C2S_Hero_Inven(false);
                ItemInven.Instance.Send_C2S_Item_Inven(false);
                UserInfo.Instance.SendUserInfo(false);
                // In both outcomes the message box is handed this object and the method name
                // SetHeritView, which re-reads the active hero and costs and empties the assist
                // slot.
                StartCoroutine(WaitForDisplay("HeroInherit_Down"));
            }
            else
            {
                StartCoroutine(WaitForDisplay("HeroInherit_Falid"));
            }
        }
    }
    /// <summary>
    /// 잠시 기다린 후 상속 결과 메세지박스 출력
    /// </summary>
    IEnumerator WaitForDisplay(string heritMessage)
    {
        Debug.LogError("WaitForDisplayStart");
        yield return new WaitForSeconds(delayTime);
        Debug.LogError("WaitForDisplay");
        MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage(heritMessage), gameObject, "SetHeritView");
    }
    #endregion

    #region [Inherited Methond]
    public override void Show()
    {
       SetHeritView();
    }
    #endregion
    /// <summary>
    /// 상속UI 보이기
    /// </summary>
    public void SetHeritView( )
    {
        HeroListUI.Instance._isRecovery = false;
        heroInheritTableData = GetHeritData();
        // Empties the assist slot and clears addAssistHero, so the confirm button stays disabled
        // until ClickCardHerit runs again.
        ResertCardState(false);
        if (_ui != null && TopInfoUI.Instance != null && HeroListUI.Instance != null)
        {
            _ui.SetActive(true);
            TopInfoUI.Instance.Show();
            if(TopInfoUI.Instance != null)
            {
                if(TopInfoUI.Instance._state != TopInfoUI.TopInfoUIState.kHeroUIHerit)
                {
                    TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIHerit);
                }
                else if (!TopInfoUI.Instance.gameObject.activeSelf)
                {
                    TopInfoUI.Instance.Show();
                }
                TopInfoUI.Instance.SetTitleLabel(InGameMessageTable.GetPropertyFromLanguage("HeroInherit"));
            }
            HeroListUI.Instance.Show();
            SetHeritMaterialLabel();
        }
    }

    /// <summary>
    /// Both main slots, the selection slot and the result preview, show heritIfo. The Variable and
    /// Function children of both assist slots are shown only when state is true.
    /// </summary>
    void ResertCardState(bool state)
    {
        addAssistHero = state;
        heroMain.GetComponent<HeroCard>().UpdateCard(heritIfo);
        heritHeroMain.GetComponent<HeroCard>().UpdateCard(heritIfo);
        heroAssist.transform.FindChild("Variable").gameObject.SetActive(state);
        heroAssist.transform.FindChild("Function").gameObject.SetActive(state);
        heritheroAssist.transform.FindChild("Variable").gameObject.SetActive(state);
        heritheroAssist.transform.FindChild("Function").gameObject.SetActive(state);
    }
    /// <summary>
    /// 재료 라벨에 필요한 재료 보이기
    /// </summary>
    void SetHeritMaterialLabel()
    {
        // Sums stack_count over every stack of the cost item. For example, stacks of 3 and 2 give
        // 5, and with ItemNumber 4 the item check passes.
        List<ItemInfo> itemLists = new List<ItemInfo>(ItemInven.Instance.InfoLilsts.Values);
        int itemCount = 0;
        for (int i = 0; i < itemLists.Count; i++)
        {
            if( itemLists[i].tableData.ID == heroInheritTableData.Item_ID)
            {
                itemCount += itemLists[i].stack_count;
            }
        }
        string tmp = string.Format(InGameMessageTable.GetPropertyFromLanguage("HeroInherit_NeedItem"), itemCount, heroInheritTableData.ItemNumber);
        heritMaterialCount.text = tmp;
        heritMaterialDes.text = ItemTable.GetProperty(heroInheritTableData.Item_ID).Name;

        if(itemCount >= heroInheritTableData.ItemNumber)
        {
            materialItem = true;
        }
        else
        {
            materialItem = false;
        }

        // Each currency label turns red when the user is short and white otherwise.
        if(UserInfo.Instance.UserInfoData.gold >= heroInheritTableData.Quantity1)
        {
            materialCoin = true;
            heritCoinLabel.color = Color.white;
        }
        else
        {
            materialCoin = false;
            heritCoinLabel.color = Color.red;
        }
        heritCoinLabel.text = heroInheritTableData.Quantity1.ToString();

        if (UserInfo.Instance.UserInfoData.gem >= heroInheritTableData.Quantity2)
        {
            materialGem = true;
            heritGemLabel.color = Color.white;
        }
        else
        {
            materialGem = false;
            heritGemLabel.color = Color.red;
        }
        heritGemLabel.text = heroInheritTableData.Quantity2.ToString();

        SetHeritButState(materialItem, materialGem, materialCoin, addAssistHero);
    }
    void SetHeritButState(bool m1,bool m2,bool m3,bool m4)
    {
        // All four checks must hold; the collider, the UIButton and its displayed state are
        // switched together.
        if (m1 && m2 && m3 && m4)
        {
            heritBut.GetComponent<BoxCollider>().enabled = true;
            heritBut.GetComponent<UIButton>().enabled = true;
            heritBut.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
        }
        else
        {
            heritBut.GetComponent<BoxCollider>().enabled = false;
            heritBut.GetComponent<UIButton>().enabled = false;
            heritBut.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
        }
    }
    public void ClickCardHerit(HeroCard card)
    {
        ResertCardState(true);
        assistHeritCard = card;
        HeroCard asCard = heroAssist.GetComponent<HeroCard>();
        asCard.UpdateCard(assistHeritCard.Info);

        // In the result preview, the main card takes the assist's level and enchant, while the
        // assist card shows that hero at level 1 with enchant 0.
        HeroCard heritbackMain = heritHeroMain.GetComponent<HeroCard>();

        heritbackMain.SetLevel(assistHeritCard.Info.level);
        heritbackMain.SetEvolutionlevel(assistHeritCard.Info.enchant);

        HeroCard heritAssist = heritheroAssist.GetComponent<HeroCard>();
        heritAssist.UpdateCard(assistHeritCard.Info);

        heritAssist.SetLevel(1);
        heritAssist.SetEvolutionlevel(0);

        // The material flags come from the last SetHeritMaterialLabel; only addAssistHero changed
        // here.
        SetHeritButState(materialItem, materialGem, materialCoin, addAssistHero);
    }
    #region [Inherited Methond]
    public override void Hide()
    {
        if (_ui != null && HeroListUI.Instance != null)
        {
            Debug.LogError("herit hide");
            _ui.SetActive(false);
            HeroListUI.Instance.Hide();
        }
    }
    #endregion
    /// <summary>
    /// 서버에 상속 요청
    /// </summary>
    public void SendHeritQuest()
    {
        Debug.LogError("SendHeritQuest");
        // Needs an assist chosen by ClickCardHerit, which the button state requires. The reply
        // arrives in Recv_S2C_HeroHerit.
        CPacket packet = new CPacket();
        C2S_Hero_Herit c2s_packet = new C2S_Hero_Herit();
        c2s_packet.mainHeroUid = heritIfo.uid;
        c2s_packet.assistHeroUid = assistHeritCard.Info.uid;
        packet.AddBsonPacket<C2S_Hero_Herit>(c2s_packet, PacketType.Hero_Herit);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }
    #region [Class]
    public class C2S_Hero_Herit
    {
        public int mainHeroUid;
        public int assistHeroUid;
    }
    /// <summary>
    /// 게임서버 response from hero_herit
    /// </summary>
    public class S2C_Hero_Herit
    {
        public int result;
        public int uid;
    }
    #endregion
}
