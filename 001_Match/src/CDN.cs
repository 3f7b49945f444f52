/// <summary>
/// Two transfer kinds, FTP and HTTP; total = 2 counts them.
/// </summary>
public enum CDN
{
	FTP = 0,
	HTTP = 1,
	total = 2
}
