// Unity engine stand-in: UnityEngine.UI.Image (plain replacement; the engine is not rebuilt here).
namespace UnityEngine.UI
{
	// Keeps its sprite and fill settings; its native size is the sprite texture's size.
	public class Image : MaskableGraphic, ILayoutElement
	{
		public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }

		[SerializeField] Sprite m_Sprite;
		[SerializeField] Type m_Type = Type.Simple;
		[SerializeField] float m_FillAmount = 1f;

		public Sprite sprite { get { return m_Sprite; } set { if (m_Sprite == value) return; m_Sprite = value; SetLayoutDirty(); } }
		public Type type { get { return m_Type; } set { m_Type = value; } }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

		public override void SetNativeSize()
		{
			if (m_Sprite == null || rectTransform == null) return;
			rectTransform.anchorMax = rectTransform.anchorMin;
			rectTransform.sizeDelta = new Vector2(preferredWidth, preferredHeight);
		}

		/// <summary>
		/// Width and height here are the whole texture's size whatever the type; Unity instead uses
		/// the sprite's own rect divided by pixels per unit, and its border sizes for Sliced and
		/// Tiled.
		/// </summary>
		public virtual float preferredWidth { get { return m_Sprite == null ? 0f : m_Sprite.texture.width; } }
		public virtual float preferredHeight { get { return m_Sprite == null ? 0f : m_Sprite.texture.height; } }
		public virtual float minWidth { get { return 0f; } }
		public virtual float minHeight { get { return 0f; } }
		public virtual float flexibleWidth { get { return -1f; } }
		public virtual float flexibleHeight { get { return -1f; } }
		public virtual int layoutPriority { get { return 0; } }
		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
	}
}
