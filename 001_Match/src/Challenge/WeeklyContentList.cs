/*
 * Holds every weekly challenge content and keeps one of them as the active content, which receives
 * the server's states. Initialize builds the list from the weekly content rows and clears the
 * active content. A schedule state then selects the active content by its scheduleID if none is
 * set yet. Achievement and play count states are kept only once an active content exists, so the
 * schedule state (or SetWeeklyContent) has to come first.
 */
using System.Collections.Generic;

namespace Challenge
{
	//-- Desc : the weekly contents; one of them is active, and the server's states go to it
	public class WeeklyContentList : ContentList<WeeklyBase>
	{
		public WeeklyContentList()
		{

		}

		public WeeklyBase activeContent
		{
			get;
			private set;
		}

		public int activeContentTID
		{
			// Like scheduleID and achievementKind, this falls back to 0 when no content is active.
			get { return isVaild ? activeContent.attribute.tID : 0; }
		}

		public bool isVaild
		{
			get { return (null != activeContent); }
		}

		public int scheduleID
		{
			get { return isVaild ? activeContent.schedule.scheduleID : 0; }
		}

		public int achievementKind
		{
			get { return isVaild ? activeContent.schedule.achievementKind : 0; }
		}

		public override void Initialize()
		{
			List<ChallengeContentData> contentsData = Utility.GetContentList(Mode.Weekly);
			if (null == contentsData)
			{
				return;
			}

			foreach (ChallengeContentData data in contentsData)
			{
				this.Add(new WeeklyBase(data));
			}

			this.activeContent = null;
		}

		public bool SetWeeklyContent(int tID)
		{
			WeeklyBase data = null;
			GetData(tID, out data);

			this.activeContent = data;
			return (null != activeContent);
		}

		//-- the schedule names the weekly content when none is active yet
		public bool Set(WeeklyScheduleState state)
		{
			if (!isVaild)
			{
				SetWeeklyContent(state.scheduleID);
			}
			if (!isVaild)
			{
				return false;
			}

			activeContent.Set(state);
			return true;
		}

		public bool Set(AchievementState state)
		{
			if (!isVaild)
			{
				return false;
			}

			activeContent.Set(state);
			return true;
		}

		public bool Set(PlayCountState state)
		{
			if (!isVaild)
			{
				return false;
			}

			activeContent.Set(state);
			return true;
		}
	}
}
