namespace Net
{
	//-- Desc : the pitch zones of a hot/cold play pattern (UserPlayPattern.LocationHotCold: 3 x 3, as PitchCourse)
	public enum Location
	{
		MAX = (int)PitchCourse.Count,
	}
}
