//-- Desc : events of a ball in flight reported to the game (GameManager.OnBallReport)
public enum ObjectReportType
{
	BallImpact,					//!< first touch of the ground
	BallInfieldFlyJudgeTiming,	//!< the moment the infield fly rule is judged
	BallEnd,						//!< the ball stopped moving
	BallDead,						//!< out of play (home run, ground-rule double)
}
