using UnityEngine;

/// <summary>
/// The hero picture book: Book_Hero_Info fills it.
/// </summary>
public class PictureBookUI : MonoBehaviour
{
    public static PictureBookUI Instance;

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

    public void Send_C2S_Book_Hero_Info()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Book_Hero_Info(), PacketType.Book_Hero_Info);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
        Show();
    }
}
