//-- Desc : the length of a match (PlayTypeSettingTBL converts the rule codes of its rows: 1 -> Inning1, 4 -> Inning4, 9 -> Inning9, 0 -> TieBreaking)
public enum PlayRuleType
{
	Inning1,		// one inning
	Inning4,		// the last four innings
	Inning9,		// a full game
	TieBreaking,	// extra innings from a set situation
	Max
}
