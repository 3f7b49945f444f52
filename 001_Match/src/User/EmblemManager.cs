using System.Collections.Generic;

namespace User
{
	//-- Desc : the emblems the user holds (UserInfo.emblemMgr), filled from the server's lists; one whose time ran out is dropped
	public class EmblemManager
	{
		private List<EmblemBase> lstEmblem = new List<EmblemBase>();

		//-- an emblem the server lists; a second entry of the same TID replaces the first
		public void Add(EmblemBase emblem)
		{
			if (null == emblem)
				return;

			int index = lstEmblem.FindIndex(e => e.TID == emblem.TID);
			if (0 <= index)
				lstEmblem[index] = emblem;
			else
				lstEmblem.Add(emblem);
		}

		//-- drops the emblems whose time has run out (called on every scene change); returns how many went
		public int DistroyExpireEquips()
		{
			return lstEmblem.RemoveAll(e => e.isExpire);
		}
	}
}
