using Cs;
using Manage.Local;
using UnityEngine;

namespace League.Auto
{
	[System.Serializable]
	public class Config
	{
		// 경기 결과 보기
		public bool matchResult = false;

		// 시즌 타입
		public LeagueSeason.SeriesType seriesType = LeagueSeason.SeriesType.PennantRace;

		// 최대 진행 횟수
		public int maxPlayCount = 2;

		// 진행 틱
		// 	 너무 짧으면 꼬일 가능성이 높다.
		public long delayTicks = 500L;

		// 배속
		// ex)4배->4.0f
		public float timeScale	= 3.0f;

		// 경기 결과 보기 타임
		public float resultViewTime = 2.0F;

		// 라운드 진행하기
		public bool isNextRound = true;

		// HR더비 진행
		public bool isPlayHRDerby = true;

		// 올스타전 진행
		public bool isPlayAllStar = true;
	}
}
