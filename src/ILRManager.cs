using UnityEngine;

/// <summary>
/// Opens the popups that the Popup layer holds, by name.
/// </summary>
public class ILRManager
{
	public static readonly ILRManager Instance = new ILRManager();

	/// <summary>Shows the Popup-layer popup of that name and returns it; null when there is none.</summary>
	public GameObject ShowPopupUI(string name)
	{
		Transform popup = UIManager.Instance._popupLayerUIRoot.transform.Find(name);
		if (popup == null)
		{
			return null;
		}
		popup.gameObject.SetActive(true);
		return popup.gameObject;
	}
}
