//-- Desc : one mastery skill set on a custom key: which skill (list TID) at which level
public class UserMasterySkillCustomKey
{
	public int	listTID;		//!< mastery skill list TID
	public int	level;			//!< skill level
}
