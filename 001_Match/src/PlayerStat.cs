// 주요 능력치 (StatUnit.stats 의 인덱스, PlayerStat.txt 의 열 순서). Each is the mean of two
// PlayerDetailStat values: stat n pairs detail stats 2n and 2n + 1.
public enum PlayerStat
{
	D_Defense = 0,		//!< 수비
	D_Throw,			//!< 송구
	P_BallPower,		//!< 구위
	P_Mental,			//!< 멘탈
	P_Control,			//!< 제구
	P_Stamina,			//!< 체력
	B_Contact,			//!< 컨택
	B_Power,			//!< 파워
	B_BattingEye,		//!< 선구안
	R_Sense,			//!< 주루
	Max
}
