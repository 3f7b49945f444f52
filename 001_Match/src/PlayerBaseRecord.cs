/// <summary>
/// 선수 실제(리얼) 기록 항목. (RealRecord 인덱스)
/// </summary>
public enum PlayerBaseRecord
{
	//----< 타자 >----//
	GAME,			//!< 경기
	AB,				//!< 타수
	HIT,			//!< 안타
	HOMERUN,		//!< 홈런
	RBI,			//!< 타점
	Runs,			//!< 득점
	SB,				//!< 도루
	Balls,			//!< 볼넷
	AVG,			//!< 타율
	OBP,			//!< 출루율
	SLG,			//!< 장타율

	//----< 투수 >----//
	WIN,			//!< 승
	LOSE,			//!< 패
	SAVE,			//!< 세이브
	HOLD,			//!< 홀드
	OUT,			//!< 이닝
	SO,				//!< 탈삼진
	P_Balls,		//!< 볼넷
	BSD,			//!< 사사구
	ERA,			//!< 평균자책
	OBA,			//!< 피안타율
	WHIP,			//!< 이닝당 출루허용

	BaseRecordMax
}
