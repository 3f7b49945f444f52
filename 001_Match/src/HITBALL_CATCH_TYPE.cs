/// <summary>
/// How a batted ball is fielded, as the runners judge it (sent over the network as a byte).
/// </summary>
public enum HITBALL_CATCH_TYPE : byte
{
	None = 0,
	EasyInfieldGround,		//!< easy infield grounder
	HardInfieldGround,		//!< hard infield grounder
	InfieldGroundHit,		//!< infield hit on the ground
	EasyInfieldFly,			//!< easy infield fly
	HardInfieldFly,			//!< hard infield fly
	InfieldLineDrive,		//!< infield line drive
	EasyOutfieldFly_Short,	//!< easy shallow outfield fly
	EasyOutfieldFly_Long,	//!< easy deep outfield fly
	HardOutfieldFly,		//!< hard outfield fly
	OutfieldHit_Short,		//!< shallow outfield hit
	OutfieldHit_Long,		//!< deep outfield hit
	HomeRun,				//!< home run
	WildPitch,				//!< wild pitch / passed ball
}
