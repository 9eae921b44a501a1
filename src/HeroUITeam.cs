using UnityEngine;

/// <summary>
/// The team panel: a tab per party (1-3) and the chosen party's members. A tab tap saves that
/// party as the chosen one (Hero_Team).
/// </summary>
public class HeroUITeam : MonoBehaviour
{
	public bool _isFirstShow = true;

	public UIToggle[] _tabs = new UIToggle[0];
	/// <summary>The party's members by place (leader first).</summary>
	public UILabel[] _memberLabels = new UILabel[0];

	/// <summary>Shows the members of the team (1-3).</summary>
	public void Setup(int teamNum)
	{
		_isFirstShow = false;
		int[][] party = HeroInven.Instance.HeroInvenData.party;
		int[] members = teamNum - 1 < party.Length ? party[teamNum - 1] : new int[0];
		for (int i = 0; i < _memberLabels.Length; i++)
		{
			HeroInfo hero = i < members.Length ? HeroInven.Instance.GetHeroInfo(members[i]) : null;
			_memberLabels[i].text = hero != null ? hero.tableData.Name : string.Empty;
		}
	}

	/// <summary>The team (1-3) the server took: its tab and members.</summary>
	public void teamChange(int teamNum)
	{
		if (HeroTeamUI.Instance != null)
		{
			HeroTeamUI.Instance.SetSelectTeam(teamNum);
		}
		_tabs[teamNum - 1].value = true;
		Setup(teamNum);
	}

	public void OnClickTab1() { SendTeam(0); }
	public void OnClickTab2() { SendTeam(1); }
	public void OnClickTab3() { SendTeam(2); }

	void SendTeam(int party)
	{
		HeroUIStateTeam.Instance.Send_C2S_Hero_Team(party, HeroInven.Instance.HeroInvenData.party);
	}
}
