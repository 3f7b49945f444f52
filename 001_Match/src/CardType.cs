/// <summary>
/// Two card kinds, normal and special; max = 2 counts them.
/// </summary>
public enum CardType
{
	normal = 0,
	special = 1,
	max = 2
}
