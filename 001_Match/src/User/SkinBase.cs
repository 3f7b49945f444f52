using System;

namespace User
{
	//-- Desc : one UI skin the user holds, as the server lists it (the same record as an emblem): its table id, the equip and
	//          grade flags, and the time it may still be used
	public class SkinBase
	{
		public int TID					{ get; private set; }	// UserSkinListTBL TID
		public bool isEquip				{ get; private set; }
		public bool isGrade				{ get; private set; }
		public short remainTime			{ get; private set; }	// hours left at updateTime; 0 : no limit (the default skin)
		public int updateTime			{ get; private set; }	// when remainTime was counted (UTC seconds since 1970; 0 : when the client was told)

		//-- the moment the skin runs out (DateTime.MaxValue for one without a limit)
		public DateTime expireDate		{ get; private set; }

		public bool isLimited			{ get { return 0 < remainTime; } }
		public bool isExpire			{ get { return isLimited && expireDate <= DateTime.UtcNow; } }

		//-- the flags arrive as bytes and are true only for 1; the equip flag comes before the grade flag
		public SkinBase(int tid, bool equip, bool grade, short remain, int update)
		{
			TID			= tid;
			isEquip		= equip;
			isGrade		= grade;
			remainTime	= remain;
			updateTime	= update;

			if (!isLimited)
				expireDate = DateTime.MaxValue;
			else
			{
				DateTime from = (0 < updateTime) ? DateTimeOffset.FromUnixTimeSeconds(updateTime).UtcDateTime : DateTime.UtcNow;
				expireDate = from.AddHours(remainTime);
			}
		}
	}
}
