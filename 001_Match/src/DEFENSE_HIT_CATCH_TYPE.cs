/// <summary>
/// Fly kinds occupy 1–4, Ground kinds 5–8, in matching order.
/// </summary>
public enum DEFENSE_HIT_CATCH_TYPE
{
	None = 0,
	Fly_Easy = 1,
	Fly_Hard = 2,
	Fly_Diving = 3,
	Fly_Linedrive = 4,
	Ground_Easy = 5,
	Ground_Hard = 6,
	Ground_Diving = 7,
	Ground_Linedrive = 8
}
