namespace Unit
{
	//-- Desc : an item of a loop scroll; knows which entry of the list it shows
	public class UnitLoopScrollItem : UIBase
	{
		public int scrollIndex { get; private set; }

		public virtual void Apply(int index)
		{
			scrollIndex = index;
		}
	}
}
