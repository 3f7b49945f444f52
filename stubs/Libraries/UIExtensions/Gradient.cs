// Stand-in for Unity UI Extensions (UnityEngine.UI.Extensions): Gradient, which tints a graphic's vertices from vertex1 to vertex2; nothing is drawn.
namespace UnityEngine.UI.Extensions
{
	public class Gradient : BaseMeshEffect
	{
		[SerializeField] GradientMode _gradientMode = GradientMode.Global;
		[SerializeField] GradientDir _gradientDir = GradientDir.Vertical;
		[SerializeField] bool _overwriteAllColor = false;
		[SerializeField] Color _vertex1 = Color.white;
		[SerializeField] Color _vertex2 = Color.black;

		// Global spans the bounds of all vertices, Local each quad of four; vertex1 is the top (Vertical), left (Horizontal), top-left or top-right (diagonals) end.
		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive() || vh.currentVertCount == 0) return;
			int span = _gradientMode == GradientMode.Global ? vh.currentVertCount : 4;
			UIVertex v = default(UIVertex);
			for (int start = 0; start < vh.currentVertCount; start += span)
			{
				int end = Mathf.Min(start + span, vh.currentVertCount);
				float xMin = float.MaxValue, xMax = float.MinValue, yMin = float.MaxValue, yMax = float.MinValue;
				for (int i = start; i < end; i++)
				{
					vh.PopulateUIVertex(ref v, i);
					xMin = Mathf.Min(xMin, v.position.x); xMax = Mathf.Max(xMax, v.position.x);
					yMin = Mathf.Min(yMin, v.position.y); yMax = Mathf.Max(yMax, v.position.y);
				}
				for (int i = start; i < end; i++)
				{
					vh.PopulateUIVertex(ref v, i);
					float x = xMax > xMin ? (v.position.x - xMin) / (xMax - xMin) : 0f;
					float y = yMax > yMin ? (yMax - v.position.y) / (yMax - yMin) : 0f;
					float t = _gradientDir == GradientDir.Vertical ? y : _gradientDir == GradientDir.Horizontal ? x
						: _gradientDir == GradientDir.DiagonalLeftToRight ? (x + y) * 0.5f : (1f - x + y) * 0.5f;
					Color g = new Color(_vertex1.r + (_vertex2.r - _vertex1.r) * t, _vertex1.g + (_vertex2.g - _vertex1.g) * t, _vertex1.b + (_vertex2.b - _vertex1.b) * t, _vertex1.a + (_vertex2.a - _vertex1.a) * t);
					Color c = v.color;
					v.color = _overwriteAllColor ? g : new Color(c.r * g.r, c.g * g.g, c.b * g.b, c.a * g.a);
					vh.SetUIVertex(v, i);
				}
			}
		}
	}
}
