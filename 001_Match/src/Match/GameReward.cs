using System.Collections.Generic;

namespace Match
{
	/// <summary>
	/// 경기 보상 : 선수별 획득 경험치.
	/// </summary>
	public class GameReward
	{
		/// <summary>
		/// 선수 한 명의 경험치 보상.
		/// </summary>
		public class EXP
		{
			public EXP(PlayerBase player, int addExp, int totalExp, int bonusExp)
			{
				this.player = player;
				uID = (null != player) ? player.cardUID : 0;
				this.addExp = addExp;
				this.totalExp = totalExp;
				this.bonusExp = bonusExp;
			}

			public PlayerBase player;
			public int uID;				//!< 카드 UID.
			public int addExp;			//!< 이번 경기 획득 경험치.
			public int totalExp;		//!< 획득 후 경험치.
			public int bonusExp;		//!< 추가 경험치.
		}

		public GameReward()
		{
			addExpList = new List<EXP>();
		}

		public List<EXP> addExpList { get; private set; }

		public void Clear()
		{
			addExpList.Clear();
		}

		//!< 새 경기 보상 목록 시작.
		public void NewPlayerExp(int count)
		{
			addExpList = new List<EXP>(0 < count ? count : 0);
		}

		public void AddPlayerExp(PlayerBase player, int addExp, int totalExp, int bonusExp = 0)
		{
			addExpList.Add(new EXP(player, addExp, totalExp, bonusExp));
		}
	}
}
