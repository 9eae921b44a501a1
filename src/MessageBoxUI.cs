using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A message box with an OK button. Messages pushed while one shows wait their turn; OK closes the
/// box and shows the next. It starts hidden.
/// </summary>
public class MessageBoxUI : MonoBehaviour
{
    public static MessageBoxUI Instance;

    public UILabel _messageLabel;

    Queue<string> _messages = new Queue<string>();

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void PushMessageBox(string text)
    {
        _messages.Enqueue(text);
        if (!gameObject.activeSelf)
        {
            ShowNext();
        }
    }

    public void OnOkBtnClick()
    {
        ShowNext();
    }

    void ShowNext()
    {
        if (_messages.Count == 0)
        {
            gameObject.SetActive(false);
            return;
        }
        _messageLabel.text = _messages.Dequeue();
        gameObject.SetActive(true);
    }
}
