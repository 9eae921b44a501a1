/*
 * Runs the hero fusion screen, which is split into stage pages. Show opens the share list and top
 * bar, hides every stage, then opens stage 0. SwitchStage shows one stage, hides the rest and
 * sends SetupStage to the UI. Send_C2S_Hero_Mix checks that both uids are in the inventory and
 * remembers them before sending. Recv_S2C_Hero_Mix swaps the two source heroes for the result hero
 * and opens stage 2, or shows an error message.
 */
using UnityEngine;


public class HeroUIStateMix
	: HeroUIStateBase
{
	public static HeroUIStateMix 	Instance;                     // 싱글톤

	public HeroUIManager			_manager;
	public HeroUIMix					_ui;
	public HeroUIShare					_share;
    public GameObject _infoBar; 
       

	/// <summary>
	/// Index of the shown stage, or -1 when no stage is shown or the requested stage was already
	/// active.
	/// </summary>
	private short 					_stageNum;
	public GameObject[] 			_stages;

	private S2C_Hero_Mix			_packetResult;

	/// <summary>
	/// Base and material uids of the pending request, kept so the reply can remove both heroes from
	/// the inventory.
	/// </summary>
	private	int[]					_uidHeroCards = new int[2];

	public S2C_Hero_Mix packetResult { get { return _packetResult; } }

	void Awake()
	{
        if(Instance != null)
        {
            Destroy(gameObject);
            return;
        }
	    Instance = this;
	}
	
	public override void Show()
	{
        if (_manager != null && _ui != null && _share != null)
		{
			base.Show();
            _ui.gameObject.SetActive(true);

            HeroUIShareList.Instance.Show();
            HeroUIShare.Instance.Setup();
            if (TopInfoUI.Instance != null)
            {
                if (TopInfoUI.Instance._state != TopInfoUI.TopInfoUIState.kHeroUIMix)
                {
                    TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIMix);
                }
                else if (!TopInfoUI.Instance.gameObject.activeSelf)
                {
                    TopInfoUI.Instance.Show();
                }
            }  

			// Hiding every stage first leaves stage 0 inactive, so the SwitchStage(0) call below
			// activates it and sends SetupStage.
			for(int i = 0; i < _stages.Length; i++)
			{
				if (_stages[i] != null)
				{
                    _stages[i].gameObject.SetActive(false);
				}
				else
				{
					Debug.Log("The stage is NULL");
				}
			}
            // 합성하기 페이지 활성화
            SwitchStage(0);  
		}
	}

	public override void Hide()
	{
		if (_manager != null && _ui.gameObject.activeSelf && _ui.gameObject.activeSelf)
		{
			base.Hide();

			CloseStage();
            TopInfoUI.Instance.Hide();
            HeroUIShareList.Instance.Hide();
            _ui.gameObject.SetActive(false);
		}
	}

	private void StageUpdate()
	{
		_stageNum 	= - 1;
	}

	public void SwitchStage(short stageNum)
	{
		// Accepts indexes 0 to _stages.Length - 1. Because StageUpdate resets _stageNum to -1
		// first, the index is stored and SetupStage sent only if the target was inactive. For
		// example, with three stages and stage 1 hidden, SwitchStage(1) hides 0 and 2, shows 1 and
		// sets _stageNum to 1.
		if(-1 < stageNum && stageNum < _stages.Length)
		{
			StageUpdate();

			for(short i = 0; i < _stages.Length; i++)
			{
				if (i == stageNum)
				{
					if (!_stages[i].activeSelf)
					{
						_stages[i].SetActive(true);
						_stageNum = i;
						_ui.SendMessage("SetupStage", _stageNum);
					}
				}
				else
				{
					if (_stages[i].activeSelf)
					{
						_stages[i].SetActive(false);
					}
				}
			}
		}
	}

	public void CloseStage()
	{
		if (_manager != null && _ui.gameObject.activeSelf)
		{
			for(short i = 0; i < _stages.Length; i++)
			{
				if (_stages[i].activeSelf)
				{
					_stages[i].SetActive(false);
				}
			}

			_stageNum = -1;
		}
	}

	public short GetStage()
	{
		return _stageNum;
	}
	// ------------------------------------------------------
	// packet
	// ------------------------------------------------------
	public void 	Send_C2S_Hero_Mix(int baseHero, int materialHero)
	{
		if (HeroInven.Instance.InfoLists.ContainsKey(baseHero) && 
        HeroInven.Instance.InfoLists.ContainsKey(materialHero))
		{
			_uidHeroCards[0] 	= baseHero;
			_uidHeroCards[1] 	= materialHero;

			// The reply handler is added only on the first send, so repeated mixes do not register
			// it twice.
			if (!PacketManager.Instance._packetEvent.ContainsKey(PacketType.Hero_Mix))
			{
				PacketManager.Instance.AddPacket(PacketType.Hero_Mix, Recv_S2C_Hero_Mix);
			}

			CPacket packet 	= new CPacket();
			C2S_Hero_Mix myPacket 	= new C2S_Hero_Mix();

			myPacket.uidBase 		= baseHero;
			myPacket.uidMaterial 	= materialHero;
            myPacket.isTutorial = false;
            // isTutorial is true only while the tutorial is waiting for the hero-mix action.
            if (TutorialUI.Instance && TutorialUI.Instance.ActionEvent == TutorialUI.TutorialActionEventEnum.kHeroMix)
            {
                myPacket.isTutorial = true;
            }
			
			packet.AddBsonPacket<C2S_Hero_Mix>(myPacket, PacketType.Hero_Mix);
			
			ClientSocket.Instance.SendPacketWaitRequest(packet);
		}
		else
		{
			Debug.Log(string.Format("Ther is NO UID where user inventory [{0}], [{1}]", baseHero, materialHero));
		}
	}
	
	public void 	Recv_S2C_Hero_Mix(CPacket packet)
	{
		if (packet != null)
		{
			_packetResult 	= packet.GetBsonPacket<S2C_Hero_Mix>();
			
			if (_packetResult != null && _packetResult.hero != null)
			{
				int uid 	= packetResult.hero.uid;
				
				// A positive uid means a new hero: both source heroes leave the inventory and the
				// result is added under its own uid. Removing them first lets the result reuse
				// either source uid.
				if( 0 < uid && UserInfo.Instance != null)
				{					
	                HeroInven.Instance.ActiveHero = _packetResult.hero;
					HeroInven.Instance.InfoLists.Remove(_uidHeroCards[0]);
					HeroInven.Instance.InfoLists.Remove(_uidHeroCards[1]);

					_uidHeroCards[0] 	= 0;
					_uidHeroCards[1] 	= 0;

					HeroInven.Instance.InfoLists.Add(uid, packetResult.hero);
				
					// Stage 2 shows the fusion result; closed first, it is set up again on every mix.
					CloseStage();
					SwitchStage(2);
                    UserInfo.Instance.SendUserInfo(false);
				}
				else
				{
					if (MessageBoxUI.Instance != null)
					{
						MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("_txtHeroMixError"));
					}
					Debug.Log (string.Format("[Error/HeroMix] packet result not valid [{0}]", _packetResult.hero.uid));
				}
			}
			else
			{
				if (MessageBoxUI.Instance != null)
				{
					MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("_txtHeroMixError"));
				}
				
				Debug.Log ("[Error/HeroMix] Recv Null packet");
			}
		}
	}
}
