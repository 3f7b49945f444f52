/*
 * Holds the array of controllers, readable by all and set only by GameController.
 */
using UnityEngine;

namespace Match
{
	public class GameController {
		public Controller[] controllers { get; private set; }
	}
}
