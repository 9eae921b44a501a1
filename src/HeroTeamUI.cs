using UnityEngine;

/// <summary>
/// Keeps the chosen team (1-3) and whether the last Hero_Team reply is in (_isUpdate).
/// </summary>
public class HeroTeamUI : MonoBehaviour
{
	public static HeroTeamUI Instance;

	public bool _isUpdate;

	private int _selectTeam = 1;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>Registers the Hero_Team reply; the team state calls it too, so it registers once.</summary>
	public void Start()
	{
		if (!PacketManager.Instance._packetEvent.ContainsKey(PacketType.Hero_Team))
		{
			PacketManager.Instance.AddPacket(PacketType.Hero_Team, Recv_S2C_Hero_Team);
		}
	}

	public void SetSelectTeam(int teamNum)
	{
		_selectTeam = teamNum;
	}

	public int GetSelectTeam()
	{
		return _selectTeam;
	}

	/// <summary>Keeps the parties the server saved and marks the reply in.</summary>
	void Recv_S2C_Hero_Team(CPacket packet)
	{
		S2C_Hero_Team reply = packet.GetBsonPacket<S2C_Hero_Team>();
		if (reply.party != null)
		{
			HeroInven.Instance.HeroInvenData.party = reply.party;
		}
		_isUpdate = true;
	}
}
