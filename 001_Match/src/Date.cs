/// <summary>
/// Three plain ints; nothing here validates month or day ranges.
/// </summary>
public struct Date
{
	public int year;

	public int month;

	public int day;
}
