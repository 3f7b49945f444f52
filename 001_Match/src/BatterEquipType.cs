/// <summary>
/// Six equipment slots numbered 0–5; max = 6 counts them.
/// </summary>
public enum BatterEquipType
{
	goggle = 0,
	bat = 1,
	battingglove = 2,
	glove = 3,
	guard = 4,
	spike = 5,
	max = 6
}
