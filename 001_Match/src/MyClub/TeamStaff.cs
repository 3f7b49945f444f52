using System.Collections.Generic;

namespace MyClub
{
	//-- Desc : the club's hired staff: the farm (storage) coach, the training coach (scouter) and the trainer, each with its bonus rate
	public class TeamStaff
	{
		public StaffSlot farm		{ get; private set; }
		public StaffSlot scouter	{ get; private set; }
		public StaffSlot trainer	{ get; private set; }

		public double farmRate		{ get { return farm.isVaild ? farm.rate : 0; } }
		public double trainingRate	{ get { return scouter.isVaild ? scouter.rate : 0; } }
		public double trainerRate	{ get { return trainer.isVaild ? trainer.rate : 0; } }

		readonly List<PlayerBase> farmBuffPlayers = new List<PlayerBase>();		//!< players the farm coach looks after

		public TeamStaff()
		{
			farm	= new StaffSlot(MyClubStaffConstData.Type.Farm);
			scouter	= new StaffSlot(MyClubStaffConstData.Type.Scouter);
			trainer	= new StaffSlot(MyClubStaffConstData.Type.Trainer);
		}

		public void Reset()
		{
			farm.Reset();
			scouter.Reset();
			trainer.Reset();
			farmBuffPlayers.Clear();
		}

		//-- hires a staff; the resources hold no staff table, so its bonus rate is 0
		public void ApplyStaff(MyClubStaffConstData.Type type, int uID, int expireTime)
		{
			StaffSlot slot = Get(type);
			if (slot != null)
				slot.Set(uID, expireTime, 0);
		}

		public StaffSlot Get(MyClubStaffConstData.Type type)
		{
			switch (type)
			{
				case MyClubStaffConstData.Type.Farm:	return farm;
				case MyClubStaffConstData.Type.Scouter:	return scouter;
				case MyClubStaffConstData.Type.Trainer:	return trainer;
			}
			return null;
		}

		//-- the farm coach looks after these players while hired
		public void ApplyFarmBuff(List<PlayerBase> players)
		{
			if (!farm.isVaild || players == null)
				return;

			for (int i = 0; i < players.Count; i++)
			{
				if (players[i] != null && !farmBuffPlayers.Contains(players[i]))
					farmBuffPlayers.Add(players[i]);
			}
		}

		public void ClearFarm(List<PlayerBase> players)
		{
			if (players == null)
			{
				farmBuffPlayers.Clear();
				return;
			}

			for (int i = 0; i < players.Count; i++)
				farmBuffPlayers.Remove(players[i]);
		}

		public bool IsFarmBuff(PlayerBase player)
		{
			return farm.isVaild && farmBuffPlayers.Contains(player);
		}

		public void ClearTraining()	{ scouter.Reset(); }
		public void ClearTrainer()	{ trainer.Reset(); }
	}
}
