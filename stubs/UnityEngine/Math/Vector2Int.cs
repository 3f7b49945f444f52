// Unity engine stand-in: Vector2Int (plain replacement; the engine is not rebuilt here).
namespace UnityEngine
{
	public struct Vector2Int
	{
		public int x;
		public int y;

		public Vector2Int(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector2Int v) => new Vector2(v.x, v.y);

		public override string ToString() => $"({x}, {y})";
	}
}
