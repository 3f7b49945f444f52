using System.Collections.Generic;

//-- Desc : the user's mastery state as the server sends it: points per mastery level and the custom skill keys
namespace Mastery
{
	public class InfoCacheData
	{
		public int[]							arr_masteryPoint;		//!< points, one per loaded mastery level
		public List<UserMasterySkillCustomKey>	lstSkillCustomKey;		//!< skills set on the custom keys
	}
}
