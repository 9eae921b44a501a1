using UnityEngine;

/// <summary>
/// The adventure quest screen.
/// </summary>
public class AdvQuestUI : MonoBehaviour
{
    public static AdvQuestUI Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>Hides the whole screen.</summary>
    public void ShowAllHide()
    {
        gameObject.SetActive(false);
    }

    public UIButton[] _skillButtons;

    /// <summary>Puts the battle's skill buttons back to their usable state.</summary>
    public void ResetSkillButton()
    {
        foreach (UIButton button in _skillButtons)
            button.isEnabled = true;
    }

    /// <summary>Whether the next adventure opens as a replay; cleared before every scene load.</summary>
    public static bool opemReplay;

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>The last adventure clear, which the result screen shows.</summary>
    public CPacket _advClearPacket;

    /// <summary>Registers the battle-end packet that this screen shows: Adv_Clear.</summary>
    public void AddPacket()
    {
        PacketManager.Instance.AddPacket(PacketType.Adv_Clear, Recv_AdvClear);
    }

    void Recv_AdvClear(CPacket packet)
    {
        _advClearPacket = packet;
    }
}
