public enum UI
{
    CardPackOpenUI = 0,
    LongTouch,
    AlarmBoxUI,
    ConsoleUI,
    MissionGuideUI,

    #region 다이얼로그박스
    Waiting,                                // 대기/로딩중
    Message,                                // 텍스트 출력형 다이얼로그 박스
    MessageBox,                             // 버튼 2개 질문형 다이얼로그 박스
    TimerBox,                               // 제한시간 표시 다이얼로그 박스
    #endregion

    UserNameChangeBoxUI,                    // 닉네임 변경
    UserInfoBoxUI,                          // 유저 정보
    ShopDetailBoxUI,                        // 상점 상세 창
    MailInvenBoxUI,                         // 우편함
    LineupChangeUI,                         // 라인업 교체
    PlayerDetailTrainingBoxUI,              // 선수 강화
    PlayerDetailUpgradeBoxUI,               // 선수 개체업
    OptionUI,                               // 설정
    MissionBoxUI,                           // 미션
    QuickMatchRequestUI,                    // 상대 팀 기권
    MyClubSeasonAutoPlayUI,                 // 경기 일괄 보고
    QuickMatchStatisticsBoxUI,              // 승패 정보
    MainMenuGuideUI,                        // 메인 메뉴 가이드
    RewardEffectBoxUI,                      // 보상 획득 연출 박스
    MasteryEffectBoxUI,                     // 기량 상승 연출 박스 

    MasteryEffectBoxUI_Large,               // 기량 상승 연출 박스 (일괄 리그)

    FriendBoxUI,                            // 친구
    QuickMatchFriendInviteBoxUI,            // 친구 초대 - 퀵매치
    ChampionshipFriendInviteBoxUI,          // 친구 초대 - 챔피언쉽

    PlayerDetailBoxUI,                      // 선수 상세 조회 박스

    TeamInfoUI,                             // 팀 정보 보기(스카우트).

    MyClubLineupViewBoxUI,                  // 마이클럽 라인업 보기
    SeasonLineupViewBoxUI,                  // 시즌 라인업 보기

    LineupBoxUI,                            // 라인업 편성 및 포메이션 편성
    FormationBoxUI,                         // 신규 포메이션 편성 화면

    SecondLineupRegistUI,                   // 두번째 투수 조건 수정

    AuctionRegistBoxUI,                     // 옥션 등록
    AuctionSearchBoxUI,                     // 옥션 검색
    AuctionBidBoxUI,                        // 옥션 입찰

    MyClubRecruitAuctionBuyBoxUI,           // 기한만료 영입 임시 인벤 창

    TeamManageOptionSkillLevelUpBoxUI,      // 옵션, 스킬 레벨업

    SmallCardListBoxUI,                     // 작은 카드 리스트

    TradeResultBoxUI,                       // 트레이드 결과

    MyClubVersusGradeBoxUI,                 // 대전 등급 박스
    MyClubVersusUserRankBoxUI,              // 대전 상대 보기 박스
    MyClubVersusRecordBoxUI,                // 대전 전적 보기 박스
    MyClubVersusSeasonRewardBoxUI,          // 대전 시즌 보상 박스
    MyClubVersusSeasonStartBoxUI,           // 대전 신청 박스
    MyClubVersusPlacementMatchBoxUI,        // 대전 배치 고사 박스
    MyClubVersusPlacementMatchResultUI,     // 대전 배치 고사 결과창
    MyClubTeamManageEquipListBoxUI,         // 출력중엔 출전 할 수 없습니다 박스
    MyClubVersusMatchWaitingUI,             // 대전 대기창
    MyClubVersusMatchMakingUI,              // 대전 매칭시작창

    MatchExpBoxUI,                          // 방출 선수 경험치 박스

    MatchResultChampUI,                     // 챔피언쉽 결과

    MatchMissonGamePlayBoxUI,               // 미션 도전하기

    LeagueAutoPlayUI,                       // 일괄 보고

    LeagueOtherLineupBoxUI,                 // 라인업 조회 박스

    SingleMatchSelectBoxUI,                 // 주사위 던지기 전에 하는 단판별 결과

    LeagueResultBoxUI,                      // 리그 결과 보기 박스

    LoadingPage,                            // 로딩페이지 (통합을 하지않는 것들의 로딩을 처리함 아주가끔 쓰임)

	GameLoadingPage,						// 인게임 로딩 도중 Emoji
	GameNotiMessageUI,						// 인게임중 상대방이 이모티콘 이모트를 입력할경우 이를 오버레이 처리함

	RewardBoxUI,							// 보상받기 박스

	MyClubSeasonStartOkBoxUI,				// 마이클럽 시즌 시작 박스
	MyClubSeasonEndResultBoxUI,				// 마이클럽 시즌 종료 결과 박스
	MyClubSeasonMatchSelectBoxUI,			// 마이클럽 시즌 경기 시 선택박스

	MyClubAuctionInterestBoxUI,				// 마이클럽 옥션 관심선수 등록 박스
	MyClubAuctionHistoryBoxUI,				// 마이클럽 옥션 관심선수 히스토리 보기 박스

	MyClubSeasonCheatBoxUI,					// 마이클럽 시즌 운영 도구 박스

	MyClubConditionUpBoxUI,				// 마이클럽 컨디션 높이기 박스

	ChampionshipCustomRoomCreationBoxUI,	// 챔피언쉽 커스텀 대회 생성 박스
	ChampionshipCustomDirectEntranceBoxUI,	// 챔피언쉽 커스텀 바로 입장 박스
	ChampionshipCustomRoomPasswordInputBoxUI,	// 챔피언쉽 커스텀 방 비밀번호 입력 박스
	ChampionshipCustomRewardDetailBoxUI,	// 챔피언쉽 커스텀 보상 상세 박스
	ChampionshipCustomLineupBoxUI,			// 참피언쉽 커스텀 라인업 편성 박스
	ChampionshipCustomEndResultBoxUI,		// 참피언쉽 커스텀 경기 결과 박스
	ChampionshipCustomCheatBoxUI,			// 참피언쉽 커스텀 치트 박스
	ChampionshipCustomHelpBoxUI,			// 참피언쉽 커스텀 도움말 박스
	ChampionshipCustomScheduleBoxUI,		// 참피언쉽 커스텀 대진표 보기 박스
	ChampionshipCustomRoomSearchBoxUI,		// 참피언쉽 커스텀 방 검색 박스

	ChampionshipOfficialHelpBoxUI,			// 참피언쉽 도움말
	ChampionshipOfficialRewardInfoBoxUI,	// 참피언쉽 보상정보
	ChampionshipOfficialLineupSetupBoxUI,	// 참피언쉽 공식전 라인업 교체
	ChampionshipOfficialFinalScheduleBoxUI,	// 참피언쉽 토너먼트 대진표
	ChampionshipOfficialGameListBoxUI,		// 공식전 일정

	ChallengeTieBreakTeamRecommandBoxUI,	// 첼린지 패자부활전 - 팀추천

	ChallengeAccAchieveBoxUI,				// 누적 업적 박스
	ChallengeUserRankingBoxUI,				// 랭킹 박스

	MainTopUI,								// 메인 최상단 버튼" UI

	BroadcastUI,							// 전광판 + 팝업 공지

	SeasonSeriesResultBoxUI,				// 시즌 및 시리즈 결과 UI

	ShopBoxUI,

	#region 씬
	BreakScene = 92,
	LogoScene,                              // 로고 씬
	LoginScene,                             // 로그인
	AccountCreateScene,
	MainMenuScene,                          // 메인 메뉴
	MyClubScene,                            // 마이클럽
	QuickMatchScene,                        // 퀵매치
	LeagueScene,                            // 극장 생성
	LeagueStartScene,						// 리그 Start회면
	ChampionshipScene,                      // 챔피언쉽
	ChallengeScene,							// 챌린지
	GamePlayScene,							// 게임 플레이
    InGame_ActionPlay,                      // 인게임 컷신 처리
    InGame_BatterUI,                        // 인게임 타자 액션 처리
    InGame_RunnerUI,                        // 인게임 주자 액션 처리
    InGame_PitcherUI,                       // 인게임 투수 액션 처리
    InGame_DefenderUI,                      // 인게임 수비 액션 처리
	TempScene,								// 임시 씬
	
	#endregion


	Max

}
