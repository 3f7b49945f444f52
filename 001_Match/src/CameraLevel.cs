/// <summary>
/// _All shares the value 2 with _02, so they compare equal.
/// </summary>
public enum CameraLevel
{
	_00 = 0,
	_01 = 1,
	_02 = 2,
	_All = 2
}
