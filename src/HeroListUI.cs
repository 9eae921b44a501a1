/*
 * Builds the hero card grid from scratch on every Show. Old cards are destroyed, then one HeroCard
 * is created for each hero in HeroInven.Instance.InfoLists, except the hero whose uid matches the
 * active hero, and the grid is laid out.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The inherit screen's hero list: a card per hero other than the active one.
/// </summary>
public class HeroListUI : MonoBehaviour
{
	public static HeroListUI Instance;

	public bool _isRecovery;

	public GameObject _cardPrefab;
	public UIGrid _grid;

	private List<HeroCard> _cards = new List<HeroCard>();

	void Awake()
	{
		Instance = this;
	}

	public void Show()
	{
		gameObject.SetActive(true);

		foreach (HeroCard card in _cards)
		{
			// Destroy takes effect only at the end of the frame, so the old card is deactivated to
			// drop out of view at once.
			card.gameObject.SetActive(false);
			Destroy(card.gameObject);
		}
		_cards.Clear();

		foreach (HeroInfo hero in HeroInven.Instance.InfoLists.Values)
		{
			// When there is no active hero, every hero gets a card.
			if (HeroInven.Instance.ActiveHero != null && hero.uid == HeroInven.Instance.ActiveHero.uid)
			{
				continue;
			}
			HeroCard card = NGUITools.AddChild(_grid.gameObject, _cardPrefab).GetComponent<HeroCard>();
			card.UpdateCard(hero);
			_cards.Add(card);
		}
		_grid.Reposition();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
