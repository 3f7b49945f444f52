/// <summary>
/// Holds no entries besides Max, whose value 0 is the count.
/// </summary>
public enum CommentarySoundType
{
	Max = 0
}
