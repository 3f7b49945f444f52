// One enum serves both spellings: `Match.PlayerPosition` (DCoreManager) and the bare `PlayerPosition`
// of the global-namespace files, which reach it through the global alias below. The values are the
// scoring numbers (P = 1 … RF = 9, DH = 0) that the tables and the network use: PlayerPosition.txt
// fills position[2..12] (C … RF, SP, RP, CP), lineup tables write 13 (Max) for the bench.
global using PlayerPosition = Match.PlayerPosition;

namespace Match
{
	public enum PlayerPosition
	{
		DH = 0,						//!< 지명타자
		P = 1,						//!< 투수
		C = 2,						//!< 포수
		FB = 3,						//!< 1루수
		FIRST_BASE = FB,			//!< 1루수 (FB)
		SB = 4,						//!< 2루수
		TB = 5,						//!< 3루수
		SS = 6,						//!< 유격수
		LF = 7,						//!< 좌익수
		CF = 8,						//!< 중견수
		RF = 9,						//!< 우익수
		SP = 10,					//!< 선발투수
		RP = 11,					//!< 중계투수
		CP = 12,					//!< 마무리투수
		Max = 13,					//!< 포지션 없음 (벤치)
		PH = 14,					//!< 대타
		PR = 15,					//!< 대주자
		None = 16,					//!< 없음
	}
}
