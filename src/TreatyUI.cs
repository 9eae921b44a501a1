/*
 * Shows the localized login agreement with accept and cancel buttons and passes the player's
 * choice to JapanLoginUI. Start fills the labels and then deactivates the object, so another
 * component has to show it.
 */
using UnityEngine;

public class TreatyUI : MonoBehaviour
{
    public UILabel LabelTreaty;
    public UILabel LabelTreatyTitle;
    public UILabel LabelAcceptBtn;
    public UILabel LabelCancelBtn;

    void Start()
    {
        LabelTreaty.text = InGameSystemMessage.GetPropertyFromLanguage("LoginProtocol_Text");
        LabelTreatyTitle.text = InGameSystemMessage.GetPropertyFromLanguage("LoginProtocol");
        LabelAcceptBtn.text = InGameSystemMessage.GetPropertyFromLanguage("Ok");
        LabelCancelBtn.text = InGameSystemMessage.GetPropertyFromLanguage("Cancel");
        gameObject.SetActive(false);
    }

    public void OnAcceptBtnClick()
    {
        // Both buttons do nothing when JapanLoginUI is absent; accepting also shows the login
        // progress panel before the agreement is accepted.
        if (JapanLoginUI.Instance != null)
        {
            LoginLoadingUI.Instance._progressPanel.SetActive(true);
            JapanLoginUI.Instance.AcceptTreaty();
        }
    }

    public void OnCancelBtnClick()
    {
        if (JapanLoginUI.Instance != null)
        {
            JapanLoginUI.Instance.RefuseTreaty();
        }
    }
}
