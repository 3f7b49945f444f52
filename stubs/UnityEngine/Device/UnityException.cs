// Unity engine stand-in: UnityEngine.UnityException (plain replacement; the engine is not rebuilt here).
using System;

namespace UnityEngine
{
	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
