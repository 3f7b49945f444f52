namespace MyClub
{
	//-- Desc : one team equipment slot (uniform or patch) and the inventory item in it
	public class TeamEquipment : ITeamEquipment
	{
		public EquipType	type	{ get; private set; }
		public int			uID		{ get; private set; }		//!< item UID; 0: empty
		public bool			isVaild	{ get { return 0 < uID; } }

		public TeamEquipment(EquipType type)
		{
			this.type = type;
		}

		public void SetItem(int uID)	{ this.uID = uID; }
		public void Clear()				{ uID = 0; }
	}
}
