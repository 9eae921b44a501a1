/*
 * Shows the guild quest revival panel with its countdown value and the cash cost of reviving at
 * once, and forwards the cash revive click to the battle manager.
 */
using UnityEngine;

public class GuildQuestBattleResponUI : MonoBehaviour
{
	public static GuildQuestBattleResponUI Instance;

	public UILabel _staticLabel_WaitRespon;                 //等待复活的文本
	public UILabel _label_Respon_Time;                      //可复活的时间
	public UILabel _label_CashRespon_Cost;                  //元宝的售价
	public UILabel _label_CashRespon_Text;                  //元宝复活的文本

	private int _responTime = 0;

	//-------------------------------------------------------------------
	void Awake()
	{
		// Only the first instance becomes the static Instance, and the panel starts hidden.
		if (null == Instance)
		{
			Instance = this;
		}

		Hide();
	}

	// Use this for initialization
	void Start()
	{
		if (null != _staticLabel_WaitRespon)
		{
			_staticLabel_WaitRespon.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_WaitRespon");
		}
		if (null != _label_CashRespon_Text)
		{
			_label_CashRespon_Text.text = InGameMessageTable.GetPropertyFromLanguage("TextPvpArenaCashReverse");
		}
	}

	public void Show()
	{
		AdvQuestUI.Instance.ResetSkillButton();

		gameObject.SetActive(true);
		// Both table values are in hundredths: a Note of 3000 and a VIP reduction of 500 give 30 -
		// 5 = 25, truncated to an int.
		_responTime = (int)(Table<GlobalTableData>.GetProperty("PvpArenaRevivalTime").Note / 100.0f - UserInfo.Instance.GetVipTableData().ArenaRevivalTime / 100.0f);
		_label_Respon_Time.text = string.Format("{0}", _responTime);
		_label_CashRespon_Cost.text = Table<GlobalTableData>.GetProperty("GuildTranscriptResurgence").Note.ToString();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		StopAllCoroutines();
	}

	//--------------------------------------------------------------
	public void OnClickCashRevirth()
	{
		GuildQuestBattleManager.Instance.Send_Guild_Quest_UseCashRebirth();
	}
}
