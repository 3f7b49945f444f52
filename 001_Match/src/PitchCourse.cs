// 투구 코스: the 3x3 cells of the strike zone, top row first, left to right
// (AIPlayerFunction.CalcAIPitchingPositionByConner: column = value % 3, row = 2 - value / 3).
public enum PitchCourse
{
	LeftUp = 0,
	Up,
	RightUp,
	Left,
	Center,
	Right,
	LeftDown,
	Down,
	RightDown,
	Count
}
