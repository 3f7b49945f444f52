// Unity engine stand-in: UnityEngine.UI.GridLayoutGroup (plain replacement; the engine is not rebuilt here).
namespace UnityEngine.UI
{
	// Places its children in cells of cellSize, row by row from the upper left.
	public class GridLayoutGroup : LayoutGroup
	{
		public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }

		/// <summary>
		/// Unity's grid also has startCorner and startAxis. This stub has neither and always fills
		/// from the upper left, row by row.
		/// </summary>
		[SerializeField] protected Vector2 m_CellSize = new Vector2(100f, 100f);
		[SerializeField] protected Vector2 m_Spacing = Vector2.zero;
		[SerializeField] protected Constraint m_Constraint = Constraint.Flexible;
		[SerializeField] protected int m_ConstraintCount = 2;

		public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; SetDirty(); } }
		public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; SetDirty(); } }
		public Constraint constraint { get { return m_Constraint; } set { m_Constraint = value; SetDirty(); } }
		public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); SetDirty(); } }

		static int Ceil(float v) { return Mathf.CeilToInt(v); }

		public override void CalculateLayoutInputHorizontal()
		{
			base.CalculateLayoutInputHorizontal();
			int count = rectChildren.Count, minColumns, preferredColumns;
			if (m_Constraint == Constraint.FixedColumnCount) minColumns = preferredColumns = m_ConstraintCount;
			else if (m_Constraint == Constraint.FixedRowCount) minColumns = preferredColumns = Ceil(count / (float)m_ConstraintCount - 0.001f);
			else { minColumns = 1; preferredColumns = Ceil(Mathf.Sqrt(count)); }
			// Unity adds the group's padding to both the minimum and preferred sizes. This stub
			// adds none, here or in the vertical sizes.
			SetLayoutInputForAxis((m_CellSize.x + m_Spacing.x) * minColumns - m_Spacing.x, (m_CellSize.x + m_Spacing.x) * preferredColumns - m_Spacing.x, -1f, 0);
		}

		public override void CalculateLayoutInputVertical()
		{
			int count = rectChildren.Count, minRows;
			if (m_Constraint == Constraint.FixedColumnCount) minRows = Ceil(count / (float)m_ConstraintCount - 0.001f);
			else if (m_Constraint == Constraint.FixedRowCount) minRows = m_ConstraintCount;
			else minRows = Ceil(count / (float)CellsAlong(0));
			float minSpace = (m_CellSize.y + m_Spacing.y) * minRows - m_Spacing.y;
			SetLayoutInputForAxis(minSpace, minSpace, -1f, 1);
		}

		int CellsAlong(int axis)
		{
			float cell = axis == 0 ? m_CellSize.x + m_Spacing.x : m_CellSize.y + m_Spacing.y;
			if (cell <= 0f) return int.MaxValue;
			return Mathf.Max(1, Mathf.FloorToInt((Size(rectTransform, axis) + (axis == 0 ? m_Spacing.x : m_Spacing.y) + 0.001f) / cell));
		}

		public override void SetLayoutHorizontal() { }

		public override void SetLayoutVertical()
		{
			int count = rectChildren.Count;
			int cellCountX, cellCountY;
			if (m_Constraint == Constraint.FixedColumnCount)
			{
				cellCountX = m_ConstraintCount;
				cellCountY = count > cellCountX ? count / cellCountX + (count % cellCountX > 0 ? 1 : 0) : 1;
			}
			else if (m_Constraint == Constraint.FixedRowCount)
			{
				cellCountY = m_ConstraintCount;
				cellCountX = count > cellCountY ? count / cellCountY + (count % cellCountY > 0 ? 1 : 0) : 1;
			}
			else { cellCountX = CellsAlong(0); cellCountY = CellsAlong(1); }
			int actualX = Mathf.Clamp(cellCountX, 1, Mathf.Max(1, count));
			int actualY = Mathf.Clamp(cellCountY, 1, Mathf.Max(1, Ceil(count / (float)cellCountX)));
			float startX = GetStartOffset(0, actualX * m_CellSize.x + (actualX - 1) * m_Spacing.x);
			float startY = GetStartOffset(1, actualY * m_CellSize.y + (actualY - 1) * m_Spacing.y);
			for (int i = 0; i < count; i++)
			{
				SetChildAlongAxis(rectChildren[i], 0, startX + (m_CellSize.x + m_Spacing.x) * (i % cellCountX), m_CellSize.x);
				SetChildAlongAxis(rectChildren[i], 1, startY + (m_CellSize.y + m_Spacing.y) * (i / cellCountX), m_CellSize.y);
			}
		}
	}
}
