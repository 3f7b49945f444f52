namespace ShopBox
{
	/// <summary>
	/// 상점 박스에 넘기는 정보 : 열 상점 종류와 분류.
	/// </summary>
	public class SetInfo
	{
		public int shopKind;			//!< 상점 종류 (ShopCategoryTBL kindTID, 0 : 처음 종류).
		public int shopCategory;		//!< 상점 분류 (ShopCategoryTBL TID, 0 : 종류의 첫 분류).

		public void Set(int kind, int category)
		{
			shopKind		= kind;
			shopCategory	= category;
		}
	}
}
