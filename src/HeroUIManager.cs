using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The hero screen. It is opened for a content (the hero menu, an adventure, ...) and shows one
/// state at a time.
/// </summary>
public class HeroUIManager : MonoBehaviour
{
	public static HeroUIManager Instance;

	public HeroUIConst.ContentType _contentType = HeroUIConst.ContentType.kHero;

	/// <summary>A state per HeroUIConst.StateType, at the index of its value; the scene wires them.</summary>
	public HeroUIStateBase[] _states = new HeroUIStateBase[Enum.GetValues(typeof(HeroUIConst.StateType)).Cast<int>().Max() + 1];

	private HeroUIConst.StateType _stateType = HeroUIConst.StateType.kStateTeam;

	void Awake()
	{
		Instance = this;
	}

	public bool active { get { return gameObject.activeSelf; } }

	public void Show()
	{
		Show(HeroUIConst.ContentType.kHero);
	}

	public void Show(HeroUIConst.ContentType contentType)
	{
		_contentType = contentType;
		gameObject.SetActive(true);

		if (contentType == HeroUIConst.ContentType.kAdv)
		{
			SwitchState(HeroUIConst.StateType.kStateAdv);
		}
		else if (contentType == HeroUIConst.ContentType.kGuildTrail)
		{
			SwitchState(HeroUIConst.StateType.kStateGuildTrial);
		}
		else
		{
			SwitchState(HeroUIConst.StateType.kStateTeam);
		}
	}

	public void SwitchState(HeroUIConst.StateType stateType)
	{
		HeroUIStateBase current = GetState(_stateType);
		if (current != null)
		{
			current.Hide();
		}

		_stateType = stateType;

		HeroUIStateBase next = GetState(stateType);
		if (next != null)
		{
			next.Show();
		}
	}

	public HeroUIConst.StateType GetState()
	{
		return _stateType;
	}

	public HeroUIStateBase GetState(HeroUIConst.StateType stateType)
	{
		int index = (int)stateType;
		return 0 <= index && index < _states.Length ? _states[index] : null;
	}

	public void Hide()
	{
		HeroUIStateBase current = GetState(_stateType);
		if (current != null)
		{
			current.Hide();
		}

		gameObject.SetActive(false);
	}
}
