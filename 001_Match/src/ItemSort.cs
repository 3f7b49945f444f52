//-- Desc : the orders ItemManager.GetItems can sort the items in
public enum ItemSort
{
	SortNo,			//!< by the table's sort number, then newest first
}
