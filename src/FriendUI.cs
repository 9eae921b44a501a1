/*
 * Friends panel that Awake hides and that Show and Hide toggle. It also stores three badge flags
 * indexed by NewSignType, plus the time they were last set.
 */
using UnityEngine;

/// <summary>
/// The friends screen; it keeps the friend badges the lobby reads.
/// </summary>
public class FriendUI : MonoBehaviour
{
    public static FriendUI Instance;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public enum NewSignType
    {
        kFriendNew,
        kFriendRequestNew,
        kFriendRequestExist,
    }

    /// <summary>
    /// Holds one flag per NewSignType value; the size 3 must match the enum's member count, or a
    /// newly added member indexes out of range.
    /// </summary>
    bool[] _newSigns = new bool[3];
    public long _signUpdateTime;

    public void SetNewSign(NewSignType type, bool isNew, long updateTime)
    {
        _newSigns[(int)type] = isNew;
        // Every call overwrites the shared time, whichever flag changed.
        _signUpdateTime = updateTime;
    }

    public bool GetNewSign(NewSignType type)
    {
        return _newSigns[(int)type];
    }
}
