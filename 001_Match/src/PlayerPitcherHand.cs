// 투구 폼 (던지는 손 x 오버/사이드/언더)
public enum PlayerPitcherHand
{
	R_Over = 0,		//!< 우완 오버핸드
	R_Side,			//!< 우완 사이드암
	R_Under,		//!< 우완 언더핸드
	L_Over,			//!< 좌완 오버핸드
	L_Side,			//!< 좌완 사이드암
	L_Under,		//!< 좌완 언더핸드
}
