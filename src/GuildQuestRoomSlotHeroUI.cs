/*
 * Shows one hero seat of a guild quest room: the player name plus the star grade and icon of a
 * hero looked up by table ID, or a cleared seat.
 */
using UnityEngine;

public class GuildQuestRoomSlotHeroUI : MonoBehaviour
{
	public UILabel LabelName;

	public UILabel LabelFightNum;

	public UILabel LabelStarNum;

	public UISprite SpriteHero;

	public void UpdateHero(int herotableid,string nickname)
	{
		LabelName.text = nickname;
		HeroTableData info = HeroTable.GetProperty(herotableid);
		// When the hero is not in the table, only the name is updated and the previous grade and
		// icon stay.
		if(info != null)
		{
			LabelStarNum.text = info.Grade.ToString();
			SpriteHero.gameObject.SetActive(true);
			SpriteHero.spriteName = info.IconID;
		}
		else
		{
			Debug.LogError("can not get the hero data");
		}
	}

	public void UpdateHero(GuildQuestRoomHeroInfo temp)
	{
		LabelName.text = temp.UserName;
		HeroTableData info = HeroTable.GetProperty(temp.HeroTableID);
		if (info != null)
		{
			LabelStarNum.text = info.Grade.ToString();
			SpriteHero.gameObject.SetActive(true);
			SpriteHero.spriteName = info.IconID;
		}
		else
		{
			Debug.LogError("can not get the hero data");
		}
	}

	public void ResetHero()
	{
		LabelName.text = string.Empty;
		LabelStarNum.text = "0";
		SpriteHero.gameObject.SetActive(false);
	}
}
