// Unity engine stand-in: UIVertex, UnityEngine.UI.VertexHelper, BaseMeshEffect, Shadow and Outline (plain replacement; the engine is not rebuilt here).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	/// <summary>
	/// Holds only a position and a colour, unlike Unity's UIVertex, which also carries normal,
	/// tangent and UV channels.
	/// </summary>
	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}
}

namespace UnityEngine.UI
{
	// The vertices a graphic would draw; nothing draws them here.
	public class VertexHelper
	{
		readonly List<UIVertex> vertices = new List<UIVertex>();

		public int currentVertCount { get { return vertices.Count; } }
		public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = vertices[i]; }
		public void SetUIVertex(UIVertex vertex, int i) { vertices[i] = vertex; }
		internal void InsertVerts(int index, IEnumerable<UIVertex> verts) { vertices.InsertRange(index, verts); }
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
		protected Graphic graphic { get { return GetComponent<Graphic>(); } }
		public abstract void ModifyMesh(VertexHelper vh);
	}

	// Adds a copy of the graphic's vertices, moved by effectDistance and coloured effectColor, under the originals.
	public class Shadow : BaseMeshEffect
	{
		[SerializeField] Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
		[SerializeField] Vector2 m_EffectDistance = new Vector2(1f, -1f);
		[SerializeField] bool m_UseGraphicAlpha = true;

		public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; } }
		/// <summary>
		/// Stores any distance as given; Unity clamps each component to plus or minus 600 and marks
		/// the graphic's vertices dirty.
		/// </summary>
		public Vector2 effectDistance { get { return m_EffectDistance; } set { m_EffectDistance = value; } }
		public bool useGraphicAlpha { get { return m_UseGraphicAlpha; } set { m_UseGraphicAlpha = value; } }

		protected void AddShadow(VertexHelper vh, int count, float x, float y)
		{
			List<UIVertex> copies = new List<UIVertex>();
			UIVertex v = default(UIVertex);
			for (int i = 0; i < count; i++)
			{
				vh.PopulateUIVertex(ref v, i + vh.currentVertCount - count);
				Color32 c = m_EffectColor;
				if (m_UseGraphicAlpha) c.a = (byte)(c.a * v.color.a / 255);
				v.position = new Vector3(v.position.x + x, v.position.y + y, v.position.z);
				v.color = c;
				copies.Add(v);
			}
			vh.InsertVerts(0, copies);
		}

		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive()) return;
			AddShadow(vh, vh.currentVertCount, m_EffectDistance.x, m_EffectDistance.y);
		}
	}

	public class Outline : Shadow
	{
		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive()) return;
			int count = vh.currentVertCount;
			Vector2 d = effectDistance;
			AddShadow(vh, count, d.x, d.y);
			AddShadow(vh, count, d.x, -d.y);
			AddShadow(vh, count, -d.x, d.y);
			AddShadow(vh, count, -d.x, -d.y);
		}
	}
}
