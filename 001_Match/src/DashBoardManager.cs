/// <summary>
/// Empty type; DataCenter.Inst creates one as dashboardMgr.
/// </summary>
public class DashBoardManager
{
}
