/*
 * Shows one guild quest room with its number and its roommates, one per hero seat, and decides
 * which buttons the local player sees. IsShowJoinRoom compares the slot's room with the player's
 * current room and checks ownership. Each button sends a room request: join, exit, start, or a
 * request for the online member list that the invite panel handles. Join and start first check
 * attack and assist counts or room size, and may ask for confirmation through a message box.
 * SetInfo must run before any button click, since the handlers read m_SlotInfo.
 */
using UnityEngine;
using System;

public class GuildQuestRoomSlotUI : MonoBehaviour
{
	private enum BtnEnum
	{
		JoinBtn,
		ExitBtn,
		BeginBtn,
		InviteBtn
	}

	/// <summary>
	/// Vertical positions of the exit button: c_PosJoin when it is shown alone, c_PosExit when
	/// start and invite are also shown.
	/// </summary>
	private const float  c_PosJoin = 11.0f;

	private const float c_PosExit = -33.0f;

	private const float c_PosBegin = 40.0f;

	public UILabel[] StaticLabels;

	public UIButton BtnJoin;
	public UIButton BtnExit;
	public UIButton BtnBegin;
	public UIButton BtnInvite;

	public UILabel RoomSlotNum;

	public GuildQuestRoomSlotHeroUI[] HeroSlots;

	private GuildQuestRoomSlotInfo m_SlotInfo;

	public GuildQuestRoomSlotInfo SlotInfo
	{
		get
		{
			return m_SlotInfo;
		}
	}

	void Awake()
	{
		// Starts empty, with no room number, all seats reset and no buttons.
		SetInfo(null);
	}

	void Start()
	{
		Localization();
	}

	private void Localization()
	{
		// Caption keys for StaticLabels 0 to 3, in this order.
		string[] names = new string[] 
		{
			"GuildTranscriptBegin",
			"GuildTranscriptPOut",
			"GuildTranscriptPJoin",
			"GuildTranscriptInviteTips1"
		};

		for (int i = 0; i < names.Length; i++)
		{
			StaticLabels[i].text = InGameMessageTable.GetPropertyFromLanguage(names[i]);
		}
	}

	public void SetInfo(GuildQuestRoomSlotInfo temp)
	{
		m_SlotInfo = temp;
		if(m_SlotInfo != null)
		{
			RoomSlotNum.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("GuildRome"), m_SlotInfo.RoomId);
		}
		else
		{
			RoomSlotNum.text = string.Empty;
		}
		for (int i = 0; i < HeroSlots.Length;i++)
		{
			if(m_SlotInfo == null)
			{
				HeroSlots[i].ResetHero();
			}
			else
			{
				// Seats beyond the roommate list, or with a null entry, are reset.
				if(m_SlotInfo.Roommates != null && i < m_SlotInfo.Roommates.Length && m_SlotInfo.Roommates[i] != null)
				{
					HeroSlots[i].UpdateHero(m_SlotInfo.Roommates[i]);
				}
				else
				{
					HeroSlots[i].ResetHero();
				}
			}
		}
		IsShowJoinRoom();
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void OnExitRoomBtnClick()
	{
		// Exit is only sent for the room the player is in; otherwise the click is just logged.
		if(m_SlotInfo.RoomId == GuildQuestBattleInfo.Instance.RoomUID)
		{
			CPacket packet = new CPacket();
			C2S_Guild_Quest_Room_Exit temp = new C2S_Guild_Quest_Room_Exit();
			temp.RoomId = m_SlotInfo.RoomId;
			packet.AddBsonPacket(temp, PacketType.Guild_Quest_Room_Exit);
			ClientSocket.Instance.SendPacketWaitRequest(packet);
		}
		else
		{
			Debug.LogError("click exit room log  but the room id isn't same");
		}
	}

	public void OnJoinRoomBtnClick()
	{
		// With three or more attacks used but fewer than three assists, joining needs
		// confirmation; with both at three or more it is refused; otherwise the request goes
		// straight out.
		if(GuildQuestBattleInfo.Instance.Guild_Quest_Info.AttackCount >= 3 && GuildQuestBattleInfo.Instance.Guild_Quest_Info.AssistCount < 3)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildTranscriptHelpPeople1"), gameObject, "JoinGuildQuestRoom");
			return;
		}
		if(GuildQuestBattleInfo.Instance.Guild_Quest_Info.AttackCount >= 3 && GuildQuestBattleInfo.Instance.Guild_Quest_Info.AssistCount >= 3)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildTranscriptNoTime"));
			return;
		}
		JoinGuildQuestRoom();
	}

	private void JoinGuildQuestRoom()
	{
		CPacket packet = new CPacket();
		C2S_Guild_Quest_Room_Join temp = new C2S_Guild_Quest_Room_Join();
		temp.RoomId = m_SlotInfo.RoomId;
		packet.AddBsonPacket(temp, PacketType.Guild_Quest_Room_Join);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	public void OnBeginRoomBtnClick()
	{
		if(!SociatyInfo.Instance.IsInGuild)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildExpelError"));
			return;
		}
		// One roommate cannot start, and two or three need confirmation; any other count, such as
		// four, starts at once.
		if(m_SlotInfo.Roommates.Length == 1)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildTranscriptNoPeople1"));
			return;
		}
		if(m_SlotInfo.Roommates.Length > 1 && m_SlotInfo.Roommates.Length < 4)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildTranscriptNoPeople2"), gameObject, "StartGuildQuest");
			return;
		}
		StartGuildQuest();
	}

	private void StartGuildQuest()
	{
		CPacket packet = new CPacket();
		C2S_Guild_Quest_Start temp = new C2S_Guild_Quest_Start();
		temp.RoomId = m_SlotInfo.RoomId;
		packet.AddBsonPacket(temp, PacketType.Guild_Quest_Start);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	public void IsShowJoinRoom()
	{
		HideAllBtn();
		if(m_SlotInfo == null)
		{
			return;
		}
		// A RoomUID of -1 means the player is in no room, so every room offers an active join
		// button.
		if(GuildQuestBattleInfo.Instance.RoomUID == -1)
		{
			ActiveBtn(BtnEnum.JoinBtn);
			BtnJoin.collider.enabled = true;
			BtnJoin.SetState(UIButtonColor.State.Normal, true);
			return;
		}
		// In another room, join is shown but greyed out, and its collider is turned off so it
		// takes no clicks.
		if(GuildQuestBattleInfo.Instance.RoomUID != m_SlotInfo.RoomId)
		{
			ActiveBtn(BtnEnum.JoinBtn);
			BtnJoin.SetState(UIButtonColor.State.Disabled, true);
			BtnJoin.collider.enabled = false;
		}
		else
		{
			ActiveBtn(BtnEnum.ExitBtn);
			BtnExit.transform.localPosition = new Vector3(BtnExit.transform.localPosition.x, c_PosJoin, 0.0f);
			// Only the owner also gets start and invite, and the exit button moves from c_PosJoin
			// to c_PosExit to make room for them.
			if (m_SlotInfo.RoomOwnerID.Equals( ClientSocket.Instance._loginResult.userID))
			{
				ActiveBtn(BtnEnum.BeginBtn);
				ActiveBtn(BtnEnum.InviteBtn);
				BtnBegin.SetState(UIButtonColor.State.Normal, true);
				BtnExit.transform.localPosition = new Vector3(BtnExit.transform.localPosition.x, c_PosExit, 0);
			}
		}
	}

	private void HideAllBtn()
	{
		BtnBegin.gameObject.SetActive(false);
		BtnJoin.gameObject.SetActive(false);
		BtnExit.gameObject.SetActive(false);
		ActiveBtn(BtnEnum.InviteBtn, false);
	}

	private void ActiveBtn(BtnEnum btn, bool isactive = true)
	{
		switch (btn)
		{
			case BtnEnum.BeginBtn:
				BtnBegin.gameObject.SetActive(isactive);
				break;
			case BtnEnum.ExitBtn:
				BtnExit.gameObject.SetActive(isactive);
				break;
			case BtnEnum.JoinBtn:
				BtnJoin.gameObject.SetActive(isactive);
				break;
			case BtnEnum.InviteBtn:
				// The invite button may be unassigned, so it is null-checked.
				if(BtnInvite != null)
					BtnInvite.gameObject.SetActive(isactive);
				break;
			default:
				break;
		}
	}

	private void Send_C2S_Guild_Quest_LineInfo()
	{
		CPacket packet = new CPacket();
		C2S_Guild_Quest_LineInfo temp = new C2S_Guild_Quest_LineInfo();
		packet.AddBsonPacket(temp, PacketType.Guild_Quest_LineInfo);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	/// <summary>
	/// Only asks for the online member list; the invite panel's handler opens the panel when the
	/// reply arrives.
	/// </summary>
	public void OnClickInviteBtn()
	{
		Send_C2S_Guild_Quest_LineInfo();
	}
}
