/*
 * Screen orientation as the SDK records it, with the same numbers as
 * Constants.SCREEN_ORIENTATION_INT_PORTRAIT (1) and SCREEN_ORIENTATION_INT_LANDSCAPE (2); the
 * screen list from the gateway gives a screen's orientation ("r") in these numbers.
 */
namespace RaldaVo
{
	public enum OrientationType
	{
		PORTRAIT = 1,
		LANDSCAPE = 2
	}
}
