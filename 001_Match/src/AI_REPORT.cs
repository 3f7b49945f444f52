//-- Desc : what the defense/runner AI reports to the judge (GameManager.OnJudgeReport)
public enum AI_REPORT
{
	eAR_FLY_CATCH,				//!< a fly ball caught
	eAR_ERRORBALL_CATCH,			//!< a missed ball picked up
	eAR_DEFENDER_BASE_CATCH,		//!< a defender caught the throw on a base
	eAR_DEFENDER_BASE_TAG,		//!< a defender tagged the runner
	eAR_DEFENDER_BASE_REACH,		//!< a defender reached a base
	eAR_ATTACKER_BASE_REACH,		//!< a runner reached a base
}
