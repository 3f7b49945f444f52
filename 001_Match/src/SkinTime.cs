public enum SkinTime
{
    Morning = 0,		//아침
    Afternoon,			//낮
    Night,				//밤
    Max
}
