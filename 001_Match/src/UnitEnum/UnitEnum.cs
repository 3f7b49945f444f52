using UnityEngine;

namespace UnitEnum
{
    //선수카드 종류
    public enum CardKind
    {
        /// <summary>
        /// 선수카드 앞면
        /// </summary>
        FrontCard = 0,

        /// <summary>
        /// 선수카드 뒷면
        /// </summary>
        BackCard = 1,

        /// <summary>
        /// 선수카드 축소
        /// </summary>
        SmallCard = 2,
    }

	//팀 마크 (팀을 대표하는 원 속에 들어있는 그림입니다.)
	public enum TeamMark
	{
		/// <summary>
		/// 가로 세로 64x64 아이콘 사이즈입니다.
		/// </summary>
		TeamMark_64,

		/// <summary>
		/// 가로 세로 340x340 아이콘 사이즈입니다.
		/// </summary>
		TeamMark_340,

		/// <summary>
		/// 가로 세로 410x410 아이콘 사이즈입니다.
		/// </summary>
		TeamMark_410,

		/// <summary>
		/// 가로 세로 430x430 아이콘 사이즈입니다.
		/// </summary>
		TeamMark_430,

		/// <summary>
		/// 가로 세로 630x630 아이콘 사이즈입니다.
		/// </summary>
		TeamBG_UserInfo,

		/// <summary>
		/// 가로 세로 180x180 아이콘 사이즈입니다.
		/// </summary>
		TeamBG_UserInfoClub,

		/// <summary>
		/// 가로 세로 410x410 아이콘 사이즈입니다.
		/// </summary>
		TeamBG_410,
	}

	//팀엠블럼
	public enum TeamEmblem
	{
		/// <summary>
		/// 기본
		/// </summary>
		Emblem_Base = 0,

		/// <summary>
		/// 가로 세로 640x640 아이콘 사이즈입니다.
		/// </summary>
		Emblem_Primart = 1,

		/// <summary>
		/// 가로 세로 410x410 아이콘 사이즈입니다.
		/// </summary>
		Emblem_Primart_main = 2,
	}

	//팀심볼
	public enum TeamSymbol
	{
		/// <summary>
		/// 가로 세로 32x32 아이콘 사이즈입니다.
		/// </summary>
		Symbol_32 = 0,

		/// <summary>
		/// 가로 세로 64x64 아이콘 사이즈입니다.
		/// </summary>
		Symbol_64 = 1,
	}

    public enum PlayerStatType
    {
        Base,
        Training,
        Equip,
        Deck,
        Skill,
        Buff,
        Dynamic
    }

    public enum PositionType
    {
        LineupPos,  //라인업 포지션(0~8)
        MainPos     //원래 가지고 있는 포지션(0~11)
    }

    // 선수카드 크기
    public enum Size
    {
        /// <summary>
        /// 선수카드 축소
        /// </summary>
        Small,

        /// <summary>
        /// 선수카드 보통 - 선수 콤팩트
        /// </summary>
        Medium,

        /// <summary>
        /// 선수카드 기본 큰 카드.
        /// </summary>
        Large,
    }

    /// <summary>
    ///  아이콘 사이즈
    /// </summary>
    public enum IconSize
    {
        /// <summary>
        /// 없음
        /// </summary>
        None = 0,

        /// <summary>
        /// 가로 세로 64x64 아이콘 사이즈
        /// </summary>
        IconSize_64 = 1,

        /// <summary>
        /// 가로 세로 128x128 아이콘 사이즈
        /// </summary>
        IconSize_128 = 2
    }


    // 언어 정보
    public enum Language
    {
        English,
        Korean,
        Max
    }

    public enum Length
    {
        Full,
        Short

    }

    public enum PlayerRecord
    {
        None,

        #region Batting

        B_MinRange = 100,
        B_Game,
        B_Bat,
        B_SacrificeHit,
        B_Hit1,
        B_Hit2,
        B_Hit3,
        B_Homerun,
        B_RBI,
        B_Runs,
        B_StrikeOut,
        B_Balls,
        B_BallD,
        B_StealTry,
        B_StealSuccess,
        B_SB,
        B_AB,
        B_HIT,
        B_AVG,
        B_OBP,
        B_SLG,
        B_OPS,
        B_Error,
        B_MaxRange,

        #endregion

        #region Pitcher


        P_MinRange = 200,

        P_Game,
        P_Outs,
        P_Win,
        P_Lose,
        P_Save,
        P_OpponentBat,
        P_SacrificeHit,
        P_PHit,
        P_PHomerun,
        P_PRuns,
        P_PStrikeOut,
        P_Balls,
        P_BallD,
        P_QS,
        P_CG,
        P_SHO,
        P_Inning,
        P_BSD,
        P_ERA,
        P_OBA,
        P_WHIP,
        P_Hold,
        P_WinRate,
        P_Kp9,
        P_BBp9,
        P_BBpK,
        P_Error,
        P_WIN_LOSE,
        P_SAVE_HOLD,

        P_MaxRange,

        #endregion

    }

	public enum PlayerStat
    {
        /// <summary>
        /// 없음
        /// </summary>
        None = 0,
        /// <summary>
        /// 수비력
        /// </summary>
        D_Defense = 1,
        /// <summary>
        /// 안정성
        /// </summary>
        D_DF_Stability = 2,
        /// <summary>
        /// 민첩성
        /// </summary>
        D_DF_Agility = 3,
        /// <summary>
        /// 어깨
        /// </summary>
        D_Throw = 4,
        /// <summary>
        /// 송구력
        /// </summary>
        D_TH_ThrowPower = 5,
        /// <summary>
        /// 송구밸런스
        /// </summary>
        D_TH_ThrowBalance = 6,

		/// <summary>
		/// 포지션
		/// </summary>
		D_Position = 31,

        /// <summary>
        /// 구위
        /// </summary>
        P_BallPower = 7,
        /// <summary>
        /// 패스트볼
        /// </summary>
        P_BP_FastBall = 8,
        /// <summary>
        /// 변화구
        /// </summary>
        P_BP_Others = 9,
        /// <summary>
        /// 멘탈
        /// </summary>
        P_Mental = 10,
        /// <summary>
        /// 밸런스
        /// </summary>
        P_MT_Balance = 11,
        /// <summary>
        /// 구종제어
        /// </summary>
        P_MT_PitchControl = 12,
        /// <summary>
        /// 제구
        /// </summary>
        P_Control = 13,
        /// <summary>
        /// 평상시
        /// </summary>
        P_CT_Normal = 14,
        /// <summary>
        /// 위기시
        /// </summary>
        P_CT_Crisis = 15,
        /// <summary>
        /// 체력
        /// </summary>
        P_Stamina = 16,
        /// <summary>
        /// 투구 퍼포먼스
        /// </summary>
        P_ST_PitchLimit = 17,
        /// <summary>
        /// 체력 회복
        /// </summary>
        P_ST_Recovery = 18,

        /// <summary>
        /// 컨택
        /// </summary>
        B_Contact = 19,
        /// <summary>
        /// 컨택 능력
        /// </summary>
        B_CT_ContactHit = 20,
        /// <summary>
        /// 타격 조절
        /// </summary>
        B_CT_BatControl = 21,
        /// <summary>
        /// 파워
        /// </summary>
        B_Power = 22,
        /// <summary>
        /// 임팩트
        /// </summary>
        B_PW_Impact = 23,
        /// <summary>
        /// 팔로우스윙
        /// </summary>
        B_PW_FollowSwing = 24,
        /// <summary>
        /// 선구안
        /// </summary>
        B_BattingEye = 25,
        /// <summary>
        /// 추측 능력
        /// </summary>
        B_BE_GuessHit = 26,
        /// <summary>
        /// 예리함
        /// </summary>
        B_BE_Acuity = 27,
        /// <summary>
        /// 주루 속도
        /// </summary>
        B_RunningSpeed = 28,
        /// <summary>
        /// 베이스 센스
        /// </summary>
        B_RS_RunningSense = 29,
        /// <summary>
        /// 스틸 센스
        /// </summary>
        B_RS_StealSense = 30,
    }
}
