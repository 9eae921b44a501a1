/// <summary>
/// 기본 게임 설정 관련 데이터 타입.
/// </summary>
public enum eGameBase
{
	/// <summary>
	/// Implicit values: OpenedMode 0 through LatestHeartTime 4.
	/// </summary>
	OpenedMode = 0,
	MarkOpenMode,
	GameMode,
	Heart,		//하트
	LatestHeartTime,
}

/// <summary>
/// 멀티플레이 정보 관련 데이터 타입.
/// </summary>
public enum eMultiplay
{
	MultiPlayerId = 0,//멀티플레이 상대 페이스북 아이디
}

/// <summary>
/// 퀘스트 임시 저장 값 데이터 타입.
/// </summary>
public enum eQuestSave
{
	/// <summary>
	/// Values run from QuestStageCleared 0 to QuestReviveCount 6 in declaration order.
	/// </summary>
	QuestStageCleared = 0,//스테이지 클리어 여부. 1: 클리어, 2: 실패
	QuestStageFailed,//스테이지 실패 여부. 1: 실패
	QuestKillCount,
	QuestGemCount,//스테이지에서 얻은 보석 개수
	QuestMoney,//스테이지에서 얻은 돈
	QuestComboCount,//스테이지 클리어시의 콤보 개수
	QuestReviveCount,//스테이지에서 부활 대기 중인 영웅 원수
}

/// <summary>
/// 플레이어 관련 데이터 타입.
/// </summary>
public enum eSavePlayer
{
	//기획 수정으로 로컬 저장되지 않음.
	//서버와 연결되어 있기 때문에 직접 로직에서 로컬 저장하지 않음.
	
	//게임 수치 설정용 셋팅.
	JobSelect           = 0,
	
	//로컬 저장되지 않는 임시 정보.
	PlayingHp,//게임 시작 시 플레이어의 체력. 단, 게임 종료 시 thisScore == 1 이면 이 값에 플레이어 체력 / 3을 저장.
	PlayingMp,//게임 시작 시 플레이어의 마나.
	EquipBody,//착용 중인 몸통 아이템/임시저장
	EquipHair,//착용 중인 장신구 아이템/임시저장
	EquipWeapon,//착용 중인 무기 아이템/임시저장
	EquipAccessory,//착용 중인 수식 아이템/임시저장
	PlayingPotions,//게임 시작 시 플레이어의 보유 포션 개수/임시저장
	OwnManaBall,//게임 시작 시 플레이어의 보유 마나구 개수/임시저장
	
	//로컬 저장되는 정보.
	PlayingExp,//플레이어의 경험치
	/// <summary>
	/// Numbering runs unbroken across the section notes: JobSelect is 0, PlayingExp 9, and this is
	/// 10.
	/// </summary>
	PlayingLevel,//플레이어의 레벨
	
	// 기본 스텟으로 추가
	PlayingStatPoint,	// 플레이어 스텟 포인트
	PlayingMoney,		// 플레이어의 돈
	PlayingGem,			// 플레이어의 젬

	Health,
	Battle,
	Luck,
	
	//스킬 포인트 데이터
	UpskillPoints,//플레이어가 보유하고 있는 스킬 포인트
	
	//플레이어가 획득한 패시브
	Passives,
	InstantPassives,

	//로컬에서 저장할 플레이어 보유 골드 및 보석, 또는 포션개수/임시저장
	OwnMoney,//플레이어의 보유 돈
	OwnGem,//플레이어의 보유 젬
	OwnPotion,	// 포션개수
	
	//죽었을 때 유저의 랭킹 값
	PlayingRank,
	
	//유저 닉네임 값
	PlayerName,		// 유저 닉네임
	PlayerTitle,
	
	//별 슬롯 데이터 값
	Skill1Star,				//스킬1별
	/// <summary>
	/// Skill1Star above is 26; StatStar is 31.
	/// </summary>
	Skill2Star,				//스킬2별
	Skill3Star,				//스킬3별
	Skill4Star,				//스킬4별
	Skill5Star,				//스킬5별
	StatStar,				//스탯별
	
	//게임 스토리 이벤트 상황 저장용. 오브젝트가 쌓이면 bool로 관리할 것. 지금은 int로 해도 무방하리라 판단.
	EventFlag0000,			// 스테이지 초기
	EventFlag0001,			// 잃어버린 돈
	EventFlag0002,			// 자두나무
	EventFlag0003,			// 몬스터는 무서운 적이지만
	/// <summary>
	/// There is no EventFlag0004, so EventFlag0005 is 36; the digits in these names are not their
	/// values.
	/// </summary>
	EventFlag0005,			// 몬스터 퇴치
	EventFlag0006,			// 계곡을 가로막은 세월의 껍질
	EventFlag0007,			// 그 위치는...
	EventFlag0008,			// 출구를 발견한 듯 하다..
	EventFlag0009,			// 기회를 잡아
	EventFlag0010,			// 보스 흔적 발견
}

/// <summary>
/// Implicit values: kText is 0 through kPlaySound 4.
/// </summary>
public enum PrologueActionTypeEnum
{
	kText,
	kScenePlay,
	kSceneOff,
	kTextClear,
	kPlaySound,
};
