namespace Challenge
{
	//-- Desc : the weekly content: its schedule, the achievements (mine and all users') and the play count
	public class WeeklyBase : ContentBase
	{
		public WeeklyBase(ChallengeContentData contentData)
			: base(Utility.GetContentData(contentData))
		{

		}

		public WeeklyScheduleState	schedule	{ get; private set; }	//!< 주간 스케줄 (만료 시간)
		public AchievementState		my			{ get; private set; }	//!< 내 업적
		public AchievementState		allUser		{ get; private set; }	//!< 전체 유저 누적 업적
		public PlayCountState		playCount	{ get; private set; }	//!< 플레이 횟수

		public void Set(WeeklyScheduleState schedule)
		{
			this.schedule = schedule;
		}

		public void Set(AchievementState state)
		{
			switch (state.type)
			{
				case Achievement.My:		my = state;			break;
				case Achievement.AllUser:	allUser = state;	break;
			}
		}

		public void Set(PlayCountState playCount)
		{
			this.playCount = playCount;
		}
	}
}
