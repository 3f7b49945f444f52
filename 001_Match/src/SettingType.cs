public enum SettingType
{
	SkinID,

	SkinTime,

    PlayOptionAutoTracking,
    PlayOptionCatcherLead,
    PlayOptionAutoDefense, 
    PlayOptionAutoRunning,  
    PlayOptionAutoDefShift,

	RealTimeShadowDrawing,
	PlaneShadowDrawing,

	NameCard,
	Vibrate,

	Volume_BGM,
	Volume_EFFECT,
	Volume_COMMENTARY,
	Volume_CHEERSONG,

	Play_BGM,
	Play_EFFECT,
	Play_COMMENTARY,
	Play_CHEERSONG,

	GraphicQuality, // 화질
	TouchSens,		// 터치감도

	FirstStart,		// FirstStart

	EmoticonOnOff,	// 상대방 이모티콘 사용 On/Off

	Language,		// 언어세팅용

	PushAll,

	PushGame,

	PushNotify,

	PushNight,

	FrameRate,	// 프레임 세팅

	NameLanguage,	// 이름 언어 세팅

	StadiumQuality,	// 경기장 퀄리티 조절

	PartsQuality,	// 선수 파츠 개체 수 조절

	StadiumDisplay,	// 경기장 세부 요소 표시 조절

	StadiumDayNight,	// 경기장 시간대 조정

	StadiumClock,	// 경기장 시간대 조정 게이지 사이즈 조절

	SkyBox,		// 일몰씬 스카이 박스 조절

	Lensflare,	// 렌즈 플레어 사용 여부 표시

    RunnerEffect,   //주루시 이펙트 온오프

    HitEffect,  //타격시 이펙트 온오프

    HomerunEffect,  //홈런시 이펙트 온오프

	OriginalWidth,	// 원본 width

	OriginalHeight,	// 원본 height

	LeagueStart,	// 리그 start 스킵

	ShadowType,		// 그림자 타입

	MipMap,			// MipMap 설정

	Camera_Bloom,	// Bloom 표시 여부

	Camera_ColorGrading,	// ColorGrading 표시 여부

	Camera_DOF,		// DOF 표시 여부

	QualitySetting,	// 한 번에 품질 설정 조절을 위함 Temp

	GraphicSetting,	// 한 번에 그래픽 설정 조절을 위함 Temp

	GameResolution, //메인 게임 해상도

	MyClub_ConditionBox,	//마이클럽 경기하려는데 2선발 체력이 없으면 급하게 팝업띄우는거에 대한 출력여부

	UserInfoBoxNoti,		//유저정보 창 노티 표시하는 부분

	ChampUnearnedWin,	//참피언쉽 부전승 출력

	ChampRoundUpdate,	//챔피언쉽 라운드 별 대진표 강제 출력

	FPS_DISPLAY,	// FPS 표시

	PB_ControlType,	// 패배연출 조작설정

	MissionGuideOpen,

	Ingame_Speed_3X,

	SettingType_Max,
}
