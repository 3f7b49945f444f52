// Unity engine stand-in: the UnityEngine.AI namespace, which the game imports but does not use; navigation is not part of this stand-in (the engine is not rebuilt here).
namespace UnityEngine.AI
{
	// Marks the namespace in the assembly, so that `using UnityEngine.AI;` resolves.
	internal static class NavMeshNamespace { }
}
