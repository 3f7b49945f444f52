/// <summary>
/// Side of the plate the AI pitcher aims at.
/// </summary>
public enum AIPitchSideType
{
	Inside = 0,
	Outside,
}
