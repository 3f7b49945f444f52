//-- Desc : batter's strike zone animation value (nStrikeZone); 0: the plate
public enum StrikeZone
{
	Plate = 0,
}
