// 세부 능력치 (StatUnit.detailStats 의 인덱스, 21개). The order is that of PlayerStat.txt and of the
// server's training / SWOT bytes: two detail stats per PlayerStat, then R_Speed.
public enum PlayerDetailStat
{
	None = -1,				//!< 없음
	D_STABILITY = 0,		//!< 수비 안정성
	D_AGILITY,				//!< 수비 민첩성
	D_THROW_POWER,			//!< 송구 파워
	D_THROW_BALANCE,		//!< 송구 정확도
	P_BallPower_FastBall,	//!< 구위 (직구)
	P_BallPower_Others,		//!< 구위 (변화구)
	P_Balance,				//!< 밸런스
	P_PitchControl,			//!< 투구 조절
	P_Command_Normal,		//!< 제구 (일반)
	P_Command_Crisis,		//!< 제구 (위기)
	P_PitchLimit,			//!< 투구 한계
	P_Recovery,				//!< 회복력
	B_ContactHit,			//!< 컨택
	B_BatControl,			//!< 배트 컨트롤
	B_Impact,				//!< 임팩트
	B_FollowSwing,			//!< 팔로우 스윙
	B_GuessHit,				//!< 노림수
	B_Acuity,				//!< 선구안
	R_RunningSense,			//!< 주루 센스
	R_StealSense,			//!< 도루 센스
	R_Speed,				//!< 주력
	Max
}
