/// <summary>
/// Home entries are 1–3, Away 4–6, Coach 7–8; Max = 9.
/// </summary>
public enum CheerSoundType
{
	Hit_Home = 1,
	Homerun_Home = 2,
	StrikeOut_Home = 3,
	Hit_Away = 4,
	Homerun_Away = 5,
	StrikeOut_Away = 6,
	Coach_Attack = 7,
	Coach_Defense = 8,
	Max = 9
}
