using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A message box with an OK button, and a No button for a Yes/No question. Messages pushed while one
/// shows wait their turn; OK (or No) closes the box and shows the next. It starts hidden.
/// </summary>
public class MessageBoxUI : MonoBehaviour
{
    public static MessageBoxUI Instance;

    public UILabel _messageLabel;

    Queue<string> _messages = new Queue<string>();
    // The target and method that OK calls, and the OK label, of each queued message (null for none).
    Queue<object[]> _callbacks = new Queue<object[]>();

    public UILabel _okLabel;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void PushMessageBox(string text)
    {
        PushMessageBox(text, null, null, null);
    }

    /// <summary>OK closes the box and sends method to target.</summary>
    public void PushMessageBox(string text, GameObject target, string method)
    {
        PushMessageBox(text, target, method, null);
    }

    /// <summary>OK closes the box and sends method to target; okLabel names the OK button.</summary>
    public void PushMessageBox(string text, GameObject target, string method, string okLabel)
    {
        PushMessageBox(text, target, method, okLabel, null, null, null);
    }

    /// <summary>A Yes/No box: Yes (the OK button) sends yesMethod to yesTarget, No sends noMethod to noTarget.</summary>
    public void PushMessageBox(string text, GameObject yesTarget, string yesMethod, string yesLabel, GameObject noTarget, string noMethod, string noLabel)
    {
        _messages.Enqueue(text);
        _callbacks.Enqueue(new object[] { yesTarget, yesMethod, yesLabel, noTarget, noMethod, noLabel });
        if (!gameObject.activeSelf)
        {
            ShowNext();
        }
    }

    public void OnOkBtnClick()
    {
        object[] done = _current;
        ShowNext();
        if (done != null && done[0] != null && done[1] != null)
            ((GameObject)done[0]).SendMessage((string)done[1]);
    }

    object[] _current;

    public void OnNoBtnClick()
    {
        object[] done = _current;
        ShowNext();
        if (done != null && done[3] != null && done[4] != null)
            ((GameObject)done[3]).SendMessage((string)done[4]);
    }

    public GameObject _noButton;
    public UILabel _noLabel;

    void ShowNext()
    {
        if (_messages.Count == 0)
        {
            _current = null;
            gameObject.SetActive(false);
            return;
        }
        _messageLabel.text = _messages.Dequeue();
        _current = _callbacks.Dequeue();
        _okLabel.text = _current[2] != null ? (string)_current[2] : InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_Ok");
        _noButton.SetActive(_current[3] != null);
        _noLabel.text = _current[5] != null ? (string)_current[5] : string.Empty;
        gameObject.SetActive(true);
    }

    /// <summary>A box that lists items, each with its count under the text; OK sends method to target.</summary>
    public void PushMessageBoxDisplayItems(string text, GameObject target, string method, string okLabel, List<ItemTableData> items, List<int> counts)
    {
        System.Text.StringBuilder lines = new System.Text.StringBuilder(text);
        for (int i = 0; i < items.Count; i++)
        {
            lines.Append('\n').Append(items[i] != null ? items[i].Name : string.Empty).Append(" x").Append(counts[i]);
        }
        PushMessageBox(lines.ToString(), target, method, okLabel);
    }

    public bool _isLockAniPlayTown;
    public bool _isLockAniPlayShop;
    public bool _isLockAniPlayTrial;

    /// <summary>Tells that another player attacked, as any message.</summary>
    public void PushMessageBoxForBeAttack(string text)
    {
        PushMessageBox(text);
    }

    EventDelegate.Callback _ransom;
    EventDelegate.Callback _revenge;

    /// <summary>The occupied castle's box: the tip's message with its two values; ransom or revenge.</summary>
    public void PushOccupyMessage(EventDelegate.Callback ransom, EventDelegate.Callback revenge, TipMessage tip)
    {
        _ransom = ransom;
        _revenge = revenge;
        PushMessageBox(string.Format(tip.message, tip.value1, tip.value2));
    }

    public void OnRansomBtnClick()
    {
        OnOkBtnClick();
        if (_ransom != null)
            _ransom();
    }

    public void OnRevengeBtnClick()
    {
        OnOkBtnClick();
        if (_revenge != null)
            _revenge();
    }
}
