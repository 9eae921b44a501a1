/*
 * Lists online guild members for a quest invite and sends the chosen user IDs to the server. A
 * line info reply opens the panel and fills the rows, reusing slot objects and creating more from
 * PrefabSlot when needed. The rows add and remove IDs through AddSelectPlayer and
 * RemoveSelectPlayer. When the invite succeeds, each returned player is given a position and added
 * to the battle info, and the room panel is refreshed; hiding the panel clears the selection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GuildQuestInviteUI : MonoBehaviour
{
	public UILabel[] StaticLabels;

	public GuildQuestInviteSlotUI PrefabSlot;

	public UITable SlotParent;

	private List<GuildQuestInviteSlotUI> m_Slots;

	private List<string> m_SelectPlayerUIDs;

	public void Awake()
	{
		m_Slots = new List<GuildQuestInviteSlotUI>();
		m_SelectPlayerUIDs = new List<string>();
		// Reply handlers are registered in Awake, so replies are handled even while the panel is
		// hidden.
		PacketManager.Instance.AddPacket(PacketType.Guild_Quest_LineInfo, Recv_S2C_Guild_Quest_LineInfo);
		PacketManager.Instance.AddPacket(PacketType.Guild_Quest_Invite_Send, Recv_S2C_Guild_Quest_Invite_Send);
		Hide();
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		m_SelectPlayerUIDs.Clear();
	}

	public void Recv_S2C_Guild_Quest_LineInfo(CPacket packet)
	{
		S2C_Guild_Quest_LineInfo temp = packet.GetBsonPacket<S2C_Guild_Quest_LineInfo>();
		if(temp.result == 0)
		{
			Show();
			AddOnLineSlot(temp.Members);
		}
		else
		{
			Debug.LogError("error code : " + temp.result);
		}
	}

	public void AddOnLineSlot(GuildInviteMember[] member)
	{
		int i = 0;
		// Existing slots are refilled first and new ones are created only past the end; for
		// example, with 5 slots and 3 members, slots 0 to 2 are refilled and slots 3 and 4 are
		// hidden.
		for (i = 0; i < member.Length; i++)
		{
			if (i < m_Slots.Count)
			{
				m_Slots[i].SetSlot(member[i], i + 1);
				m_Slots[i].Show();
			}
			else
			{
				GuildQuestInviteSlotUI temp = NGUITools.AddChild(SlotParent.gameObject, PrefabSlot.gameObject).GetComponent<GuildQuestInviteSlotUI>();
				temp.SetSlot(member[i], i + 1);
				m_Slots.Add(temp);
			}
		}
		if (i < m_Slots.Count)
		{
			for (; i < m_Slots.Count; i++)
			{
				m_Slots[i].Hide();
			}
		}
		SlotParent.Reposition();
	}

	public void Send_C2S_Guild_Quest_Invite_Send()
	{
		CPacket packet = new CPacket();
		C2S_Guild_Quest_Invite_Send res = new C2S_Guild_Quest_Invite_Send();
		res.UserID = m_SelectPlayerUIDs.ToArray();
		res.SendUserID = ClientSocket.Instance._loginResult.userID;
		// Boss type and table ID both come from the transcript table row of the current boss.
		res.BossType = TranScriptTable.GetPropertyFromBossID(GuildQuestBattleInfo.Instance.GetCurBossInfo.BossID).Type;
		res.TableID = TranScriptTable.GetPropertyFromBossID(GuildQuestBattleInfo.Instance.GetCurBossInfo.BossID).id;
		packet.AddBsonPacket(res, PacketType.Guild_Quest_Invite_Send);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	public void Recv_S2C_Guild_Quest_Invite_Send(CPacket packet)
	{
		S2C_Guild_Quest_Invite_Send temp = packet.GetBsonPacket<S2C_Guild_Quest_Invite_Send>();
		if(temp.result == 0)
		{
			Debug.LogError("yes");
			Hide();
			for (int i = 0; i < temp.OtherInfos.Length;i++)
			{
				// Invited players get 1-based positions in reply order, used as both their quest
				// user ID and start zone, and they play with their first hero.
				temp.OtherInfos[i].QuestUserID = i + 1;
				temp.OtherInfos[i].play_hero_index = temp.OtherInfos[i].hero[0].uid;
				temp.OtherInfos[i].start_zone_index = i + 1;
				GuildQuestBattleInfo.Instance.AddInviteUser(temp.OtherInfos[i]);
			}
			HeroUIStateGuildQuest.Instance.QuestRoomUI.RefreshInfo();
		}
		else
		{
			Debug.LogError("error code : " + temp.result);
		}
	}

	public void OnCloseClick()
	{
		Hide();
	}

	public void OnClickInviteClick()
	{
		if(m_SelectPlayerUIDs.Count == 0)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildTranscriptInviteError2"));
			return;
		}
		Send_C2S_Guild_Quest_Invite_Send();
	}

	public void OnClickCancelClick()
	{
		Hide();
	}

	public int SelectInvitePlayerCount
	{
		get
		{
			return m_SelectPlayerUIDs.Count;
		}
	}

	public void AddSelectPlayer(string uid)
	{
		// Duplicates are ignored, so the count reflects distinct players.
		if(m_SelectPlayerUIDs.Contains(uid))
		{
			return;
		}
		m_SelectPlayerUIDs.Add(uid);
	}

	public void RemoveSelectPlayer(string uid)
	{
		m_SelectPlayerUIDs.Remove(uid);
	}
}
