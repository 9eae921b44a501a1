/*
 * A singleton window for the first-recharge activity. Show only raises isClickFirstRecharge and
 * requests activity info. The window becomes active when Recv_Activity_Info arrives, which adds or
 * updates the entry with activity_id 10201 and then passes the whole packet on for a refresh. The
 * flag stays raised until the close button, and reward slots read it to skip tab icon updates. The
 * slot-info request uses type 0, and its reply hands the slots to activityUIFirstRecharge.
 */
using UnityEngine;

public class FirstRechargeUI : MonoBehaviour
{
    public static FirstRechargeUI Instance;
    public bool isClickFirstRecharge = false;

    public ActivityUIFirstRecharge activityUIFirstRecharge;

    // Use this for initialization
    void Start ()
    {
        // The window hides itself on its first Start and is shown again only by
        // Recv_Activity_Info.
        gameObject.SetActive(false);
        isClickFirstRecharge = false;
    }

    void Awake()
    {
         // A second copy destroys its own GameObject, so Instance keeps pointing at the first one.
         if (Instance)
         {
             UnityEngine.Object.Destroy(gameObject);
             return;
         }
         Instance = this;
    }
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    public void Show()
    {
        // Set before the request, so it is already true when the reply and any claim click arrive.
        isClickFirstRecharge = true;
        ActivityInfo.Instance.Send_Activity_Info();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void onClickCloseBtn()
    {
        isClickFirstRecharge = false;
        Hide();
    }

    public void Send_Activity_Info_Slot()
    {
        CPacket packet = new CPacket();
        C2S_Activity_Info_Slot ps = new C2S_Activity_Info_Slot();
        ps.type = 0;
        packet.AddBsonPacket(ps, PacketType.Activity_Info_Slot);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    public void Recv_S2C_Activity_Info_Slot(CPacket packet)
    {
        Debug.Log("进来了吗？");
        S2C_Activity_Info_Slot activity_Info_Slot_Packet = packet.GetBsonPacket<S2C_Activity_Info_Slot>();
        // On a failed result the stored slots stay as they were and only the error code is logged.
        if (activity_Info_Slot_Packet.result == (int)PacketErrorCode.Success)
        {
            activityUIFirstRecharge.m_InfoSlots = activity_Info_Slot_Packet.Slots;

            activityUIFirstRecharge.InitSenderActivity();
        }


        else
        {
            NativeDebug.LogError(" activity info slot error code :" + activity_Info_Slot_Packet.result);
        }
    }


    public void Send_Activity_Info()
    {
        C2S_Activity_Info ph = new C2S_Activity_Info();
        CPacket packet = new CPacket();
        packet.AddBsonPacket(ph, PacketType.Activity_Info);


        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }


    public void Recv_Activity_Info(CPacket packet)
    {
        S2C_Activity_Info activity_Info_Packet = packet.GetBsonPacket<S2C_Activity_Info>();

        // Activated before the scan, even when the info array is empty.
        gameObject.SetActive(true);

        for (int i = 0; i < activity_Info_Packet.info.Length; i++)
        {
            if (activity_Info_Packet.info[i].activity_id == 10201)
            {
                AddActivityWindows(activity_Info_Packet.info[i]);
            }
        }

        // The full packet is passed on, not just the matched entry.
        activityUIFirstRecharge.RefreshReward(activity_Info_Packet);
    }

    /// <summary>
    /// IDs with no reward-table row are ignored. A slot is added only once per ID, but
    /// SetActivityInfo runs on every reply to refresh the texts, the state and ServeSend.
    /// </summary>
    public void AddActivityWindows(Activityinfo activity)
    {
        ActivityRewardTableData RewardTable = Table<ActivityRewardTableData>.GetProperty(activity.activity_id);

        if (RewardTable == null)
        {
            return;
        }

        if (activityUIFirstRecharge.IsExistActivity(activity.activity_id) == false)
        {
            activityUIFirstRecharge.AddRewardSlot(RewardTable.ActivityDescription, activity.activity_id, activity.state);
        }

        activityUIFirstRecharge.SetActivityInfo(RewardTable.Name, RewardTable.ActivityDescription, RewardTable.ActivityNotice, activity.activity_id, activity.state, RewardTable.ServeSend);

    }
}
