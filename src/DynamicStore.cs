/*
 * Runs a draw screen that spends ticket items (CardId) to draw from a pool held by the server.
 * Show opens the screen, and Init requests the pool with shop_draw_info. Recv_S2C_shop_draw_info
 * stores the pool in items, fills the grid and decides whether the repeat button appears. Each
 * draw button checks tickets, records the mode in Enumeration and sends shop_draw_reward.
 * Recv_S2C_shop_draw_reward shows the results as one large item or a row of cards, adjusts local
 * tickets, gold and gems, then requests the pool again. Update refreshes the countdown label from
 * GetNextTime every 60 seconds.
 */
using UnityEngine;
using System;
public class DynamicStore : MonoBehaviour
{
    /// <summary>
    /// Every Awake sets this, so the instance that wakes last is the one kept.
    /// </summary>
    public static DynamicStore Instance;
    const int CardId = 3081; //抽卡券
    const int glod = 3001;//金币
    const int gem = 3002;//钻石    
    public UILabel DaoJiShi;
    public UILabel lblgem;
    public UILabel lblgold;
    public UILabel lbllottery;
    public UILabel lblDrawonetimel;
    public UILabel lblDrawfivetimes;
    public UILabel lblTotalExtraction;
    public UIButton Button_Again;
    public GameObject Fx;
    public GameObject Fx2;
    public Card_01[] Cards;
    public ShopItem Shop;
    /// <summary>
    /// Mode of the last draw request. The reply handler reads it to choose the result display, and
    /// On_Again_Button reads it to resend the same kind of draw.
    /// </summary>
    DrawEnumeration Enumeration;
    public GameObject mShopItem;
    public Transform ShopGrid;
    /// <summary>
    /// Pool from the last shop_draw_info reply; Calculation() sums its itemcount.
    /// </summary>
    MagicDragonShop[] items;
    /// <summary>
    /// Gems charged for each missing ticket when paying with gems; Start reads it from the
    /// MoveStoreJewel global note.
    /// </summary>
    int MoveStoreJewel;
    /// <summary>
    /// Tickets the current draw needs; set by Check, On_Again_Button and Recv_S2C_shop_draw_info.
    /// </summary>
    int Total;
    float seconds = 60;
    float lastseconds;
    bool bUseGem;
    /// <summary>
    /// Ticket count taken in SendGetReward just before sending; the reply handler uses it to work
    /// out the gem cost.
    /// </summary>
    int JiangJuan;
    /// <summary>
    /// Gold and gem amounts found in the last draw result by Calculation(items), which the reply
    /// handler adds to the user's balances.
    /// </summary>
    int glodnumber;
    int gemnumber;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // The reply handlers are registered before any request is sent.
        PacketManager.Instance.AddPacket(PacketType.shop_draw_info, Recv_S2C_shop_draw_info);
        PacketManager.Instance.AddPacket(PacketType.shop_draw_reward, Recv_S2C_shop_draw_reward);
        this.lblDrawonetimel.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("NeedTicketNum"), 1);
        this.lblDrawfivetimes.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("NeedTicketNum"), 5);
        UpdateTopInfo();
        Enumeration = DrawEnumeration.One;
        MoveStoreJewel = GlobalTable.GetNote("MoveStoreJewel");
        // Starting 65 seconds in the past makes the first Update pass the 60 second gap, so the
        // countdown appears at once: at Time.time 0, 0 - (-65) = 65 > 60.
        lastseconds = -65;
        gameObject.SetActive(false);
    }
    public void UpdateGemLabel()
    {
        // Example: 123456 gems show as 123K through integer division. Exactly 100000 is not above
        // the limit, so it shows in full with group separators.
        if (UserInfo.Instance.UserInfoData.gem > 100000)
        {
            this.lblgem.text = string.Format("{0}K", UserInfo.Instance.UserInfoData.gem / 1000);
        }
        else
        {
            this.lblgem.text = UserInfo.Instance.UserInfoData.gem.ToString("N0");
        }
    }
    public void UpdateTopInfo()
    {
        UpdateGemLabel();
        UpdateGoldLabel();
        UpdatePointLabel();
    }
    public void UpdateGoldLabel()
    {
        this.lblgold.text = UserInfo.Instance.UserInfoData.gold.ToString("N0");
    }
    public void UpdatePointLabel()
    {
        ItemInfo info = ItemInven.Instance.GetItem(CardId);
        if(info == null)
        {
            // A missing ticket item in the inventory shows as zero.
            lbllottery.text = "0";
        }
        else
        {
            lbllottery.text = string.Format("{0}", info.stack_count.ToString("N0"));
        }
        
    }
    void Init()
    {
        CPacket packet = new CPacket();
        C2S_MagicDragonShop data = new C2S_MagicDragonShop();
        packet.AddBsonPacket( data, PacketType.shop_draw_info);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }
    void Update()
    {
        if (Time.time - lastseconds > seconds)
        {
            lastseconds = Time.time;
            On_DaoJiShi();
        }
    }
    public void Show()
    {
        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kMagicDragonBoxUI);
        TownLobbyUI.Instance.Hide();
        TopInfoUI.Instance.Hide();
        this.gameObject.SetActive(true);
        this.UpdateTopInfo();
        Init();
    }
    void On_DaoJiShi()
    {
        // Puts the seconds from GetNextTime, formatted by GameUtil.GetTimeString, into the
        // DrawBoxRefresh text.
        DaoJiShi.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("DrawBoxRefresh"), GameUtil.GetTimeString(DynamicStore.GetNextTime()));
    }
    /// <summary>
    /// Returns the seconds until the next of two daily hours taken from the MoveStoreTime1 and
    /// MoveStoreTime2 notes, or 0 if either note is not positive. With 12 and 20: at 09:30 it
    /// counts to 12:00 today (9000 s). At 12:30 the hour difference is 0, so it counts to 20:00
    /// instead (27000 s). At 21:00 it counts to 12:00 tomorrow (54000 s).
    /// </summary>
    public static double GetNextTime()
    {
        int time1 = GlobalTable.GetNote("MoveStoreTime1");
        int time2 = GlobalTable.GetNote("MoveStoreTime2");
        if (time1<=0 || time2<=0)
        {
            return 0;
        }
        if ((time1 - DateTime.Now.Hour) > 0)
        {
            DateTime newTime = new DateTime(DateTime.Now.Year,
                              DateTime.Now.Month,
                              DateTime.Now.Day,
                              time1, 0, 0);
            return (newTime - DateTime.Now).TotalSeconds;
        }
        if ((time2 - DateTime.Now.Hour) > 0)
        {
            DateTime newTime = new DateTime(DateTime.Now.Year,
                              DateTime.Now.Month,
                              DateTime.Now.Day,
                              time2, 0, 0);
            return (newTime - DateTime.Now).TotalSeconds;
        }
        DateTime endTime = DateTime.Now.Date.AddDays(1).AddHours(time1);
        return (endTime - DateTime.Now).TotalSeconds;
    }
    public void  Hide()
    {
        // Restores the town lobby that Show hid: TopInfoUI goes back to its town lobby state, and
        // the lobby and top bar are shown again if they are not visible.
        ActivityUIGetKey.Instance.Hide();
        TopInfoUI.Instance._state = TopInfoUI.TopInfoUIState.kTownLobby;
        TownLobbyUI.Instance.SetEffectsState(true);
        if (!TownLobbyUI.Instance.IsLobbyUIShow())
        {
            TownLobbyUI.Instance.Show();
            //인게임에서 돌아올 때 신규표시를 둘 지 결정
            TownLobbyUI.Instance.ShowActivityNewSign(false);
        }
        if (!TopInfoUI.Instance.gameObject.activeInHierarchy)
            TopInfoUI.Instance.Show();
        this.gameObject.SetActive(false);
    }

    void Recv_S2C_shop_draw_reward(CPacket packet)
    {
        S2C_MagicDragonShop data = packet.GetBsonPacket<S2C_MagicDragonShop>();        
        // Results 1 and 2 only show a message; any other result is treated as a draw result.
        switch (data.result)
        {
            case 1:MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ItemNotEnough"));break;
            case 2: MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("AllDrawOut"));break;
            default:
                if (data != null)
                {
                    if (data.items != null)
                    {
                        // Enumeration holds the mode set by the button that sent this request.
                        switch (Enumeration)
                        {
                            case DrawEnumeration.One://单抽
                                OneCardInfo(data.items[0]);
                                Fx.SetActive(true);         
                                break;
                            case DrawEnumeration.Five://5抽
                                FiveCardInfo(data.items);   
                                Fx2.SetActive(true);                             
                                break;
                            case DrawEnumeration.All://全抽            
                                AllCardInfo(data.items);
                                Fx2.SetActive(true);              
                                break;
                        }
                    }    
                    // glodnumber and gemnumber are worked out from the result before the balances
                    // change.
                    Calculation(data.items);
                    ItemInfo info = ItemInven.Instance.GetItem(CardId);        
                    // Local balances are adjusted to match the draw before the refresh arrives. A
                    // gem-paid draw uses up every ticket and charges gems for the rest: Total 10,
                    // JiangJuan 4 and MoveStoreJewel 50 give 6 * 50 = 300 gems.
                    if (bUseGem == true)  //用钻石购买
                    {
                        if (info != null)
                        {
                            info.stack_count = 0;
                        }
                        UserInfo.Instance.UserInfoData.gem -= (Total - JiangJuan) * MoveStoreJewel;
                    }
                    else//用道具购买
                    {
                        if (info != null)
                        {
                            // A ticket-paid draw removes Total tickets.
                            info.stack_count -= Total;
                        }
                    }

                    UserInfo.Instance.UserInfoData.gold += glodnumber;
                    UserInfo.Instance.UserInfoData.gem += gemnumber;    
                    // Requests the pool again; its reply refreshes the grid and the repeat button.
                    Init();          
                    UpdateTopInfo();
                }
            break;
        }
    }

    void OneCardInfo(MagicDragonShop item)
    {
        // A single draw shows on the one large Shop item with showSurplus false, so the number
        // appears bare.
        if (item == null) return;
        MoveStoreTableData movedata = MoveStoreTable.GetMoveStoreTableData(item.id);    
        ItemTableData data = ItemTable.GetProperty(movedata.ItemID);
        // Hero fragments use the hero data found through OptionPoint[0]; other items use their own
        // table entry.
        if (data.ItemType == ItemTypeEnum.kHeroFragment)
        {
            HeroTableData heroData = HeroTable.GetProperty(data.OptionPoint[0]);
            Shop.Show(heroData, data.Name, movedata.Count, movedata.Count, false);
        }
        else
        {
            Shop.Show(data, movedata.Count, movedata.Count, false);
        }
    }
    void FiveCardInfo(MagicDragonShop[] items)
    {
        ShowCard(items);
    }
    void AllCardInfo(MagicDragonShop[] items)
    { 
        // GetSort reorders the array in place, so its return value is not needed here.
        GetSort(items);
        ShowCard(items);        
    }
    /// <summary>
    /// Spreads the results over the Cards slots, one slot per unit of itemcount. For example, A
    /// with itemcount 3 and B with itemcount 1 put A in slots 0 to 2 and B in slot 3. Slots are
    /// hidden once the items run out, and Show is only ever called for slots 0 to 4.
    /// </summary>
    void ShowCard(MagicDragonShop[] items)
    {
        int j = 0;
        for (int i = 0; i < Cards.Length;)
        {
            // Past the end of items the entry is null, and the slot is hidden.
            MagicDragonShop item = items.Length > j ? items[j] : null;
            if (item == null)
            {
                Cards[i].gameObject.SetActive(false);
                i++;
                continue;
            }
            Cards[i].gameObject.SetActive(true);
            if (item.itemcount > 1)
            {
                for (int k = 0; k < item.itemcount; k++)
                {
                    if (i >= 5)
                    { break; }
                    Cards[i].gameObject.SetActive(true);
                    MoveStoreTableData movedata = MoveStoreTable.GetMoveStoreTableData(item.id);
                    ItemTableData data = ItemTable.GetProperty(movedata.ItemID);
                    if (data.ItemType == ItemTypeEnum.kHeroFragment)
                    {
                        HeroTableData heroData = HeroTable.GetProperty(data.OptionPoint[0]);
                        Cards[i].Show(heroData, data.Name, movedata.Count);
                    }
                    else
                    {
                        Cards[i].Show(data, movedata.Count);
                    }
                    i++;
                }
            }
            else
            {
                if (i >= 5)
                { break; }
                MoveStoreTableData movedata = MoveStoreTable.GetMoveStoreTableData(item.id);
                ItemTableData data = ItemTable.GetProperty(movedata.ItemID);
                if (data.ItemType == ItemTypeEnum.kHeroFragment)
                {
                    HeroTableData heroData = HeroTable.GetProperty(data.OptionPoint[0]);
                    Cards[i].Show(heroData, data.Name, movedata.Count);
                }
                else
                {
                    Cards[i].Show(data, movedata.Count);
                }
                i++;
            }
            // j only moves to the next result after every unit of the current one has been placed.
            j++;
        }
    }

    /// <summary>
    /// Bubble sort by EquipClass from high to low, done in place. Only a strict less-than swaps, so
    /// equal classes keep their order; for example, classes 1, 3, 2 end as 3, 2, 1.
    /// </summary>
    static MagicDragonShop[] GetSort(MagicDragonShop[] array)
    {
        for (int i = 0; i < array.Length - 1; i++)
        {
            for (int j = 0; j < array.Length - 1 - i; j++)
            {
                MoveStoreTableData l = MoveStoreTable.GetMoveStoreTableData(array[j].id);
                MoveStoreTableData r = MoveStoreTable.GetMoveStoreTableData(array[j+ 1].id);
                if (l.EquipClass < r.EquipClass)
                {
                    MagicDragonShop temp = array[j];
                    array[j] = array[j + 1];
                    array[j + 1] = temp;
                }
            }
        }
        return array;
    }
    void Recv_S2C_shop_draw_info(CPacket packet)
    {
        S2C_MagicDragonShop data = packet.GetBsonPacket<S2C_MagicDragonShop>();        
       if (data != null)
        {
            if (data.items != null)
            {
                items = data.items;
                // The all-draw label shows the summed itemcount of the pool.
                this.lblTotalExtraction.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("NeedTicketNum"), Calculation());
                InitItem(data.items);
                ItemInfo info = ItemInven.Instance.GetItem(CardId);
                int who = 0;
                if (info != null)
                {
                    who = info.stack_count;
                }
                Total= Calculation();
                // The repeat button needs at least 5 tickets for a five-draw and at least the pool
                // total for an all-draw. For single draws it is left as it was.
                if (Enumeration == DrawEnumeration.Five)
                {
                    if (who >= 5)
                    {
                        Button_Again.gameObject.SetActive(true);
                    }
                    else
                    {
                        Button_Again.gameObject.SetActive(false);
                    }
                }
                else if (Enumeration == DrawEnumeration.All)
                {
                    if (who >= Total)
                    {
                        Button_Again.gameObject.SetActive(true);
                    }
                    else
                    {
                        Button_Again.gameObject.SetActive(false);
                    }
                }
            } 
        }

    }
    /// <summary>
    /// Sums itemcount over the last pool; for example, counts of 2, 3 and 1 give 6, which is what
    /// an all-draw asks for.
    /// </summary>
    public int Calculation()
    {
        int num = 0;
        foreach(MagicDragonShop item in items)
        {
            num += item.itemcount;
        }
        return num;
    }
    /// <summary>
    /// Only entries whose id is glod or gem count, each as itemcount times the table Count;
    /// itemcount 2 with Count 500 gives 1000. Both amounts are reset first and stay 0 for a null
    /// array.
    /// </summary>
    public void Calculation(MagicDragonShop[] items)
    {
        glodnumber = 0;
        gemnumber = 0;
        if (items == null)  return;
        foreach (MagicDragonShop item in items)
        {
            if (item.id == glod)
            {
                MoveStoreTableData movedata = MoveStoreTable.GetMoveStoreTableData(item.id);
                glodnumber = item.itemcount * movedata.Count;
            }
            else if (item.id == gem)
            {
                MoveStoreTableData movedata = MoveStoreTable.GetMoveStoreTableData(item.id);
                gemnumber = item.itemcount * movedata.Count;
            }
        }

    }
    /// <summary>
    /// Reuses grid children by index, creates new ones from mShopItem when there are more items
    /// than children, then hides children past the last item. With 5 children and 3 items, children
    /// 3 and 4 are hidden; an empty array leaves i at -1 and hides every child.
    /// </summary>
    public void InitItem(MagicDragonShop[] items)
    {
        int i = -1;
        for (int j = 0; j < items.Length; ++j)
        {
            Transform item;
            if (ShopGrid.childCount <= j)
            {
                item = (Instantiate(mShopItem) as GameObject).transform;
                item.parent = ShopGrid;
                item.localPosition = Vector3.zero;
                item.localRotation = Quaternion.identity;
                // New entries start at the grid origin at 0.9 scale; the grid repositions them at
                // the end.
                item.localScale = Vector3.one * 0.9f;
            }
            else
            {
                item = ShopGrid.GetChild(j);
                item.gameObject.SetActive(true);
            }       
            i = j;
            ShopItem shopItem = item.GetComponent<ShopItem>();
            MagicDragonShop Item = items.Length > j ? items[j] : null;
            if(Item == null)
            {
                continue;
            }
            MoveStoreTableData movedata = MoveStoreTable.GetMoveStoreTableData(Item.id);
            // An id missing from MoveStoreTable leaves the slot active with its old content.
            if (movedata == null)
            {
                continue;
            }
            ItemTableData data = ItemTable.GetProperty(movedata.ItemID);
            if (data.ItemType == ItemTypeEnum.kHeroFragment)
            {             
                HeroTableData heroData = HeroTable.GetProperty(data.OptionPoint[0]);
                shopItem.Show(heroData, data.Name, Item.itemcount, movedata.Count);
            }
            else
            {
                shopItem.Show(data, Item.itemcount, movedata.Count);
            }
        }
        for (int j = i + 1; j < ShopGrid.childCount; ++j)
        {
            Transform item = ShopGrid.GetChild(j);
            item.gameObject.SetActive(false);
        }
        // Tells UIGrid to lay the children out again after the changes.
        ShopGrid.GetComponent<UIGrid>().repositionNow = true;
    }
    public void On_Drawonetimel()//单抽
    {
        Enumeration = DrawEnumeration.One;
        // Check also sets Total and shows a message when tickets are short.
        if (Check(1))
        {
            SendGetReward(false, 1);
        }
    }
    public void On_Drawfivetimes()//5抽
    {
        Enumeration = DrawEnumeration.Five;
        if (Check(5))
        {
            SendGetReward(false, 5);
        }
    }
    public void On_TotalExtraction()//全抽
    {
        // An all-draw asks for the pool's summed itemcount.
        int num = Calculation();
        Enumeration = DrawEnumeration.All;
        if (Check(num))
        {
            SendGetReward(false, num);
        }
    }
    void SendGetReward(bool usegem, int Count)
    {
        // Tickets held at send time, which the reply handler needs to compute the gem cost.
        ItemInfo info = ItemInven.Instance.GetItem(CardId);
        if (info == null)
        {
            JiangJuan = 0;
        }
        else
        {
            JiangJuan = info.stack_count;
        }
        CPacket packet = new CPacket();
        C2S_MagicTheAward data = new C2S_MagicTheAward();
        data.count = Count;
        // The payment mode is also kept in the field so the reply handler knows which balance to
        // adjust.
        data.bUseGem = bUseGem = usegem;
        packet.AddBsonPacket(data, PacketType.shop_draw_reward);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }
    /// <summary>
    /// Returns true only if the ticket item exists and its stack is at least Count. Total is set to
    /// Count even when the check fails, and b false suppresses the message, as the repeat button
    /// does.
    /// </summary>
    public bool Check(int Count, bool b = true)
    {
        ItemInfo info = ItemInven.Instance.GetItem(CardId);
        Total = Count;
        int who=0; 
        if (info != null)
        {
            who = info.stack_count;
        }
        if (info == null)
        {
            if (b)
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NoEnoughDrawCard"));
            }
            return false;
        }
        int num = info.stack_count;
        if (num < Count)
        {
            if (b)
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NoEnoughDrawCard"));
            }
            return false;
        }

        return true;
    }
    /// <summary>
    /// Opens the shop's gem page and closes this screen; DiamondPayment's message box names it as
    /// its callback.
    /// </summary>
    void BuyDiamond()
    {
        if (ShopUI.Instance != null)
        {
            ShopUI.Instance.OnClickTopJewelButton();
            Hide();
        }
    }
    void DiamondPayment()
    {
        int num = 0;
        ItemInfo info = ItemInven.Instance.GetItem(CardId);
        if (info != null)
        {
            num = info.stack_count;
        }
        // Needs (Total - tickets) * MoveStoreJewel gems, e.g. Total 5 with 2 tickets at 50 each
        // needs 150. With fewer gems, a message box offers BuyDiamond instead.
        if (UserInfo.Instance.UserInfoData.gem < (Total - num) * MoveStoreJewel)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_RandomLv_NeedGem"), gameObject, "BuyDiamond", InGameSystemMessage.GetPropertyFromLanguage("Ok"));
            return;
        }
        SendGetReward(true, Total);
    }
    public void On_OK_Button()
    {
        // Turns off both result effect objects.
        Fx.SetActive(false);
        Fx2.SetActive(false);
    }
    public void On_Again_Button()
    {
        On_OK_Button();
        // Repeats the last mode. All recalculates the total from the current pool, Five uses 5,
        // and anything else goes through On_Drawonetimel, which does show the shortage message.
        switch (Enumeration)
        {
            case DrawEnumeration.All:
                Total = Calculation();
                Enumeration = DrawEnumeration.All;
                if (Check(Total, false))
                {
                    SendGetReward(false, Total);
                }
                break;
            case DrawEnumeration.Five:
                Enumeration = DrawEnumeration.Five;
                Total = 5;
                if (Check(Total, false))
                {
                    SendGetReward(false, Total);
                }
                break;
            default:
                Total = 1;
                On_Drawonetimel();
                break;
        }
    }
}
