// 투타 (던지는 손 x 치는 손): value = throwhand * 3 + hithand, with 0 = R, 1 = L, 2 = both
public enum PlayerHand
{
	RTRH = 0,		//!< 우투우타
	RTLH,			//!< 우투좌타
	RTBH,			//!< 우투양타
	LTRH,			//!< 좌투우타
	LTLH,			//!< 좌투좌타
	LTBH,			//!< 좌투양타
}
