/*
 * An empty class with only a parameterless constructor and no state.
 */
using UnityEngine;

namespace Match
{
	public class Ground
	{
		public Ground() { }
	}
}
