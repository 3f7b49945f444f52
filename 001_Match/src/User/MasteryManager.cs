namespace User
{
	//-- Desc : the user's mastery (UserInfo.masteryMgr): the points per mastery level and the custom skill keys the server
	//          sent last, kept as the cache the mastery screens read; a level-up and a page reset change it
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

		//-- a level-up's reply: the skill at its new level (set on a key when it was not), the points left
		public void ApplyLevelup(Mastery.LevelupCacheData data)
		{
			if (null == data || null == infoCacheData)
				return;

			UserMasterySkillCustomKey key = infoCacheData.lstSkillCustomKey.Find(k => k.listTID == data.masteryTID);
			if (null == key)
			{
				key = new UserMasterySkillCustomKey();
				key.listTID = data.masteryTID;
				infoCacheData.lstSkillCustomKey.Add(key);
			}
			key.level = data.nextMasteryLevel;
			infoCacheData.arr_masteryPoint = data.arr_masteryPoint;
		}

		//-- a page reset's reply: the page's points given back
		public void ApplyReset(Mastery.ResetCacheData data)
		{
			if (null != data && null != infoCacheData && 0 <= data.page && data.page < infoCacheData.arr_masteryPoint.Length)
				infoCacheData.arr_masteryPoint[data.page] += data.point;
		}
	}
}
