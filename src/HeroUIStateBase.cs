using UnityEngine;

/// <summary>
/// One state of the hero screen. HeroUIManager shows one at a time; Show and Hide mark it active.
/// </summary>
public abstract class HeroUIStateBase : MonoBehaviour
{
	private bool _isActive;

	protected virtual void Start()
	{
	}

	public virtual void Show()
	{
		_isActive = true;
	}

	public virtual void Hide()
	{
		_isActive = false;
	}

	public bool IsActive()
	{
		return _isActive;
	}
}
