using System.Collections.Generic;

namespace User
{
	//-- Desc : the UI skins the user holds (UserInfo.skinMgr), filled from the server's lists, and the one in use
	public class SkinManager
	{
		private List<SkinBase> lstSkin = new List<SkinBase>();
		private int currentTID;

		//-- a skin the server lists; a second entry of the same TID replaces the first
		public void Add(SkinBase skin)
		{
			if (null == skin)
				return;

			int index = lstSkin.FindIndex(e => e.TID == skin.TID);
			if (0 <= index)
				lstSkin[index] = skin;
			else
				lstSkin.Add(skin);
		}

		//-- the held ones, in the order the server listed them
		public int count						{ get { return lstSkin.Count; } }
		public SkinBase Get(int index)			{ return lstSkin[index]; }

		public bool isContain(int tid)
		{
			return lstSkin.Exists(e => e.TID == tid);
		}

		//-- the skin in use (the load's skin TID)
		public void SetCurrent(int tid)
		{
			currentTID = tid;
		}

		public int GetCurrentTID()
		{
			return currentTID;
		}

		//-- the reply to an equip request: the skin's new state and time; an equipped skin becomes the one in use
		public void Equip(int tid, bool equip, short remainTime, int updateTime)
		{
			SkinBase old = lstSkin.Find(e => e.TID == tid);
			Add(new SkinBase(tid, equip, (null != old) && old.isGrade, remainTime, updateTime));

			if (!equip)
				return;

			for (int i = 0; i < lstSkin.Count; ++i)
			{
				SkinBase other = lstSkin[i];
				if (other.TID != tid && other.isEquip)
					lstSkin[i] = new SkinBase(other.TID, false, other.isGrade, other.remainTime, other.updateTime);
			}
			SetCurrent(tid);
		}
	}
}
