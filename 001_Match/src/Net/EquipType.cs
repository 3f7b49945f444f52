namespace Match
{
	//-- Desc : keys of the add stats of a match player (xPlayerData.SetAddStat): the PlayerStatus slots they fill
	public static class EquipType
	{
		public const int TRAINING = (int)MyClub.PlayerStatus.Training;
		public const int ATTRIBUTE = (int)MyClub.PlayerStatus.Attribute;
	}
}
