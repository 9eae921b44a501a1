using UnityEngine;

/// <summary>
/// The login screen's buttons and its terms panel.
/// </summary>
public class JapanLoginUI : MonoBehaviour
{
    public static JapanLoginUI Instance;

    public GameObject _loginBtn;
    public GameObject _treatyObj;

    void Awake()
    {
        Instance = this;
    }

    public void SetBtnActive(bool active)
    {
        _loginBtn.SetActive(active);
    }

    /// <summary>
    /// The terms are accepted: the panel closes and login goes on.
    /// </summary>
    public void AcceptTreaty()
    {
        _treatyObj.SetActive(false);
        PreLogin.GetInstance().Login();
    }

    public void RefuseTreaty()
    {
        Application.Quit();
    }
}
