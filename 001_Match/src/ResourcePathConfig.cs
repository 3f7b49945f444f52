//-- Desc : names of resources the code loads by a fixed name: the pitchers' default motions (one per arm angle and hand; the
//          names MotionPitchPointTBL keeps the start points of), loaded from the "Common" motions at the match's start
public static class ResourcePathConfig
{
	public const string P_DefaultMotion_Over_R				= "Pitcher_Over_R";
	public const string P_DefaultMotion_Over_L				= "Pitcher_Over_L";
	public const string P_DefaultMotion_Side_R				= "Pitcher_Side_R";
	public const string P_DefaultMotion_Side_L				= "Pitcher_Side_L";
	public const string P_DefaultMotion_Under_R				= "Pitcher_Under_R";
	public const string P_DefaultMotion_Under_L				= "Pitcher_Under_L";
	public const string P_DefaultMotion_Foreigner_Over_R	= "Pitcher_Foreigner_Over_R";
	public const string P_DefaultMotion_Foreigner_Over_L	= "Pitcher_Foreigner_Over_L";
}
