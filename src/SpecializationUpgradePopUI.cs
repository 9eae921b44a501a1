using UnityEngine;

/// <summary>
/// The popup that tells a specialization came through ("Specialization_ShowAlert" on the Popup layer).
/// </summary>
public class SpecializationUpgradePopUI : MonoBehaviour
{
	public UILabel _messageLabel;

	/// <summary>Shows the popup with the number of rows raised, by count.</summary>
	public void ShowUI(int type, int count)
	{
		gameObject.SetActive(true);
		_messageLabel.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("Specialization_Success"), count);
	}

	public void OnClickOk()
	{
		gameObject.SetActive(false);
	}
}
