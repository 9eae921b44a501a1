/*
 * Runs the random level-up screen for the active hero. Show loads the hero's model and opens stage
 * 0. SwitchStage shows one stage and always sets it up again. Send_C2S_Hero_RandomLv clears
 * _isUpdate, registers the reply handler once and sends the hero uid. Recv_S2C_Hero_randomLv
 * applies the new level only if it rises and stays within RANDOM_LV_MAX. A hero that reaches the
 * cap is added to the master hero list, and _isUpdate turns true so callers polling isUpdate know
 * a reply came.
 */
using UnityEngine;


public class HeroUIStateRandomLv 
	: HeroUIStateBase
{
	public static HeroUIStateRandomLv	Instance;                 // 싱글톤

	public HeroUIManager				_manager;
	public HeroUIRandomLv				_ui;

	public HeroInfo						_activeHero;

	public GameObject[] 				_stages;
	
	private GameObject					_heros;

	/// <summary>
	/// False from the send until a reply arrives; read through isUpdate.
	/// </summary>
	private bool			_isUpdate;
	private short 						_stageNum;
	
	private S2C_Hero_RandomLv			_packetResult;

	/// <summary>
	/// Level cap for random levelling; a hero that reaches it is recorded as a master hero.
	/// </summary>
	private const int 					RANDOM_LV_MAX = 60;
    public bool isUpdate { get { return _isUpdate; } }
	public S2C_Hero_RandomLv packetResult { get { return _packetResult; } }

	void Awake()
	{
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
	}

	// Use this for initialization
	protected override void Start()
	{
		base.Start();
	}

	public override void Show()
	{
        if (_manager != null && _ui != null && !IsActive() && !_ui.gameObject.activeSelf)
        {
            base.Show();
            _ui.gameObject.SetActive(true);

            // Loads the active hero's model and resets _stageNum before stage 0 is shown.
            StageUpdate();

            // 랜덤레벨 영웅 선택
            SwitchStage(0);
        }
	}

	public override void Hide()
	{
        if (_manager != null && _ui != null && IsActive() && _ui.gameObject.activeSelf)
		{
			base.Hide();

			HeroUIModelManager.Instance.Hide();

			CloseStage();
            _ui.gameObject.SetActive(false);
			NGUITools.SetActive(_ui.gameObject, false);
		}
	}

	private void StageUpdate()
	{
		_heros = null;

		_activeHero = HeroInven.Instance.ActiveHero;

		_stageNum = -1;

		if (_activeHero != null)
		{
			CreateModel(_activeHero.tableData.DataCode);
		}
		else
		{
			Debug.Log("No activeHero");
		}
	}

    private void CreateModel(string hero)
    {
        if (!string.IsNullOrEmpty(hero))
        {
            HeroUIModelManager.Instance.Show(HeroUIConst.ModelType.Hero);
            _heros = HeroUIModelManager.Instance.GetHeros(HeroUIConst.ModelType.Hero, hero);
            if (_heros != null)
            {
                // Placement is applied to the model's parent: local position (-370, -228), scale
                // 200, and a 160 degree turn about Y.
                _heros.transform.parent.localPosition = new Vector3(-370, -228, 0);
                _heros.transform.parent.localScale = new Vector3(200, 200, 200);
                _heros.transform.parent.localRotation = Quaternion.Euler(0, 160, 0);
            }
            else
            {
                Debug.LogError(string.Format("Loading Hero model Error : {0}", hero));
            }
        }
    }

	public void SwitchStage(short stageNum)
	{
		// Unlike the mix screen, the target stage is activated and set up again even when it is
		// already active.
		if (stageNum < _stages.Length)
		{
			for(short i = 0; i < _stages.Length; i++)
			{
				if (i == stageNum)
				{
                    _stages[i].SetActive(true);
                    _stageNum = i;
                    _ui.SetupStage(i);   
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
	public void 	Send_C2S_Hero_RandomLv(int baseHero)
	{
		// isUpdate reads false from here until the reply is handled.
		OnUpdate();
		
		if (!PacketManager.Instance._packetEvent.ContainsKey(PacketType.Hero_RandomLv))
		{
			PacketManager.Instance.AddPacket(PacketType.Hero_RandomLv, Recv_S2C_Hero_randomLv);
		}
		
		CPacket packet = new CPacket();
		C2S_Hero_RandomLv myPacket 	= new C2S_Hero_RandomLv();
		
		myPacket.uid 	= baseHero;
		
		packet.AddBsonPacket<C2S_Hero_RandomLv>(myPacket, PacketType.Hero_RandomLv);

		ClientSocket.Instance.SendPacketWaitRequest(packet);		
	}
	
	public void 	Recv_S2C_Hero_randomLv(CPacket packet) 
	{
		if (packet != null)
		{
			_packetResult 	= packet.GetBsonPacket<S2C_Hero_RandomLv>();
			
			// Example: levelBefore 55 and level 60 is accepted; levelBefore 60, or a level that
			// does not rise, is only logged.
			if (_packetResult != null && _packetResult.levelBefore < RANDOM_LV_MAX && _packetResult.level <= RANDOM_LV_MAX && _packetResult.levelBefore < _packetResult.level)
			{
                HeroInven.Instance.ActiveHero.level = _packetResult.level;
                if (_packetResult.level == RANDOM_LV_MAX && HeroInven.Instance != null && !HeroInven.Instance.IsMasterHero(_activeHero.hero_table_id))
                {
                    // Copies the master list into an array one element longer and puts the hero's
                    // table id last, so [3, 7] becomes [3, 7, id].
                    int[] masterIds = HeroInven.Instance.HeroInvenData.hero_master_ids;
                    int[] newMasterIds = new int[masterIds.Length + 1];

                    int index = 0;
                    for (; index < masterIds.Length; ++index)
                        newMasterIds[index] = masterIds[index];

                    newMasterIds[index] = _activeHero.hero_table_id;

                    HeroInven.Instance.SetMasterHero(newMasterIds);
                }
			}
			else
			{
				Debug.Log ("Recv Null packet or already MAX level");
			}

			// Set for every non-null packet, accepted or not.
			_isUpdate 		= true;
		}
	}

	private void OnUpdate()
	{
		_isUpdate 		= false;
	}
}
