namespace Unit
{
	using System;
	using UnityEngine.UI;

	/// <summary>
	/// 유니트 UI 에서 인스펙터로 묶어 쓰는 설정들.
	/// </summary>
	public static class UnitS
	{
		/// <summary>
		/// 선수 이름 표시.
		/// </summary>
		[Serializable]
		public class Name
		{
			public Text		txtName;		//!< 이름.
			public Text		txtYear;		//!< 연도.
			public Text		txtDesc;		//!< 설명.
			public bool		isYear;			//!< 이름 앞에 연도 표시.
			public bool		isFull;			//!< 연도 전체 표시 (2018 / 18').
		}

		/// <summary>
		/// 선수 정보 표시.
		/// </summary>
		[Serializable]
		public class Player
		{
			public RawImage	rawPhoto;		//!< 사진.
			public Text		txtPosition;	//!< 주 포지션.
			public Text		txtOverall;		//!< 종합 능력치.
			public bool		isSmall;		//!< 작은 사진 사용.
			public bool		isEnglish;		//!< 포지션 영문 표시.
		}

		/// <summary>
		/// 라인업 정보 표시.
		/// </summary>
		[Serializable]
		public class Lineup
		{
			public Text		txtRosterNo;		//!< 로스터 (1군/2군).
			public Text		txtPosition;		//!< 라인업 포지션.
			public Text		txtBattingNo;		//!< 타순.
			public bool		isEnglish;			//!< 포지션 영문 표시.
			public bool		isPitcherPosName;	//!< 투수 보직 이름 표시.
			public bool		isP;				//!< 투수는 P 로 표시.
		}
	}
}
