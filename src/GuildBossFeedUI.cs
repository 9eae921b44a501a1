/*
 * Lets the player feed one of six boss food items to the current guild quest boss, either one unit
 * or the whole stack. Each numbered click handler stores a 1-based slot in m_SelectFood and then
 * runs one of two shared send paths. Both paths look up the item in the inventory, send a request
 * with the chosen count and remember that count in m_ConsumeCount. DecreaseFoodAfterRecv then
 * applies the count locally, so it needs both fields still set; Hide resets them to -1. SetQuestID
 * must be called before sending, because the request reads that quest's table row.
 */
using UnityEngine;
using System;

public class GuildBossFeedUI : MonoBehaviour
{
	/// <summary>
	/// Item table IDs of the foods, in the same order as FoodPortions; Start reads the first six.
	/// </summary>
	public int[] BossFoodID;

	public UILabel[] StaticLabels;
	public UILabel[] StaticTipLabels;
	public HeroPortionCard[] FoodPortions;
	public HeroUIStateAdv.Portion[] Portion;

	/// <summary>
	/// 1-based slot of the chosen food (1 to 6), or -1 when none is chosen; every array access
	/// subtracts 1.
	/// </summary>
	private int m_SelectFood = -1;
	/// <summary>
	/// Count sent with the last feed request, kept so the local stack and contribution can be
	/// adjusted after the reply.
	/// </summary>
	private int m_ConsumeCount = -1;
	private int m_CurQuestID = -1;

	void Start()
	{
		string FeedStr = InGameMessageTable.GetPropertyFromLanguage("GuildTranscriptFeed");
		string FeedStrAll = InGameMessageTable.GetPropertyFromLanguage("GuildTranscriptFeedAll");
		StaticLabels[0].text = InGameMessageTable.GetPropertyFromLanguage("GuildTranscriptFeedBoss");
		// StaticLabels is laid out as 0 for the title, 1 to 6 for single-feed captions, 7 to 12
		// for feed-all captions and 13 to 18 for food names, so it needs at least 19 entries.
		for (int i = 1; i < 7; i++ )
		{
			StaticLabels[i].text = FeedStr;
		}
		for (int i = 7; i < 13; i++ )
		{
			StaticLabels[i].text = FeedStrAll;
		}
		for (int i = 0; i < 6; i++ )
		{
			StaticLabels[i + 13].text = ItemTable.GetProperty(BossFoodID[i]).Name;
		}
		string[] name = new string[] 
		{
			"GuildBossFeedBuyTips1",
			"GuildBossFeedBuyTips2",
			"GuildBossFeedBuyTips3"

		};
		for (int i = 0; i < name.Length; i++)
		{
			StaticTipLabels[i].text = InGameMessageTable.GetPropertyFromLanguage(name[i]);
		}
	}

	public void SetQuestID(int id)
	{
		m_CurQuestID = id;
	}

	public void Show()
	{
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kGuildFeedBoss);
		UpdateItemInfo();
		this.gameObject.SetActive(true);
	}

	public void UpdateItemInfo()
	{
		if (BossFoodID.Length != 0)
		{
			ItemInfo tempInfo = null;
			for (int i = 0; i < BossFoodID.Length; i++)
			{
				FoodPortions[i].UpdateCard(BossFoodID[i], i, 0);
				// Each card shows the stack count of the first inventory entry with that table ID,
				// or 0 when the player holds none.
				tempInfo = Array.Find(ItemInven.Instance.ItemInvenData.item, (aInfo) => { return aInfo.item_table_id == BossFoodID[i]; });
				if (tempInfo != null)
				{
					FoodPortions[i].SetCount(tempInfo.stack_count);
				}
				else
				{
					FoodPortions[i].SetCount(0);
				}
			}
		}
		else
		{
			Debug.LogError("the boss food id is error");
		}
	}

	public void Hide()
	{
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kGuildQuestSelect);
		if(m_SelectFood != -1)
		{
			// Clear the highlight of the chosen card before dropping the selection.
			FoodPortions[m_SelectFood - 1].SelectCard(false);
		}
		m_SelectFood = -1;
		m_ConsumeCount = -1;
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Highlights only the chosen card and clears the others; if its stack has run out, that card
	/// is just deselected and the other cards keep their state.
	/// </summary>
	private void IsShowCheckSprite()
	{
		if (FoodPortions[m_SelectFood - 1].Count <= 0)
		{
			FoodPortions[m_SelectFood - 1].SelectCard(false);
			return;
		}
		for (int i = 0; i < FoodPortions.Length; i++)
		{
			FoodPortions[i].SelectCard(false);
		}
		FoodPortions[m_SelectFood - 1].SelectCard(true);
	}

	public void OnFeedBossBtnClick1()
	{
		m_SelectFood = 1;
		OnFeedBossBtnClick();
	}

	public void OnFeedBossBtnAllClick1()
	{
		m_SelectFood = 1;
		OnFeedBossBtnAllClick();
	}

	public void OnFeedBossBtnClick2()
	{
		m_SelectFood = 2;
		OnFeedBossBtnClick();
	}

	public void OnFeedBossBtnAllClick2()
	{
		m_SelectFood = 2;
		OnFeedBossBtnAllClick();
	}

	public void OnFeedBossBtnClick3()
	{
		m_SelectFood = 3;
		OnFeedBossBtnClick();
	}

	public void OnFeedBossBtnAllClick3()
	{
		m_SelectFood = 3;
		OnFeedBossBtnAllClick();
	}

	public void OnFeedBossBtnClick4()
	{
		m_SelectFood = 4;
		OnFeedBossBtnClick();
	}

	public void OnFeedBossBtnAllClick4()
	{
		m_SelectFood = 4;
		OnFeedBossBtnAllClick();
	}

	public void OnFeedBossBtnClick5()
	{
		m_SelectFood = 5;
		OnFeedBossBtnClick();
	}

	public void OnFeedBossBtnAllClick5()
	{
		m_SelectFood = 5;
		OnFeedBossBtnAllClick();
	}

	public void OnFeedBossBtnClick6()
	{
		m_SelectFood = 6;
		OnFeedBossBtnClick();
	}

	public void OnFeedBossBtnAllClick6()
	{
		m_SelectFood = 6;
		OnFeedBossBtnAllClick();
	}

	public void OnFeedBossBtnClick()
	{
		Debug.LogError("one");
		if(m_SelectFood == -1)
		{
			return;
		}
		// No inventory entry means the player has none, so a message box offers the guild shop,
		// passing this object and the name of showGuildShop.
		ItemInfo tempInfo = Array.Find(ItemInven.Instance.ItemInvenData.item, (aInfo) => { return aInfo.item_table_id == BossFoodID[m_SelectFood - 1]; });
		if(tempInfo == null)
		{
			Debug.LogError("don't find boss food");
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildNotEnough"), gameObject, "showGuildShop", InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_Ok"));
			return;
		}
		if(tempInfo.stack_count <= 0)
		{
			Debug.LogError("log the count zero");
			return;
		}
		//这里得到使用道具的信息
		Send_Guild_Quest_Update_Boss(tempInfo.uid, 1);
	}

	/// <summary>
	/// Leaves the feed screen for the guild altar screen, with its third toggle (index 2) switched
	/// on and the shop tab shown.
	/// </summary>
	public void showGuildShop()
	{
		GuildQuestSelectUI.Instance.gameObject.SetActive(false);
		GuildAtlarUIManager.Instance.gameObject.SetActive(true);
		HeroUIStateGuildQuest.Instance.FeedBossUI.gameObject.SetActive(false);
		GuildAtlarUIManager.Instance.Toggles[2].value = true;
		GuildAtlarUIManager.Instance.OnClickShowShopTabClick();
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kGuildAtlarSwitch);
	}

	public void OnFeedBossBtnAllClick()
	{
		Debug.LogError("all");
		if (m_SelectFood == -1)
		{
			return;
		}
		ItemInfo tempInfo = Array.Find(ItemInven.Instance.ItemInvenData.item, (aInfo) => { return aInfo.item_table_id == BossFoodID[m_SelectFood - 1]; });
		if (tempInfo == null)
		{
			Debug.LogError("don't find boss food");
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildNotEnough"), gameObject, "showGuildShop", InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_Ok"));
			return;
		}
		if (tempInfo.stack_count <= 0)
		{
			Debug.LogError("log the count zero");
			return;
		}
		// Feeds the whole stack: with 7 held, Times is 7.
		Send_Guild_Quest_Update_Boss(tempInfo.uid, tempInfo.stack_count);
	}

	public void DecreaseFoodAfterRecv()
	{
		ItemInfo tempInfo = Array.Find(ItemInven.Instance.ItemInvenData.item, (aInfo) => { return aInfo.item_table_id == BossFoodID[m_SelectFood - 1]; });
		if (tempInfo == null)
		{
			Debug.LogError("don't find boss food");
			return;
		}
		// Subtract what was just sent; a negative result is only logged, and the card shows it as
		// is.
		tempInfo.stack_count -= m_ConsumeCount;
		if(tempInfo.stack_count < 0)
		{
			Debug.LogError("decrease food error");
		}
		FoodPortions[m_SelectFood - 1].SetCount(tempInfo.stack_count);
		// Contribution is the count times the item's first option point, added to both the running
		// sum and the spendable points; for example, 3 items at 10 points add 30 to each.
		int addContribution = m_ConsumeCount * tempInfo.tableData.OptionPoint[0];
		GuildUIWithJoin.Instance.OwnMember.Message.AppointSum += addContribution;
		GuildUIWithJoin.Instance.OwnMember.Message.AppointPoint += addContribution;
		FightRatioUI.Instance.PlayAniation(string.Format(InGameMessageTable.GetPropertyFromLanguage("AddBossExp2"),addContribution) );
		IsShowCheckSprite();
	}

	public void OnHideFeedBossBtnClick()
	{
		Debug.LogError("Hide feed  boss UI");
		Hide();
	}

	private void Send_Guild_Quest_Update_Boss(int foodUID, int count)
	{
		// Players no longer in a guild get an error and nothing is sent.
		if(!SociatyInfo.Instance.IsInGuild)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildExpelError"));
			return;
		}
		// Once the quest's boss level reaches the global GuildBossLevelMax value, feeding is
		// refused.
		if(Table<TranScriptTableData>.GetProperty(m_CurQuestID).Level >= Table<GlobalTableData>.GetProperty("GuildBossLevelMax").Note)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildBossFeedDefeat"));
			return;
		}
		//拿到选择的食物
		CPacket packet = new CPacket();
		C2S_Guild_Quest_Update_Boss requ = new C2S_Guild_Quest_Update_Boss();
		requ.TableID = Table<TranScriptTableData>.GetProperty(m_CurQuestID).ID;
		requ.Times = count;
		requ.ItemUID = foodUID;
		// Stored before sending so the later decrease uses the count actually requested.
		m_ConsumeCount = count;
		packet.AddBsonPacket(requ, PacketType.Guild_Quest_Update_Boss);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}
}
