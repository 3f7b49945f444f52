/// <summary>
/// Catch motion class of a batted ball; picks the DHitCatchMotion table.
/// </summary>
public enum HitCatchMotionType
{
	LINE_DRIVE = 0,			//!< line drive
	EASY_HIGH_FLY,			//!< easy high fly
	FENCE_PLAY,				//!< off the fence
	EASY_GROUND_HIGH,		//!< easy, ground height
	EASY_WAIST_HIGH,		//!< easy, waist height
	EASY_HEIGHT_HIGH,		//!< easy, above the waist
	DYNAMIC_GROUND_HIGH,	//!< dynamic, ground height
	TOUGH_GROUND_HIGH,		//!< tough, ground height
	TOUGH_WAIST_HIGH,		//!< tough, waist height
	TOUGH_HEIGHT_HIGH,		//!< tough, above the waist
}
