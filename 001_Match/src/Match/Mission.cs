namespace Match
{
	// 미션 하나: 고유 ID, 달성 조건, 진행 상태
	public class Mission
	{
		public enum eState
		{
			eRemain,	//!< 진행 중
			eClear,		//!< 달성
			eBreak,		//!< 실패
		}

		public Mission(int _uID, ITerms _terms, object _tag)
		{
			uID = _uID;
			terms = _terms;
			tag = _tag;
			state = eState.eRemain;
		}

		public int uID { get; protected set; }			//!< 미션 ID
		public ITerms terms { get; protected set; }		//!< 달성 조건
		public eState state { get; protected set; }		//!< 진행 상태
		public object tag { get; protected set; }		//!< 생성한 쪽이 붙이는 값
	}
}
