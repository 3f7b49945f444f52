//-- Desc : keys of AIDefenseConstTBL: the position of each value on its one comma-separated line
public enum AIDefenseConstantsType
{
	Default_Formation_ID = 0,			// DefenseFormationTBL group of the normal formation
	HomeRun_Formation_ID = 1,			// DefenseFormationTBL group used while a home run is shown
	INFIELDFLY_CALL_TIME = 2,			// seconds of flight after which an infield fly is called
	ERR_BOUNCE_SPEED_MIN = 3,			// speed of a ball bouncing off a fielder's error
	ERR_BOUNCE_SPEED_MAX = 4,
	ERR_BOUNCE_DIGREE_MIN = 5,			// angle of that bounce
	ERR_BOUNCE_DIGREE_MAX = 6,
	ERR_TEAMOVERROLE_LIMIT_MIN = 7,		// error chance limits of a team playing out of position
	ERR_TEAMOVERROLE_LIMIT_MAX = 8,
	Max = 9
}
