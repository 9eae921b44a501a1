using UnityEngine;

/// <summary>
/// The quit question: OK closes the box and sends the given method to the given object. It starts
/// hidden.
/// </summary>
public class ExitMessageBoxUI : MonoBehaviour
{
    public static ExitMessageBoxUI Instance;

    public UILabel _messageLabel;
    public UILabel _okLabel;

    GameObject _target;
    string _method;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void PushMessageBox(string text, GameObject target, string method, string okLabel)
    {
        _messageLabel.text = text;
        _okLabel.text = okLabel;
        _target = target;
        _method = method;
        gameObject.SetActive(true);
    }

    public void OnOkBtnClick()
    {
        gameObject.SetActive(false);
        _target.SendMessage(_method);
    }
}
