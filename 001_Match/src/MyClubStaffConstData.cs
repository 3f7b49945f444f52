//-- Desc : the club staff kinds, as the server sends them (one byte); None is the head coach
public class MyClubStaffConstData
{
	public enum Type
	{
		None = 0,		//!< head coach
		Farm,			//!< storage (farm) coach
		Scouter,		//!< training coach
		Trainer,
	}
}
