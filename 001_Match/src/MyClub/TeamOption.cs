using System.Collections.Generic;

namespace MyClub
{
	//-- Desc : what the club team holds besides its players: the head coach (with its contract time) and the uniform and patch it wears,
	//          and the stat buffs these give the main roster's players (PlayerStatus.HeadCoach / Equip)
	public class TeamOption
	{
		public TeamEquip	equip				{ get; private set; }
		public int			headCoachUID		{ get; private set; }		//!< head coach TID; 0: none
		public ExpireTimer	headCoachTimer;
		public StatUnit		headCoachBuff		{ get; private set; }		//!< the head coach's buff; null: none known
		public StatUnit		equipBuff			{ get; private set; }		//!< the equipment's buff; null: none known

		public bool isHeadCoach { get { return 0 < headCoachUID; } }

		public TeamOption()
		{
			equip			= new TeamEquip();
			headCoachTimer	= new ExpireTimer();
		}

		//-- leaving the club: buffs off the players, everything cleared
		public void Reset(List<PlayerBase> players)
		{
			ResetBuffs(players);
			equip.Clear();
			headCoachUID	= 0;
			headCoachTimer	= new ExpireTimer();
			headCoachBuff	= null;
			equipBuff		= null;
		}

		public void ApplyHeadCoach(int uID, int expireTime, List<PlayerBase> players)
		{
			headCoachUID = uID;
			headCoachTimer.Active(expireTime);
			ReSettingBuffs(players);
		}

		public void ClearHeadCoach(List<PlayerBase> players)
		{
			headCoachUID	= 0;
			headCoachBuff	= null;
			ReSettingBuffs(players);
		}

		public void OnEquip(EquipType type, int itemUID, List<PlayerBase> players)
		{
			TeamEquipment slot = equip.Get(type);
			if (slot == null)
				return;

			slot.SetItem(itemUID);
			ReSettingBuffs(players);
		}

		public void UnEquip(EquipType type, List<PlayerBase> players)
		{
			TeamEquipment slot = equip.Get(type);
			if (slot == null)
				return;

			slot.Clear();
			if (!equip.isEquipUniform && !equip.isEquipPatch)
				equipBuff = null;
			ReSettingBuffs(players);
		}

		//-- takes the team buffs off the players
		public void ResetBuffs(List<PlayerBase> players)
		{
			if (players == null)
				return;

			for (int i = 0; i < players.Count; i++)
			{
				if (players[i] == null)
					continue;
				players[i].MyClubClearAddStat(PlayerStatus.HeadCoach);
				players[i].MyClubClearAddStat(PlayerStatus.Equip);
			}
		}

		//-- puts the current team buffs on the players again (after a roster or option change)
		public void ReSettingBuffs(List<PlayerBase> players)
		{
			ResetBuffs(players);
			if (players == null)
				return;

			for (int i = 0; i < players.Count; i++)
			{
				if (players[i] == null)
					continue;
				if (isHeadCoach)
					players[i].MyClubAddStat(PlayerStatus.HeadCoach, headCoachBuff);
				if (equip.isEquipUniform || equip.isEquipPatch)
					players[i].MyClubAddStat(PlayerStatus.Equip, equipBuff);
			}
		}
	}
}
