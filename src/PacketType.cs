/// <summary>
/// A message kind is identified by its number. Apart from None, Ping, CDNInfo and
/// Transcript_Room_Info, every value is implicit, one above the member before it. Inserting,
/// removing or reordering a member renumbers every later member up to the next explicit value.
/// </summary>
public enum PacketType
{
	/// <summary>
	/// -1 sits below every real message value, so None never equals one; it is not
	/// default(PacketType), which is Ping at 0.
	/// </summary>
	None = -1,
	
	// 서버 시스템
	Ping = 000000,
	/// <summary>
	/// Ping is written 000000 but is plain decimal 0, since C# has no octal literals. Counting
	/// continues from CDNInfo at 1.
	/// </summary>
	CDNInfo = 000001,

	/// <summary>
	/// Login is 2, the first implicit value.
	/// </summary>
	Login,
	CountPlayers,
	CountPlayersReturn,
	LoginNotice,
	Kick,
	PreLoginByPlatform,
	PreLoginByImei,
	ChangeCountry,
	Change_Push,
	
	/// 영웅 데이터
	Hero_Inven,
	/// <summary>
	/// Hero_Inven above is 11; this is 12, and Hero_Reset closes the block at 26.
	/// </summary>
	Hero_Team,
	Hero_RandomLv,
	Hero_Enchant,
	Hero_Mix,
	Hero_Evolution,
	Hero_Sell,
	Hero_Skill_Upgrade,		// 영웅 스킬 업
	Hero_Specialize,		// 영웅 전직
	Hero_SpecializeReset,	// 영웅 전직 리셋
	Hero_Skill_Reset,		// 영웅 스킬 리셋
	Hero_Place,				// 영웅 배치하기 ( 성 )
	Hero_Resolve,			// 영웅 분해 하기
	Hero_Awake,				// 영웅 각성 하기
	Hero_Herit,				// 영웅 전화하기
	Hero_Reset,				// 영웅 초기화

	/// 아이템 데이터
	Item_Inven,
	/// <summary>
	/// Item_Inven above is 27; Item_Sell is 32.
	/// </summary>
	Item_Equip_Hero,
	Item_UnEquip_Hero,
	Item_Enchant,
	Item_Mix,
	Item_Sell,

	/// 상점
	Shop_Info,
	Shop_Purchase,
	Shop_Purchase_Again,
	Shop_Present,
	Shop_buyGem,
	Shop_AppleCheck,
	
	Event_Purchase,

	/// 우편함
	Mail_New,
	/// <summary>
	/// Mail_New above is 40; Mail_FetchAll is 43.
	/// </summary>
	Mail_List,
	Mail_Fetch,
	Mail_FetchAll,

	// 채팅
	Chat_Channel,
	Chat_Send,
	Chat_Recv,

	// 광고
	adv_clear_getreward,
	adv_clear_rewardrecord,
	Chat_Private_Send,
	Chat_Private_Recv,
	InGameNotice,
	Chat_Notice,
	Chat_Shield_Add,
	Chat_Shield_Remove,
	Chat_Shield_List,

	// 업적 시스템 (완료)
	Achieve_List,
	Achieve_List_Extend,
	Achieve_Reward,
	Achieve_Notice,
	
	// 영웅 백과사전 (완료)
	Book_Hero_Info,
	
	// 영웅 합성 (완료)
	Hero_Compound,
	
	// 영웅도감 평가 (완료)
	Book_Hero_Assess_Data,
	Book_Hero_Assess_Text,
	Book_Hero_Assess_Score,
	
	/// <summary>
	/// Section notes and blank lines take no number; mines_info follows Book_Hero_Assess_Score at
	/// 64, so it is 65.
	/// </summary>
	mines_info,				// (완료)
	mines_add,				// (완료)
	mines_history,			// (완료)
	mines_list,				// (완료)
	mines_battle_notify,	// (완료)
	
	Shard_Get_Normal,	// 라운드 (완료)
	Shard_Get_Boss,		// 라운드 (완료)
	
	Pvp_Team_Info,				// 라운드 (완료)
	Pvp_Team_PreInfo,			// 라운드 (완료)
	Pvp_Team_Rank_All,			// 라운드 (완료)
	Pvp_Team_Reward_List,		// 라운드 (완료)
	Pvp_Team_Reward_Check,		// 라운드 (완료)
	Pvp_Team_Battle_Start,		// 라운드 (완료)
	
	mines_battle_start,			// 라운드 (완료)
	Pvp_Team_Battle_End,		// 라운드 (완료)
	
	mines_battle_end,			// 라운드 (완료)
	Pvp_Team_Battle_Cancel,		// 라운드 (완료)
	Pvp_Team_Rank_Group,		// 라운드 (완료)
	Pvp_Team_Battle_History,	// 라운드 (완료)
		
	// 아레나전
	Pvp_Arena_Info,					// 라운드 (완료)
	/// <summary>
	/// Pvp_Arena_Info above is 84, so this is 85.
	/// </summary>
	Pvp_Arena_PreInfo,				// 라운드 (완료)
	Pvp_Arena_Rank_All,				// 라운드 (완료)
	
	Pvp_Arena_Battle_Join,			// 라운드 (완료)
	Pvp_Arena_Battle_Someone, 		// 라운드 // 최근 대전 상대 정보 (완료)
	Pvp_Arena_Battle_Response,		// 라운드: 대기 상태에서 상태 전환 (완료)
	Pvp_Arena_Battle_Use,			// 라운드: 대기 상태에서 사용 전환 (완료)
	Pvp_Arena_Battle_Apply,			// 라운드: 상대방 수락, 기다림 -> 수락 (완료)
	Pvp_Arena_Battle_Extend,		// 라운드:해당 방 존재 하는지 (완료)
	Pvp_Arena_Battle_Ready,			// 라운드: 해당 방 생성 (완료)
	
	Pvp_Arena_Battle_User_Info,		// 라운드: 자신의 정보 가져옴 (완료)
	Pvp_Arena_Battle_Start,			// 라운드: 초대한 사람과 초대 받은 사람 둘다 요청 시 보냄 (완료)

	Pvp_Arena_Battle_User_Other,	// 라운드: 상대방 정보 수신 (완료)
	Pvp_Arena_Battle_KillCount,		// 라운드: 킬 카운트 증가 (완료)

	Pvp_Arena_Battle_End,			// 라운드: 아레나전 끝남 (완료)
	Pvp_Arena_Battle_Out,			// 라운드: 아레나전을 도중에 포기함 (완료)

	Pvp_Arena_Battle_ChangeHero,	// 라운드: 현재 사용하는 영웅 변경 (완료)
	Pvp_Arena_Battle_Move,			// 전투중 - 유닛 움직임 (완료)
	Pvp_Arena_Battle_ChangeTarget,	// 전투중 - 유닛 타겟 변경 (완료)
	Pvp_Arena_Battle_UseSkill,		// 전투중 - 스킬 사용 (완료)
	Pvp_Arena_Battle_SetDamage,		// 전투중 - 대미지 입힘 (완료)
	Pvp_Arena_Battle_UserRebirth,	// 전투중 - 부활 (완료)
	Pvp_Arena_Battle_CreateBuff,	// 전투중 - 버프 생성 (완료)
	Pvp_Arena_Battle_GetBuff,		// 전투중 - 버프 획득 (완료)
	
	Pvp_Arena_Battle_BaseAttack,	// 전투중 : 기본 공격에 대한 리시버의 이동, HP 변경 요청 (완료)
	Pvp_Arena_Battle_UserDead,		// 전투중 : 유저 몬스터에 의한 죽음 (완료)

	Pvp_Arena_Battle_UserCashRebirth,	// 전투중 : 유저 캐쉬 부활 요청 (완료)

	Pvp_Arena_Battle_SummonHero,
	Pvp_Arena_Battle_UseGemSummon,
	Pvp_Arena_Battle_KillHero,
	Pvp_Arena_Battle_SummonHeroDead,

	Pvp_Arena_Rank_Group,			// 라운드 (완료)
	Pvp_Arena_Reward_Check,			// 라운드 (완료)
	Pvp_Arena_reward_List,			// 라운드 (완료)

	// 아레나 30초전에만 점수를 보낸다.
	Pvp_Arena_Battle_Score,
	
	// 아레나 게임 시간 종료
	Pvp_Arena_Battle_EndTime,
	
	// 아레나 방에 대한 정보
	Pvp_Arena_Battle_ChangeIdle,
	
	/// <summary>
	/// Pvp_Arena_Battle_Score, EndTime and ChangeIdle above are 118 to 120; this is 121.
	/// </summary>
	Pvp_Arena_Battle_ApplyStart,
	
	Pvp_Arena_Battle_CheckRoom,
	Pvp_Arena_Battle_CancelRoom,

	Pvp_Arena_Battle_Enemybot_End,
	
	// 모험전
	Adv_FriendList,					// 라운드 // 모험 친구 보이기. (완료)
	/// <summary>
	/// Adv_FriendList above is 125; this is 126.
	/// </summary>
	Adv_Start,						// 라운드 (완료)
	Adv_Clear,						// 라운드 (완료)
	Adv_Clear_RewardAgain,			// 라운드 : 광고 클리어 재 보상 요청 (완료)
	Adv_Cancel,						// 라운드 (완료)
	Adv_UseFriend,					// 라운드 (완료)
	
	// 플레이
	Town_Battle_Info,				// 라운드 (완료)
	Town_Battle_Start,				// 라운드 (완료)
	Town_Battle_End,				// 라운드 (완료)
	Town_Battle_Rank_All,			// 라운드 (완료)
	Town_Battle_PlayStart,			// 라운드 (완료)
	Town_Battle_EnemmyChange,		// 라운드 (완료)
	Town_Battle_UsePlacementHero,	// 라운드 (완료)
	Town_Pve_Start,					// 라운드 (완료)
	Town_Pve_End,					// 라운드 (완료)
	
	Town_Battle_Rank_Group,			// 라운드 (완료)
	Town_Battle_History,			// 라운드 (완료)
	Town_Battle_Revenge_Start,		// 라운드 (완료)

	Town_Battle_LogoutLootedHistory,
	

	Town_Info,							// 라운드 (완료)
	Town_Object_Update,					// 라운드 (완료)
	Town_Object_SavePoint,				// 라운드 (완료)
	Town_Object_Update_MakePoint,		// 라운드 (완료)
	Town_Object_Update_SavePoint,		// 라운드 (완료)
	Town_Object_Update_BuildEndTime,	// 라운드
	Town_Object_Update_PetInfo,			// 라운드	(완료)
	Town_Object_Upgrade_Normal,			// 라운드 (완료)
	Town_Object_Upgrade_Cash,			// 라운드 (완료)
	Town_Object_Upgrade_Cancel,			// 라운드 (완료)
	Town_Object_Place,					// 라운드 (완료)
	Town_Object_Make,					// 라운드 (완료)
	Town_Object_MakeBatch,				// 라운드 (완료)
	Town_Object_Skill,					// 라운드 	(완료)	
	Town_Battle_SomeoneHero,
	
	Town_Daily_Battle_List,
	Town_Daily_Battle_Get_Reward,
	Town_Daily_Battle_List_Reflesh,
	Town_Daily_Battle_Start,
	Town_Daily_Battle_PlayStart,
	town_capture_notify,

	// 수호몬스터
	Guardian_List,
	/// <summary>
	/// Guardian_List above is 165; this is 166.
	/// </summary>
	Guardian_Upgrade,
	Guardian_Uplevel,
	Guardian_Upgrade_Level,
	Guardian_Upgrade_Cancel,
	Guardian_Update_UpgradeTime,
	Guardian_Upgrade_Compleate,
	Guardian_Upgrade_Immediate_Gem,
	Guardian_Upgrade_Immediate,
	
	// 친구 (완료)
	Friend_List_Mine,				// (완료)
	Friend_List_Recommand,			// (완료)
	Friend_Request_Other,			// (완료)
	Friend_Request_List,			// (완료)
	Friend_Request_Answer,			// (완료)
	Friend_Find,					// (완료)
	Friend_Send_Point,				// (완료)
	Friend_Delete,					// (완료)

	// 튜토리얼 쪽에서 사용하는 패킷
	Tutorial,						// 라운드 (완료)
	Tutorial_Skip,					// 라운드 (완료)
	
	User_Nickname,					// 라운드 (완료)
	
	Guild_Rename,					// 라운드 (완료)
	
	User_Info,						// 라운드 (완료)

	Account_Check_TeamBattle,	// 라운드 (완료)
	Account_Check_Arena,		// 라운드 (완료)
	Account_Check_TownBattle,	// 라운드 (완료)

	Lobby_NewSign,				// 로비에 입장시 메세지 오고 있는지.
	
	/// <summary>
	/// Admin_Maker_Hero is 191 and Admin_Maker_Update 193.
	/// </summary>
	Admin_Maker_Hero,			// 운영자 영웅 소환
	Admin_Maker_Item,			// 운영자 아이템 소환
	Admin_Maker_Update,			// 단순 업데이트
	
	Someone_Hero,				// 영웅조회
	
	mines_query,				// 광산에 있는 자원을 가져옴
	mines_reward,				// 자원을 보상으로 받음
	mines_garrison,				// 영웅을 배치함
	mines_removeheros,			// 광산 철수

	Activity_PackageCode,	// (완료)
	Coupon,	// (완료)

	/// <summary>
	/// Event_List is 201 and Event_Gather_RankRewardList 207.
	/// </summary>
	Event_List,					// 이벤트 리스트 (완료)
	Event_SavePointRate,		// 이벤트 전진석 시도 (완료)
	Event_Gather_List,			// 이벤트 수집 리스트 요청 (완료)
	Event_Gather_GetReward,		// 이벤트 수집 1차 보상 요청 (완료)
	Event_Gather_Reflesh,		// 이벤트 수집 리셋 요청 (완료)
	Event_Gather_RankList,		// 이벤트 수집 순위 리스트 요청 (완료)
	Event_Gather_RankRewardList,		// 이벤트 수집 순위 보상 리스트 요청 ()
	
	Pvp_Arena_GetEventGatherItem,		// 이벤트 수집 - 아레나 아이템 획득 요청

	Get_Env,

	Inapp_Purchase,
	Event_Popup,

	Adv_GameState,			// 모험중 애니메이션 표시 여부 (완료)
	Adv_PickCardCost,		// 모험중 카드 1개 선택 비용 정보 획득 (완료)
	Adv_WipeOut,			// 모험중 몬스터 전부 쓸어버리기 요청 (완료)
	Adv_ResetWipeOut,		// 모험중 몬스터 전부 쓸어버리기 정보 리셋 요청 (완료)
	
	Item_ConsumeUse,		// 소모템 사용 하기 (완료)
	Update_Hero,			// 영웅 정보 업데이트
	Update_Play_Protect,	// 보호국 파괴 정보 업데이트
	Update_Play_Point,		// 구혼권 사용 정보 업데이트
	Open_Gift_Bag,			// 상품 받기

	/// <summary>
	/// challenge_datainfo is 221; Challenge_Reset is 224.
	/// </summary>
	challenge_datainfo,		// 도전 횟수 정보 가져오기 (미지급)
	Challenge_Start,		// 도전 시작 (지급 확인 완료)
	Challenge_Clear,		// 도전 종료 (미지급)
	Challenge_Reset,		// 도전 초기화 (미지급)


	Item_Decompose,			// 아이템 분해 하기 (완료)
	
	Item_GetGift,			// 선택 상품 받기 (완료)

	Activity_Info,			// 방학 이벤트 정보 가져오기 (지급 확인 완료)
	Activity_GetReward,		// 보상 받기  (지급 확인 완료)
	Activity_Info_Slot,
	
	getkey,				// 차원의 통로 키 획득 관련 (승급/개차반) (완료)
	
	Adv_Trial_Start,		// 중앙지대 입장 요청
	Adv_Trial_Enter,		// 중앙지대 전투 입장 요청(NPC대화 표현 없이 바로 전투 입력)
	Adv_Trial_End,			// 중앙지대 전투결과 기록성공 요청

	Hero_Rank_Fight,		// 영웅랭킹 - 전투력 영웅랭킹
	Hero_Rank_Team,			// 영웅랭킹 - 전투력 팀별 랭킹
	Hero_Rank_Defense,		// 영웅랭킹 - 보호막 영웅 랭킹

	Challenge_Rank,			// 도전 랭킹(정보리스트) - 요청 및 응답

	/// <summary>
	/// Guild_Info is 238; the block runs to Guild_Update_Buff at 264.
	/// </summary>
	Guild_Info,					// 길드 정보
	Guild_WithoutJoin,			// 탈퇴 요청
	Guild_Create,				// 길드 생성
	Guild_Rank,					// 길드 계급 변경 요청
	Guild_ApplyOrCancel,		// 가입 신청
	Guild_InviteOrCancel,		// 가입 요청
	Guild_Open_Join,			// 공개 가입 변경
	Guild_Open_Invite,			// 공개 가입 신청 변경
	Guild_Open_Accept,			// 공개 가입 수락 변경
	Guild_ApplyState,			// 가입 신청 변경 ( 길드 내 띄움 )
	Guild_InviteState,			// 가입 요청 변경 ( 초대 가입 수락 )
	Guild_ApplyRecv,			// 가입 신청 요청 ( 무언가 변경되었습니다. )
	Guild_Exit_Nick,			// 닉네임 변경으로 인한 추방
	Guild_Exit_Normal,			// 대기자 퇴출
	Guild_Notice_Info,			// 길드 알림
	Guild_Set_Position,			// 길드 직위 변경
	Guild_Set_Dissolve,			// 길드 해체
	Guild_Set_Join_Permission,	// 직위별 가입 권한 관리
	Guild_Set_Notice,			// 공지용 텍스트 변경
	Guild_Set_Push,				// 푸시 알림
	Guild_Chat_Send,			// 길드 채팅
	Guild_Chat_Recv,			// 길드 채팅(받기)
	Guild_Atlar_Info,			// 제단 정보
	Guild_Atlar_Purchase,		// 제단 기부하기
	Guild_Atlar_ShopInfo,		// 제단 상점 정보
	Guild_Update_Level,			// 길드 - 레벨업
	Guild_Update_Buff,			// 길드 - 추가버프 적용
	
	/// <summary>
	/// Guild_Quest_Info is 265 and Guild_Quest_EndOffLine 296.
	/// </summary>
	Guild_Quest_Info,			// 길드퀘스트 -- 정보 요청
	Guild_Quest_Reset,			// 길드퀘스트 -- 리셋
	Guild_Quest_Update_Boss,	// 길드퀘스트 -- 보스 업데이트
	Guild_Quest_Update_Rank,	// 길드퀘스트 -- 랭크 목록 업데이트
	Guild_Quest_Room_Info,		// 길드퀘스트 -- 방 파티 정보 / 인터벌로 1초에 한번식 길드방에 입장했을때 체크
	Guild_Quest_Room_Create,	// 길드퀘스트 -- 방 파티 만들기
	Guild_Quest_Room_Join,		// 길드퀘스트 -- 방 파티 들어가기
	Guild_Quest_Room_Update,	// 길드퀘스트 -- 방 파티 업데이트 처리
	Guild_Quest_Room_Exit,		// 방나가기
	Guild_Quest_Leave,			// 배틀 나가기
	Guild_Quest_Start,			// 배틀 시작
	Guild_Quest_Ready,			// 배틀 준비 신호
	Guild_Quest_Begin,			// 배틀 전원 다시작 해서 시작
	Guild_Quest_EndTime,		// 배틀 시간 끝남 체크
	Guild_Quest_End,			// 배틀 끝
	Guild_Quest_User_Info,		// 자신의 정보 가져옴
	Guild_Quest_UserOther,		// 상대방 정보 수신
	Guild_Quest_ChangeHero,		// 현재 사용하는 영웅 변경
	Guild_Quest_Move,			// 전투중 - 유닛 움직임
	Guild_Quest_UseSkill,		// 전투중 - 스킬 사용
	Guild_Quest_SetDamage,		// 전투중 - 대미지 입힘
	Guild_Quest_OffLine,		// 전투중 - 종료
	Guild_Quest_UserDead,		// 전투중 - 유저 죽음
	Guild_Quest_UserRebirth,	// 전투중 - 부활
	Guild_Quest_SummonHero,		// 전투중 - 영웅소환
	Guild_Quest_UseGemSummon,	// 전투중 - 영웅소환(유료)
	Guild_Quest_SummonHeroDead,	// 전투중 - 영웅소환 죽음
	Guild_Quest_LineInfo,		// 라인 정보
	Guild_Quest_Invite_Send,	// 길드 전투 초대
	Guild_Quest_Invite_Receive,	// 길드 전투 초대 받기
	Guild_Quest_Invite_Response,// 길드 전투 초대 수락/거절
	Guild_Quest_EndOffLine,		// 게임 점수판 화면
	
	/// <summary>
	/// Guild_PVP_Set_DefendHero is 297.
	/// </summary>
	Guild_PVP_Set_DefendHero,	// 길드 PVP - 방어빌딩 영웅 설정
	Guild_PVP_Rank,				// 길드 PVP - 길드 랭킹 요청
	Guild_PVP_SelectTarget,		// 길드 PVP - 클라이언트에서 공격가능한 대상 요청
	Guild_PVP_TargetInfo,		// 길드 PVP - 타겟 정보
	Guild_PVP_EnemyDefendInfo,	// 길드 PVP - 클라이언트 - 상대의 방어 빌딩 정보
	Guild_PVP_Start,			// 길드 PVP - 시작
	Guild_PVP_MonsterInfo,		// 길드 PVP - 몬스터 정보
	Guild_PVP_DefendHeroInfo,	// 길드 PVP - 영웅정보 요청
	Guild_PVP_End,				// 길드 PVP - 종료
	Guild_PVP_Reward,			// 길드 PVP - 보상

	Guild_Trial_Info,			// 길드 시련 - 정보
	Guild_Trial_Start,			// 길드 시련 - 입장
	Guild_Trial_Clear,			// 길드 시련 - 클리어
	
	Activity_Create_Code,	// 첫 결제 문화 상품권 코드 생성 (완료)
	Inventory_Extend,		// 인벤토리 확장 (완료)

	Shop_Honor,				// 명예 상점

	/// <summary>
	/// WorldBoss_Info is 313 and WorldBoss_GetReward 320.
	/// </summary>
	WorldBoss_Info,				// 월드보스 정보
	WorldBoss_Rank,				// 월드보스 랭킹 리스트
	WorldBoss_Start,			// 월드보스 시작
	WorldBoss_End,				// 월드보스 종료
	WorldBoss_Leave,			// 월드보스 도중에 나가기
	WorldBoss_Update,			// 월드보스 업데이트
	WorldBoss_CoolTime,			// 월드보스 인터벌
	WorldBoss_GetReward,		// 보상받기


	Item_Stone_Compose,
	Item_Stone_Dismantle,
	Item_Stone_Inlay,
	Item_Stone_Inven,
	Item_Stone_Sell,
	
	register_invite_info,
	register_invite_request,
	register_invite_reward,

	shop_draw_info,
	shop_draw_reward,

	/// <summary>
	/// town_capture_cancle is 331 and town_capture_savepoint 335, the last implicit value before
	/// the explicit 336.
	/// </summary>
	town_capture_cancle,
	town_capture_freedom,
	town_capture_slave,
	town_capture_info,
	town_capture_savepoint,

	/// <summary>
	/// 336 equals the value the implicit count reaches here. Adding one member anywhere above would
	/// also give town_capture_savepoint 336. C# accepts duplicate enum values silently, and a
	/// switch listing both would not compile. Keep this number in step with the block above.
	/// </summary>
	Transcript_Room_Info = 336,		// 도전퀘스트의 방 정보 요청
	/// <summary>
	/// Counting resumes from 336: this is 337, and Transcript_Battle_Rebirth is 356.
	/// </summary>
	Transcript_Room_Create,			// 도전퀘스트의 방 생성 요청
	Transcript_Room_Join,			// 방 참여(방장이 시작 요청 했을때 or 유저가 리스트 에서 선택해서 입장 요청)
	Transcript_Battle_Start,		// 방장이 시작
	Transcript_Battle_Info,			// 인터벌 정보 가져오기 요청(방장 및 몬스터 정보만 가져오기) - 결과포인트
	Transcript_Battle_Arena_Info,	// 인터벌 내 배틀 정보 가져오기 요청
	Transcript_Battle_UserOtherInfo,// 주기적으로 유저 정보 가져오기 요청 / 방장이 도전퀘스트 하는 동안에만 주기적으로 요청
	Transcript_Battle_SetDamage,	// 도전퀘스트 대미지 설정
	Transcript_Battle_UseSkill,		// 도전퀘스트 스킬 사용
	Transcript_Battle_ChangeHero,	// 영웅 변경 ( 교체 영웅 사망시, 초기 로딩시 )
	Transcript_Battle_Move,			// 유닛 움직임 상태시(애니메이션)
	Transcript_Battle_Death,		// 유닛 사망시(애니메이션)
	Transcript_Battle_Cancel,		// 둘이 파티둘어가는 중 중간에 캔슬할 경우
	Transcript_Battle_SummonHero,	// 무료 영웅출전
	Transcript_Battle_UseGemSummon,	// 유료 영웅 출전
	Transcript_Battle_Otherleave,	// 다른사람 퇴장 통보 (강퇴 안당함)
	Transcript_Battle_End,			// 도전퀘스트 끝나서 보상주는 패킷			// 도전퀘스트가 끝나면(결과 표시 화면) 각 질문(승리보상, 실패 보상, 명예 보상, 보상 2배(캐쉬), 한번더 도전?)
	Transcript_Battle_UpdateScore,	// 스코어 변경 요청(내점수, 상대방 점수 동기화 중심)
	Transcript_Battle_NextMonster,	// 몬스터 다음	// 대기구간에서 특정 시간동안 상대방이 이벤트 몬스터,우마, 광산 등 행위에 대기(텔레포트 등 이걸로 조작 가능)
	Transcript_Battle_LeaveArena,	// 던전에서 나가기
	Transcript_Battle_Rebirth,	// 부활
	
	/// <summary>
	/// Guess_Start is 357.
	/// </summary>
	Guess_Start,
	Guess_Info,
	
	/// <summary>
	/// knight_add is 359 and knight_battle_notify 368.
	/// </summary>
	knight_add,
	knight_info,
	knight_list,
	knight_reward,
	knight_battle_start,
	knight_battle_end,
	KnightDuel_Cancel,
	knight_battle_history,
	KnightDuel_RewardList,
	knight_battle_notify,
	
	/// <summary>
	/// guild_newwar_info is 369. guild_newwar_message, the last member, is 377, so a member
	/// appended after it becomes 378.
	/// </summary>
	guild_newwar_info,
	guild_newwar_desert,
	guild_newwar_reward,
	guild_newwar_rank,
	guild_newwar_battle_start,
	guild_newwar_battle_end,
	guild_newwar_list,
	guild_newwar_occupy,
	guild_newwar_message,
	ReqAttSpecial,			// 영웅 특화 정보
	Req_Hero_Upgrade,		// 영웅 특화 적용
}
