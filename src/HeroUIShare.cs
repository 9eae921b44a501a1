using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hero screen's hero list: a card per hero the player owns.
/// </summary>
public class HeroUIShare : MonoBehaviour
{
	public static HeroUIShare Instance;

	public GameObject _cardPrefab;
	public UIGrid _grid;

	public List<HeroUISlotHero> HeroUICardLists = new List<HeroUISlotHero>();

	void Awake()
	{
		Instance = this;
	}

	/// <summary>Makes the cards again from the player's heroes, none picked.</summary>
	public void Setup()
	{
		foreach (HeroUISlotHero card in HeroUICardLists)
		{
			card.gameObject.SetActive(false);
			Destroy(card.gameObject);
		}
		HeroUICardLists.Clear();

		foreach (HeroInfo hero in HeroInven.Instance.InfoLists.Values)
		{
			// The enchant's own hero is its target, never a material.
			if (HeroUIManager.Instance.GetState() == HeroUIConst.StateType.kStateUP && hero.uid == HeroInven.Instance.ActiveHero.uid)
			{
				continue;
			}
			HeroUISlotHero card = NGUITools.AddChild(_grid.gameObject, _cardPrefab).GetComponent<HeroUISlotHero>();
			card.Setup(hero);
			card.ChangeState(HeroUIConst.StateTypeCard.kNormal);
			HeroUICardLists.Add(card);
		}
		_grid.Reposition();
	}
}
