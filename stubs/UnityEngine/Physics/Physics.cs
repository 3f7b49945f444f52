// Unity engine stand-in: UnityEngine.Physics, RaycastHit and LayerMask; the game adds no colliders, so the headless world has none and casts hit nothing (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public Transform transform { get; set; }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			return false;
		}
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			return false;
		}
	}

	public struct LayerMask
	{
		// The engine's built-in layers; the project's own layers (8 and up) are project settings that are not here.
		static readonly Dictionary<string, int> builtIn = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };

		public static int NameToLayer(string layerName) { return layerName != null && builtIn.TryGetValue(layerName, out int layer) ? layer : -1; }
	}
}
