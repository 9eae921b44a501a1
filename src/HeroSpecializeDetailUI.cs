using UnityEngine;

/// <summary>
/// The detail of one specialization row, beside the specialization screen; its button raises the
/// row (ReqAttSpecial).
/// </summary>
public class HeroSpecializeDetailUI : MonoBehaviour
{
	public GameObject _panel;
	public UILabel _titleLabel;
	public UILabel _amountLabel;
	public UILabel _costLabel;

	/// <summary>The screen's rows.</summary>
	public HeroSpecializeSlotUI[] list;

	private int _specializeType;

	void Start()
	{
		// Registered after the screen's own handler (the component before this one), which stores the new rows first.
		PacketManager.Instance.AddPacket(PacketType.ReqAttSpecial, Recv_ReqAttSpecial);
	}

	public void Show(int specializeType, SpecializationTableData data)
	{
		_specializeType = specializeType;
		_panel.SetActive(true);
		_titleLabel.text = InGameMessageTable.GetPropertyFromLanguage(specializeType == 0 ? "Specialization_Attack" : specializeType == 1 ? "Specialization_Defense" : "Specialization_LifeValue");
		_amountLabel.text = data != null ? data.AttAmount1.ToString() : string.Empty;
		_costLabel.text = data != null ? data.UseItemN.ToString() : string.Empty;
	}

	public void Hide()
	{
		_panel.SetActive(false);
	}

	/// <summary>Asks to raise the row for the active hero.</summary>
	public void OnClickSend()
	{
		CPacket packet = new CPacket();
		C2S_ReqAttSpecial payload = new C2S_ReqAttSpecial();
		payload.hero_uid = HeroInven.Instance.ActiveHero.uid;
		payload.type = _specializeType;
		packet.AddBsonPacket(payload, PacketType.ReqAttSpecial);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
		Hide();
	}

	/// <summary>The raise answered: the screen's rows show the hero's new specialization.</summary>
	void Recv_ReqAttSpecial(CPacket packet)
	{
		for (int i = 0; i < list.Length; i++)
		{
			list[i].SetData(i, HeroInven.Instance.ActiveHero.GetSpecializeInfoFromLevel(i));
		}
	}
}
