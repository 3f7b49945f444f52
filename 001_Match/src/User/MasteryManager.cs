namespace User
{
	//-- Desc : the user's mastery (UserInfo.masteryMgr): the points per mastery level and the custom skill keys the server
	//          sent last, kept as the cache the mastery screens read
	public class MasteryManager
	{
		//-- filled by the load packet, then handed to CacheMasteryInfo
		public Mastery.InfoCacheData infoCacheData { get; set; }

		//-- keeps a complete mastery state as the one the screens read
		public void CacheMasteryInfo(Mastery.InfoCacheData data)
		{
			if (null == data)
				return;

			if (null == data.arr_masteryPoint)
				data.arr_masteryPoint = new int[0];
			if (null == data.lstSkillCustomKey)
				data.lstSkillCustomKey = new System.Collections.Generic.List<UserMasterySkillCustomKey>();

			infoCacheData = data;
		}
	}
}
