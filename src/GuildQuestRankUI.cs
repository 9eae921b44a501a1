/*
 * Fills a recycled list of six member rows with guild members; the wrap content asks
 * UpdateMemberItem for each row as it scrolls, and that method reads members from the guild info.
 */
using UnityEngine;

public class GuildQuestRankUI : MonoBehaviour
{
	private const int c_MaxGuildMemberItem = 6;
	
	public UIWrapContent WrapContent;
	public UIScrollView MemberScrollView;
	public GuildUIMemberItem[] MemberArray;

	void Start()
	{
		WrapContent.onInitializeItem = UpdateMemberItem;
	}

	private void AddMemberItem(GuildMemberMessage[] members)
	{
		int i = 0;
		if (null != members)
		{
			if (0 == members.Length)
			{
				MemberScrollView.gameObject.SetActive(false);
				return;
			}
			MemberScrollView.gameObject.SetActive(true);
			WrapContent.enabled = true;
			// At most six rows are filled, and scrolling is only left on when there are more
			// members than rows.
			for (; i < c_MaxGuildMemberItem && i < members.Length; ++i)
			{
				MemberArray[i].SetItem(members[i]);
				MemberArray[i].gameObject.SetActive(true);
			}
			if (members.Length <= c_MaxGuildMemberItem)
			{
				WrapContent.enabled = false;
			}
			// Real indexes run downward from 0, so the lowest allowed is minus the last index: 10
			// members give -9.
			WrapContent.minIndex = -(members.Length - 1);
		}
		else
		{
			WrapContent.enabled = false;
		}

		for (; i < c_MaxGuildMemberItem; ++i)
		{
			MemberArray[i].gameObject.SetActive(false);
		}
	}

	public void UpdateMemberItem(GameObject temp,int index, int realindex)
	{
		// The sign is dropped to turn the wrap index into a member index; an index past the end
		// resets the lower bound instead.
		realindex = Mathf.Abs(realindex);
		if (null == SociatyInfo.Instance.GuildInfo)
		{
			Debug.LogError("the sociaty ui with join is error");
			return;
		}
		if(realindex >= SociatyInfo.Instance.GuildInfo.GuildMembers.Length)
		{
			WrapContent.minIndex = -(SociatyInfo.Instance.GuildInfo.GuildMembers.Length - 1);
			return;
		}
		if(temp != null && index < c_MaxGuildMemberItem)
		{
			try
			{

				MemberArray[index].SetItem(SociatyInfo.Instance.GuildInfo.GuildMembers[realindex]);
			}
			catch
			{
				Debug.LogError("index :" + index + "  realindex  :" + realindex);
			}
		}
	}
}
