/*
 * Declares gradient modes, global or local, and four gradient directions for UI extensions.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace UnityEngine.UI.Extensions
{
	public enum GradientMode
	{
		Global,
		Local,
	}

	public enum GradientDir
	{
		Vertical,
		Horizontal,
		DiagonalLeftToRight,
		DiagonalRightToLeft,
	}
}
