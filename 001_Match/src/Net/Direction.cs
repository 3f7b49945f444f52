namespace Net
{
	//-- Desc : the directions of a hit ball in a play pattern (UserPlayPattern.DirectionHitBall)
	public enum Direction
	{
		Left,
		Center,
		Right,
		Max,
	}
}
