// Unity engine stand-in: UnityEngine.Renderer, MeshRenderer, SkinnedMeshRenderer, TrailRenderer, Mesh and the UnityEngine.Rendering enums (plain replacement; the engine is not rebuilt here).
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
	public enum LightProbeUsage { Off = 0, BlendProbes = 1, UseProxyVolume = 2, CustomProvided = 4 }
	public enum ReflectionProbeUsage { Off, BlendProbes, BlendProbesAndSkybox, Simple }
}

namespace UnityEngine
{
	public enum SkinQuality { Auto = 0, Bone1 = 1, Bone2 = 2, Bone4 = 4 }

	// A mesh asset: no vertices are kept, nothing is drawn.
	public class Mesh : Object { }

	// Keeps its materials and settings; nothing is drawn. A renderer of a placeholder object carries the engine's blank Default-Material.
	public class Renderer : Component
	{
		readonly HashSet<Material> instances = new HashSet<Material>();
		Material[] shared = { new Material { name = "Default-Material" } };

		public bool enabled { get; set; } = true;
		public bool isVisible { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }
		public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
		public bool receiveShadows { get; set; } = true;
		public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
		public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;

		public Material sharedMaterial { get { return shared.Length > 0 ? shared[0] : null; } set { if (shared.Length == 0) shared = new Material[1]; shared[0] = value; } }
		public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = value == null ? new Material[0] : (Material[])value.Clone(); } }

		// Reading material(s) gives this renderer its own copies of the shared materials, as Unity does.
		public Material material { get { return materials.Length > 0 ? shared[0] : null; } set { sharedMaterial = value; } }
		public Material[] materials
		{
			get
			{
				for (int i = 0; i < shared.Length; i++)
					if (shared[i] != null && !instances.Contains(shared[i]))
					{
						shared[i] = new Material(shared[i]) { name = shared[i].name + " (Instance)" };
						instances.Add(shared[i]);
					}
				return (Material[])shared.Clone();
			}
			set { sharedMaterials = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Transform[] bones { get; set; } = new Transform[0];
		public Mesh sharedMesh { get; set; }
		public SkinQuality quality { get; set; }
		public bool updateWhenOffscreen { get; set; }
	}

	public class TrailRenderer : Renderer
	{
		public void Clear() { }
	}
}
