/// <summary>
/// Empty type; DataCenter.Inst creates one as quickMatchMgr.
/// </summary>
public class QuickMatchManagerX
{
}
