/// <summary>
/// One timed action of a defender (animation, move, rotation, head look …) in DPlayer.ActList.
/// </summary>
public class DAct
{
	public D_ACT_TYPE type = D_ACT_TYPE.None;	//!< which act this is
	public bool Start;							//!< set once the act has begun
	public bool End;							//!< set once the act is over
}
