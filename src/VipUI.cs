/*
 * Runs the VIP panel, which shows the current grade, the points still needed for the next grade, a
 * progress bar, and a preview of other grades. Show reads the grade and point total, and the Next
 * and Prev buttons move the previewed grade kept in _nextGrade. Show and Hide switch the shop's
 * draggable camera and the top info bar in opposite directions, so each Show expects a matching
 * Hide. Amounts are divided by 100 and shown to two decimals only when the platform channel equals
 * channelIdDny.
 */
using UnityEngine;
using PROTOCOL.GAME;
using System.Collections;
using System.Collections.Generic;
using PROTOCOL;

public class VipUI : MonoBehaviour
{
    public static VipUI Instance;

    public UILabel _staticLabel_Title;
    public UILabel _staticLabel_Enabled;
    public UILabel _label_VipName;
    public UILabel _label_VipTime;
    public UILabel _label_DetailInfo;

    public UILabel _staticLabel_VipPoint;
    public UILabel _label_VipPoint;

    public UILabel _label_NextVipName;
    public UILabel _label_VipPrice;
    public UILabel _staticLabel_Buy;
    public UILabel _label_NextVipDetailInfo;

    public UIButton _button_Buy;
    public UIButton _button_Next;
    public UIButton _button_Prev;

    public UILabel labelEnable;
    public UILabel labelVipPoint;
    public UILabel lableBuy;

    public GameObject _detail_Info;
    public GameObject _next_Info;
    public UIViewport _next_Info_Viewport;

    public UILabel _currentVipLabel;
    public UILabel _nextVipTip;
    public UILabel _labelVipProgress;
    public UISprite _spriteVipProgress;

    private int _currentMoney;

    private int _curGrade;
    private int _nextGrade;

    public string channelIdDny;

    public bool _isGotoShop = false;

    void Awake()
    {
        // Instance is set before the object is deactivated, so other code can reach the panel and
        // call Show while it is hidden.
        Instance = this;

        gameObject.SetActive(false);

        channelIdDny = "60700AQC4010020101";

        // text 설정
        labelEnable.text = InGameMessageTable.GetPropertyFromLanguage("Vip_NowText");
        labelVipPoint.text = InGameMessageTable.GetPropertyFromLanguage("Vip_PointText");
        lableBuy.text = InGameMessageTable.GetPropertyFromLanguage("Vip_ConsumptionButton");

        _staticLabel_Title.text = InGameMessageTable.GetPropertyFromLanguage("Vip_Title");

    }

    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Hide();
            return;
        }
        Debug.LogWarning("curGrade : " + _curGrade);
        Debug.LogWarning("nextVip : " + _nextGrade);
    }

    public void OnNextButtonClick()
    {
        // Moves the preview up one grade; SetNextVipInfo hides this button when the table has no
        // higher grade.
        SetNextVipInfo(_nextGrade + 1);
    }

    public void OnPrevButtonClick()
    {
        SetNextVipInfo(_nextGrade - 1);
    }

    public void OnBuyButtonClick()
    {
        BuyGem();
    }

    /// <summary>
    /// Hides this panel first so the top info bar comes back, then opens the shop's jewel tab and
    /// records the jump in _isGotoShop, but only when a shop exists.
    /// </summary>
    public void BuyGem()
    {
        // select buy menu
        Hide();
        if (ShopUI.Instance != null)
        {
            _isGotoShop = true;

            ShopUI.Instance.OnClickTopJewelButton();
        }
    }

    /// <summary>
    /// Checks every half second until the packet manager has no packets awaiting a reply, then
    /// refreshes the panel.
    /// </summary>
    IEnumerator UpdateWait()
    {
        while (PacketManager.Instance._recvWaitPacketSeq.Count > 0)
        {
            yield return new WaitForSeconds(0.5f);
        }

        SetVipInfo();
    }

    public void OnClose()
    {
        Hide();
    }

    public void Show()
    {
        _isGotoShop = false;
        if(ShopUI.Instance.gameObject.activeSelf)
        {
            ShopUI.Instance._draggableCamera.gameObject.SetActive(false);
        }
        
        TopInfoUI.Instance.Hide();
        gameObject.SetActive(true);

        SetVipInfo();
    }
    
    private void SetVipInfo()
    {
        // The login result's rmb value is the total that each grade's OpenPoint is compared
        // against.
        _currentMoney = ClientSocket.Instance._loginResult.rmb;
        
        int curGrade = UserInfo.Instance.GetVipGrade();
        _curGrade = curGrade;
        int nextGrade = curGrade + 1;
        VipTableData curVipData = VipTable.GetPropertyFromGrade(curGrade);
        VipTableData nextVipData = VipTable.GetPropertyFromGrade(nextGrade);
        float nextVipOpenPoint=0f;
        
        // At or above the VipMaxLevel note there is no next grade, so the tip shows the max text
        // instead of a remaining amount.
        bool isMaxGrade = curGrade >= GlobalTable.GetNote("VipMaxLevel");

        if (curVipData != null)
        {
            _label_VipName.text = curVipData.Name;

            _currentVipLabel.text = curVipData.Name;

            if (isMaxGrade)
            {
                _nextVipTip.text = InGameMessageTable.GetPropertyFromLanguage("Vip_MaxVipTip");
            }
            else
            {
                float value;
                if (PlatformContext.Instance.ChannelSid == channelIdDny)
                {
                    // Example: with OpenPoint 1000 and 250 points, (1000 - 250) / 100 gives 7.5
                    // after the two-decimal string round trip.
                    value = float.Parse(((nextVipData.OpenPoint - _currentMoney) / 100f).ToString("#0.00"));
                }
                else
                {
                    value = nextVipData.OpenPoint - _currentMoney;
                }
                _nextVipTip.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("Vip_NextVipTip"), value, nextVipData.Grade);
            }

            _label_DetailInfo.text = curVipData.ToolTip;
        }

        // Previews the next grade when the table has one and otherwise falls back to the current
        // grade.
        if (VipTable.GetPropertyFromGrade(curGrade + 1) != null)
        {
            SetNextVipInfo(curGrade + 1);
        }
        else
        {
            SetNextVipInfo(curGrade);
        }

        
        float curPoint;
        // At max grade the bar uses the current grade's threshold, which has already been reached.
        nextVipOpenPoint = _curGrade >= GlobalTable.GetNote("VipMaxLevel") ? curVipData.OpenPoint : nextVipData.OpenPoint;

        if(PlatformContext.Instance.ChannelSid == channelIdDny)
        {
            curPoint = float.Parse((_currentMoney / 100f).ToString("#0.00"));
            nextVipOpenPoint = float.Parse((nextVipOpenPoint /100f).ToString("#0.00"));
        }
        else
        {
            curPoint = _currentMoney;
        }
        _labelVipProgress.text = string.Format(curPoint.ToString() + "/" + nextVipOpenPoint.ToString());
        // Example: 250 of 1000 points gives a fill of 0.25.
        _spriteVipProgress.fillAmount = curPoint / nextVipOpenPoint;
    }


    private void SetNextVipInfo(int grade)
    {
        // The Next and Prev handlers step from this stored grade.
        _nextGrade = grade;
        VipTableData vipData = VipTable.GetPropertyFromGrade(grade);
        if (vipData != null)
        {
            _label_NextVipName.text = vipData.Name;
            _label_NextVipDetailInfo.text = vipData.ToolTip;
        }

        _button_Next.gameObject.SetActive(VipTable.GetPropertyFromGrade(grade + 1) != null);
        _button_Prev.gameObject.SetActive(VipTable.GetPropertyFromGrade(grade - 2) != null);

        if (_next_Info_Viewport != null)
        {
            // Every change of preview moves the viewport back to the same fixed local position.
            _next_Info_Viewport.GetComponent<Transform>().localPosition = new Vector3(10474.56f, 55f, 0f);
        }
    }

    public void Hide()
    {
        // Reverses Show: it turns the shop's draggable camera back on if the shop is open and
        // shows the top info bar again.
        if(ShopUI.Instance.gameObject.activeSelf)
        {
            ShopUI.Instance._draggableCamera.gameObject.SetActive(true);
        }
        TopInfoUI.Instance.Show();
        gameObject.SetActive(false);
    }

}
