using System.Collections.Generic;

namespace User
{
	//-- Desc : the emblems the user holds (UserInfo.emblemMgr), filled from the server's lists; one whose time ran out is dropped
	public class EmblemManager
	{
		private List<EmblemBase> lstEmblem = new List<EmblemBase>();
		private int currentTID;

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

		//-- the held ones, in the order the server listed them
		public int count						{ get { return lstEmblem.Count; } }
		public EmblemBase Get(int index)			{ return lstEmblem[index]; }

		public bool isContain(int tid)
		{
			return lstEmblem.Exists(e => e.TID == tid);
		}

		//-- the emblem in use (the load's emblem TID)
		public void SetCurrent(int tid)
		{
			currentTID = tid;
		}

		public int GetCurrentTID()
		{
			return currentTID;
		}

		//-- the reply to an equip request: the emblem's new state and time; an equipped emblem becomes the one in use
		public void Equip(int tid, bool equip, short remainTime, int updateTime)
		{
			EmblemBase old = lstEmblem.Find(e => e.TID == tid);
			Add(new EmblemBase(tid, equip, (null != old) && old.isGrade, remainTime, updateTime));

			if (!equip)
				return;

			for (int i = 0; i < lstEmblem.Count; ++i)
			{
				EmblemBase other = lstEmblem[i];
				if (other.TID != tid && other.isEquip)
					lstEmblem[i] = new EmblemBase(other.TID, false, other.isGrade, other.remainTime, other.updateTime);
			}
			SetCurrent(tid);
		}

		//-- drops the emblems whose time has run out (called on every scene change); returns how many went
		public int DistroyExpireEquips()
		{
			return lstEmblem.RemoveAll(e => e.isExpire);
		}
	}
}
