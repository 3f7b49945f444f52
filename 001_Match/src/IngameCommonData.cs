//-- Desc : keys of IngameCommonTBL (row id = numeric value): in-match limits of the versus modes and the network checks
public enum IngameCommonData
{
	PlayTimeOver = 0,						// seconds the field stays in Control once the play is over
	Longhit_Checker = 1,					// metres from the fence under which a hit counts as a long hit
	VsUser_ActionLimitTime = 2,				// seconds to pitch / bat in a versus match
	VsUser_SubstituteTime = 3,				// seconds for a substitution in a versus match
	VsUser_WatchGame_ConversionTime = 4,	// seconds without a touch before the versus match turns to watching
	NetworkLaytencyTime_WarningPing = 5,	// latency (ms) above which a ping counts as a warning
	NetworkLaytencyTime_ForceMovePing = 6,	// latency (ms) above which a ping counts toward leaving the match
	NetworkLaytency_CheckTime = 7,			// consecutive bad pings that trigger the warning / leaving
	Max = 8
}
