/// <summary>
/// editor and resources follow total, taking implicit values 3 and 4.
/// </summary>
public enum BundleMode
{
	full = 0,
	patch = 1,
	total = 2,
	editor,
	resources
}
