/// <summary>
/// Three tag kinds after None, which is also the default.
/// </summary>
public enum BASE_TAG_TYPE
{
	None = 0,
	Base_Tag_Cast = 1,
	Base_Tag_Action = 2,
	Base_Tag_Cancel = 3
}
