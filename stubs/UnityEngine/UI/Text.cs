// Unity engine stand-in: UnityEngine.UI.Text, FontStyle and TextAnchor (plain replacement; the engine is not rebuilt here).
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
}

namespace UnityEngine.UI
{
	// Keeps the text and its settings; its preferred size is estimated from the characters (a full-width one takes the font size, others half).
	public class Text : MaskableGraphic, ILayoutElement
	{
		[SerializeField] protected string m_Text = "";
		[SerializeField] int m_FontSize = 14;
		[SerializeField] FontStyle m_FontStyle = FontStyle.Normal;
		[SerializeField] TextAnchor m_Alignment = TextAnchor.UpperLeft;
		[SerializeField] float m_LineSpacing = 1f;
		[SerializeField] bool m_RichText = true;

		static readonly Regex tags = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>");

		public virtual string text
		{
			get { return m_Text; }
			set
			{
				value = value ?? "";
				if (m_Text == value) return;
				m_Text = value;
				SetLayoutDirty();
			}
		}
		public int fontSize { get { return m_FontSize; } set { m_FontSize = value; SetLayoutDirty(); } }
		public FontStyle fontStyle { get { return m_FontStyle; } set { m_FontStyle = value; SetLayoutDirty(); } }
		public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; } }

		string[] Lines() { return (m_RichText ? tags.Replace(m_Text, "") : m_Text).Split('\n'); }

		public virtual float preferredWidth
		{
			get
			{
				float widest = 0f;
				foreach (string line in Lines())
				{
					float w = 0f;
					// This is a rough estimate, not Unity's font metrics: "ab" at size 14 gives
					// (0.5 + 0.5) × 14 = 14.
					foreach (char c in line) w += c >= 0x1100 ? 1f : 0.5f;
					widest = Mathf.Max(widest, w * m_FontSize);
				}
				return widest;
			}
		}
		/// <summary>
		/// Unlike Unity, this counts only '\n' lines and never wraps to the rect width, so "a\nb"
		/// at size 14 and spacing 1 gives 28.
		/// </summary>
		public virtual float preferredHeight { get { return m_Text.Length == 0 ? 0f : Lines().Length * m_FontSize * m_LineSpacing; } }
		public virtual float minWidth { get { return 0f; } }
		public virtual float minHeight { get { return 0f; } }
		public virtual float flexibleWidth { get { return -1f; } }
		public virtual float flexibleHeight { get { return -1f; } }
		public virtual int layoutPriority { get { return 0; } }
		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
	}
}
