/// <summary>
/// Five crash kinds numbered 0–4; total = 5 counts them.
/// </summary>
public enum Crash
{
	NetworkLost = 0,
	Null = 1,
	Argument = 2,
	IndexOutOfRange = 3,
	StackOverflow = 4,
	total = 5
}
