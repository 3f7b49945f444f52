using UnityEngine;

namespace Replay
{
	//타입
	public enum ClipType
	{
		/// <summary>
		/// 없음
		/// </summary>
		None,

		/// <summary>
		/// 1루타
		/// </summary>
		hit1,

		/// <summary>
		/// 2루타
		/// </summary>
		hit2,

		/// <summary>
		/// 3루타
		/// </summary>
		hit3,

		/// <summary>
		/// 홈런
		/// </summary>
		hr,

		/// <summary>
		/// 2타 홈런
		/// </summary>
		hr2,

		/// <summary>
		/// 3타 홈런
		/// </summary>
		hr3,

		/// <summary>
		/// 4타 홈런
		/// </summary>
		hr4,

		/// <summary>
		/// 번트안타 1루
		/// </summary>
		bunt_hit1,

		/// <summary>
		/// 번트안타 2
		/// </summary>
		bunt_hit2,

		/// <summary>
		/// 번트안타 3
		/// </summary>
		bunt_hit3,

		/// <summary>
		/// 번트아웃
		/// </summary>
		bunt_hr,

		/// <summary>
		/// 내야 땅볼 아웃
		/// </summary>
		infield_ground_out,

		/// <summary>
		/// 내야 뜬공 아웃
		/// </summary>
		inField_fly_out,

		/// <summary>
		/// 내야 뜬공 에러
		/// </summary>
		inField_fly_error,

		/// <summary>
		/// 외야 땅볼 아웃
		/// </summary>
		outField_ground_out,

		/// <summary>
		/// 외야 뜬공 아웃
		/// </summary>
		outField_fly_out,

		/// <summary>
		/// 외야 뜬공 에러
		/// </summary>
		outField_fly_error,

		/// <summary>
		/// 홀드아웃
		/// </summary>
		hold_out,

		/// <summary>
		/// 희생번트
		/// </summary>
		sac_hit,

		/// <summary>
		/// 희생플라이
		/// </summary>
		sac_fly,

		/// <summary>
		/// 더블 플레이
		/// </summary>
		double_play,

		/// <summary>
		/// 트리플 플레이
		/// </summary>
		triple_play,

		/// <summary>
		/// 태그업 1to2
		/// </summary>
		tagup_1to2,

		/// <summary>
		/// 태그업 2to3
		/// </summary>
		tagup_2to3,

		/// <summary>
		/// 태그업 3toH
		/// </summary>
		tagup_3toH,

		/// <summary>
		/// 1루홀드
		/// </summary>
		hold_1b,

		/// <summary>
		/// 2루홀드
		/// </summary>
		hold_2b,

		/// <summary>
		/// 3루홀드
		/// </summary>
		hold_3b,

		/// <summary>
		/// 파울
		/// </summary>
		foul,

		/// <summary>
		/// 미스스윙
		/// </summary>
		miss_swing,

		/// <summary>
		/// 스트라이크
		/// </summary>
		strike,

		/// <summary>
		/// 볼
		/// </summary>
		ball,

		/// <summary>
		/// 폭투
		/// </summary>
		wildpitch,

		/// <summary>
		/// 삼진아웃
		/// </summary>
		so,

		/// <summary>
		/// 볼넷
		/// </summary>
		bb,

		/// <summary>
		/// 몸에 맞는 볼
		/// </summary>
		hbp,

		/// <summary>
		/// 고의4구(기본없음)
		/// </summary>
		ibb,

		/// <summary>
		/// 도루 1to2
		/// </summary>
		steal_1to2,

		/// <summary>
		/// 도루 2to3
		/// </summary>
		steal_2to3,

		/// <summary>
		/// 도루 3toH
		/// </summary>
		steal_3toH,

		/// <summary>
		/// 도루실패
		/// </summary>
		steal_out,

		/// <summary>
		/// 베이스 리치 전 아웃(아웃처리)
		/// </summary>
		out_on_base,

		/// <summary>
		/// 투수 교체
		/// </summary>
		change_pitch,

		/// <summary>
		/// 타자 교체
		/// </summary>
		change_batter,

		/// <summary>
		/// 수비수 교체 (기본없음)
		/// </summary>
		change_defender,

		/// <summary>
		/// 주자 교체
		/// </summary>
		change_runner,

		/// <summary>
		/// 기본없음
		/// </summary>
		celebrate_pitch,

		/// <summary>
		/// 기본없음
		/// </summary>
		celebrate_batter,

		/// <summary>
		/// 기본없음
		/// </summary>
		celebrate_defender,

		/// <summary>
		/// 기본없음
		/// </summary>
		celebrate_runner,

		/// <summary>
		/// 기본없음
		/// </summary>
		match_end,
	}
}
