using UnityEngine;

/// <summary>
/// The panel that holds the hero list (_ui) beside a state's panel.
/// </summary>
public class HeroUIShareList : MonoBehaviour
{
	public static HeroUIShareList Instance;

	public HeroUIShare _ui;

	void Awake()
	{
		Instance = this;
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
