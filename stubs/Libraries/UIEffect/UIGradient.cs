// Stand-in for UIEffect (Coffee.UIExtensions): UIGradient, which tints a graphic's vertices from color1 to color2; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace Coffee.UIExtensions
{
	public class UIGradient : BaseMeshEffect
	{
		public enum Direction { Horizontal, Vertical, Angle, Diagonal }

		[SerializeField] Direction m_Direction = Direction.Horizontal;
		[SerializeField] Color m_Color1 = Color.white;
		[SerializeField] Color m_Color2 = Color.white;

		public Direction direction { get { return m_Direction; } set { m_Direction = value; } }
		public Color color1 { get { return m_Color1; } set { m_Color1 = value; } }
		public Color color2 { get { return m_Color2; } set { m_Color2 = value; } }

		// color1 at the left (Horizontal, Angle at its default 0 degrees), the top (Vertical) or the top-left corner (Diagonal) of the rect; color2 opposite.
		public override void ModifyMesh(VertexHelper vh)
		{
			RectTransform rt = transform as RectTransform;
			if (!IsActive() || rt == null) return;
			Rect r = rt.rect;
			UIVertex v = default(UIVertex);
			for (int i = 0; i < vh.currentVertCount; i++)
			{
				vh.PopulateUIVertex(ref v, i);
				float x = r.width == 0f ? 0f : (v.position.x - r.xMin) / r.width;
				float y = r.height == 0f ? 0f : (r.yMax - v.position.y) / r.height;
				float t = m_Direction == Direction.Vertical ? y : m_Direction == Direction.Diagonal ? (x + y) * 0.5f : x;
				Color g = new Color(m_Color1.r + (m_Color2.r - m_Color1.r) * t, m_Color1.g + (m_Color2.g - m_Color1.g) * t, m_Color1.b + (m_Color2.b - m_Color1.b) * t, m_Color1.a + (m_Color2.a - m_Color1.a) * t);
				Color c = v.color;
				v.color = new Color(c.r * g.r, c.g * g.g, c.b * g.b, c.a * g.a);
				vh.SetUIVertex(v, i);
			}
		}
	}

	// Only named by the game's IParameterTexture (MyClub/Box_Inventory.cs); it holds nothing the game reads.
	public class ParameterTexture { }
}
