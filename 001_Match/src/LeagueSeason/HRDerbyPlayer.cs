namespace LeagueSeason
{
	/// <summary>
	/// 홈런더비 참가 선수.
	/// </summary>
	public class HRDerbyPlayer
	{
		public HRDerbyPlayer(PlayerBase player, int idx, int tID, bool userCtrl)
		{
			playerBase = player;
			index = idx;
			teamTID = tID;
			isUserCtrl = userCtrl;
		}

		public PlayerBase playerBase { get; private set; }
		public int index { get; private set; }			//!< 참가 번호(1부터).
		public int teamTID { get; private set; }
		public bool isUserCtrl { get; private set; }	//!< 유저가 직접 치는 선수.
	}
}
