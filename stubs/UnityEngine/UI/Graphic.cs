// Unity engine stand-in: UnityEngine.UI.Graphic and MaskableGraphic (plain replacement; the engine is not rebuilt here).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	// Keeps what a graphic would draw with; nothing is drawn.
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] Color m_Color = Color.white;
		[SerializeField] bool m_RaycastTarget = true;
		[SerializeField] protected Material m_Material;
		static Material defaultMaterial;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public virtual Material material
		{
			get { return m_Material != null ? m_Material : defaultMaterial ?? (defaultMaterial = new Material { shader = Shader.Named("UI/Default"), name = "Default UI Material" }); }
			set { m_Material = value; }
		}
		public virtual void SetNativeSize() { }
		protected void SetLayoutDirty() { if (rectTransform != null) LayoutRebuilder.MarkLayoutForRebuild(rectTransform); }
	}

	public abstract class MaskableGraphic : Graphic { }
}
