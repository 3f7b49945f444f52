//-- Desc : the reply to a mastery level-up: the skill, its new level and the points left per level
namespace Mastery
{
	public class LevelupCacheData
	{
		public int		masteryTID;
		public int		nextMasteryLevel;
		public int[]	arr_masteryPoint;
	}
}
