/*
 * Groups the club team's two equipment slots, uniform and patch, so callers can reach either one
 * by EquipType.
 */
namespace MyClub
{
	//-- Desc : what the club team wears: its uniform and its patch
	public class TeamEquip
	{
		public TeamEquipment uniform	{ get; private set; }
		public TeamEquipment patch		{ get; private set; }

		public bool isEquipUniform		{ get { return uniform.isVaild; } }
		public bool isEquipPatch		{ get { return patch.isVaild; } }

		public TeamEquip()
		{
			uniform	= new TeamEquipment(EquipType.Uniform);
			patch	= new TeamEquipment(EquipType.Patch);
		}

		public TeamEquipment Get(EquipType type)
		{
			switch (type)
			{
				case EquipType.Uniform:	return uniform;
				case EquipType.Patch:	return patch;
			}
			// Any other EquipType gives null, and TeamOption returns early on it.
			return null;
		}

		public void Clear()
		{
			uniform.Clear();
			patch.Clear();
		}
	}
}
