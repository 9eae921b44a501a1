/*
 * One row of the guild quest invite list. It shows a member's index, VIP level, name, fight value
 * and hero icon, and adds or removes that member's user ID in the parent invite panel's selection,
 * which allows at most three players.
 */
using UnityEngine;

public class GuildQuestInviteSlotUI : MonoBehaviour
{
	public UILabel LabelIndex;

	public UILabel LabelVip;

	public UILabel LabelName;

	public UILabel LabelFightNum;

	public UILabel LabelConfirmBtn;

	public UILabel LabelSelectBtn;

	public UISprite SpriteHero;

	public UIButton BtnSelect;

	public UIButton BtnConfirm;

	private GuildInviteMember m_Member;

	public void OnClickSelectBtn()
	{
		Debug.LogError("on click select ");
		// Members already invited stay selected, so the click does nothing.
		if(m_Member.IsInvite)
		{
			return;
		}
		SetSelectBtn(false,false);
		HeroUIStateGuildQuest.Instance.QuestRoomUI.QuestInviteUI.RemoveSelectPlayer(m_Member.UserUID);
	}

	public void OnClickInviteBtn()
	{
		// The parent panel's selection is capped at three players.
		if (HeroUIStateGuildQuest.Instance.QuestRoomUI.QuestInviteUI.SelectInvitePlayerCount >= 3)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildTranscriptInviteError1"));
			return;
		}
		Debug.LogError("this invite is click");
		SetSelectBtn(true,false);
		HeroUIStateGuildQuest.Instance.QuestRoomUI.QuestInviteUI.AddSelectPlayer(m_Member.UserUID);
	}

	public void SetSlot(GuildInviteMember member,int index)
	{
		if(member == null)
		{
			Hide();
			return;
		}
		m_Member = member;
		LabelIndex.text = index.ToString();
		LabelVip.text = string.Format("VIP{0}",member.Vip);
		LabelName.text = member.nickname;
		LabelFightNum.text = string.Format( "{0}{1}",InGameMessageTable.GetPropertyFromLanguage("FightRatio"), member.FightNum.ToString());
		HeroTableData info = HeroTable.GetProperty(member.HeroID);
		// Without hero data the method stops before the buttons are set, so they keep their
		// previous state.
		if(info == null)
		{
			Debug.LogError("hero data is error");
			return;
		}
		SpriteHero.spriteName = info.IconID;
		SetSelectBtn(member.IsInvite,member.IsInvite);
	}

	/// <summary>
	/// isselect shows the select button in place of the confirm button; isinvited only chooses
	/// which caption the select button carries.
	/// </summary>
	public void SetSelectBtn(bool isselect,bool isinvited = false)
	{
		BtnConfirm.gameObject.SetActive(!isselect);
		BtnSelect.gameObject.SetActive(isselect);
		if (isinvited)
		{
			LabelSelectBtn.text = InGameMessageTable.GetPropertyFromLanguage("GuildTranscriptInviteTips4");
		}
		else
		{
			LabelSelectBtn.text = InGameMessageTable.GetPropertyFromLanguage("GuildTranscriptInviteTips2");
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
