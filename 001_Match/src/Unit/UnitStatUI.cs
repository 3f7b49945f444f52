namespace Unit
{
	using System;
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// 유니트 능력치 : 정해진 능력치 항목들의 값 (게이지) 표시.
	/// </summary>
	public class UnitStatUI : UIBase
	{
		[Serializable]
		public class StatUnit
		{
			public PlayerDetailStat		stat;			//!< 표시할 능력치.
			public int					nameTID;		//!< 능력치 이름 스트링 TID.
			public Text					txtName;		//!< 능력치 이름 (Full 에서만 표시).
			public Text					txtValue;		//!< 능력치 값.
			public Slider				sliderValue;	//!< 능력치 게이지.
		}

		[SerializeField]
		private StatUnit[]		stats;

		/// <summary>
		/// 선수 능력치 적용.
		/// </summary>
		public void Apply(PlayerBase playerBase, UnitEnum.Length length)
		{
			if (null == stats)
			{
				return;
			}

			bool isFull = (length == UnitEnum.Length.Full);
			float maxStat = Singleton<GameGlobal>.Inst.maxStatusLimit;

			for (int i = 0; i < stats.Length; ++i)
			{
				StatUnit unit = stats[i];
				if (null == unit)
				{
					continue;
				}

				int value = (null == playerBase) ? 0 : Convert.ToInt32(playerBase.GetStat(unit.stat));

				UIUtil.SetActive(unit.txtName, isFull);
				if (isFull && 0 < unit.nameTID)
				{
					UIUtil.SetText(unit.txtName, unit.nameTID);
				}

				UIUtil.SetText(unit.txtValue, value.ToString());
				UIUtil.SetSlider(unit.sliderValue, (0 < maxStat) ? value / maxStat : 0f);
			}
		}
	}
}
