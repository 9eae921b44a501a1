using UnityEngine;

/// <summary>
/// The enchant state. Stage 0 picks materials, stage 1 confirms, stage 2 plays the result and
/// stage 3 shows a success.
/// </summary>
public class HeroUIStateUP : HeroUIStateBase
{
	public static HeroUIStateUP Instance;

	public HeroUIManager _manager;
	public HeroUIUP _ui;
	public GameObject[] _stages;
	/// <summary>Stage 2's tween; when it ends it calls the panel's OnTweenFinishedHandler.</summary>
	public UITweener _resultTween;

	private short _stageNum = -1;
	private S2C_Hero_Enchant _packetResult;

	public S2C_Hero_Enchant packetResult { get { return _packetResult; } }

	void Awake()
	{
		Instance = this;
	}

	protected override void Start()
	{
		base.Start();
		PacketManager.Instance.AddPacket(PacketType.Hero_Enchant, Recv_S2C_Hero_Enchant);
	}

	/// <summary>Shows the active hero in the target slot, the hero list, and stage 0 with no material picked.</summary>
	public override void Show()
	{
		if (_manager != null && _ui != null && !IsActive())
		{
			base.Show();
			_ui.gameObject.SetActive(true);
			HeroUIShareList.Instance.Show();

			HeroInfo hero = HeroInven.Instance.ActiveHero;
			_ui._heroCardObjs[0].Setup(hero);
			_ui._heroCardObjs[0].ChangeState(HeroUIConst.StateTypeCard.kNormal);
			HeroUIModelManager.Instance.Show(HeroUIConst.ModelType.Hero);
			HeroUIModelManager.Instance.GetHeros(HeroUIConst.ModelType.Hero, hero.tableData.DataCode);

			for (int i = 0; i < _stages.Length; i++)
			{
				_stages[i].SetActive(false);
			}
			_ui.CancelAllSelect();
			SwitchStage(0);
		}
	}

	public override void Hide()
	{
		if (_manager != null && _ui != null && IsActive())
		{
			base.Hide();
			HeroUIShareList.Instance.Hide();
			HeroUIModelManager.Instance.Hide();
			_stageNum = -1;
			_ui.Hide();
		}
	}

	/// <summary>Shows the stage and sets it up; the others are hidden.</summary>
	public void SwitchStage(short stageNum)
	{
		if (0 <= stageNum && stageNum < _stages.Length)
		{
			for (short i = 0; i < _stages.Length; i++)
			{
				_stages[i].SetActive(i == stageNum);
			}
			_stageNum = stageNum;
			_ui.SendMessage("SetupStage", _stageNum);
		}
	}

	public short GetStage()
	{
		return _stageNum;
	}

	/// <summary>The failure box's OK: back to picking materials.</summary>
	public void StageBack()
	{
		SwitchStage(0);
	}

	// ------------------------------------------------------
	// packet
	// ------------------------------------------------------
	public void Send_C2S_Hero_Enchant(int uid)
	{
		CPacket packet = new CPacket();
		C2S_Hero_Enchant myPacket = new C2S_Hero_Enchant();
		myPacket.uid = uid;
		packet.AddBsonPacket<C2S_Hero_Enchant>(myPacket, PacketType.Hero_Enchant);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	/// <summary>Keeps the reply, makes its hero the active one, and plays the result (stage 2).</summary>
	public void Recv_S2C_Hero_Enchant(CPacket packet)
	{
		_packetResult = packet.GetBsonPacket<S2C_Hero_Enchant>();
		if (_packetResult.hero != null && 0 < _packetResult.hero.uid)
		{
			HeroInven.Instance.SaveHeroInfo(_packetResult.hero);
			HeroInven.Instance.ActiveHero = _packetResult.hero;
		}

		SwitchStage(2);
		_resultTween.ResetToBeginning();
		_resultTween.PlayForward();
	}
}
