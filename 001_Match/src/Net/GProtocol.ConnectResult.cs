namespace Net
{
	//-- Desc : the connect callbacks GProtocol hands to NetworkManager.ConnectToServerEx, made once and kept
	public static partial class GProtocol
	{
		static NetworkCallBack.OnConnectResult kc;		// OnCHXConnectResult_Champ
		static NetworkCallBack.OnConnectResult kf;		// OnConnectResult_QuickMatch
		static NetworkCallBack.OnConnectResult kg;		// OnConnectResult_QuickMatch
		static NetworkCallBack.OnConnectResult kh;		// OnConnectResult_MyClub
		static NetworkCallBack.OnConnectResult ki;		// OnConnectResult_MyClub
		static NetworkCallBack.OnConnectResult kk;		// OnConnectResult_MyClub
	}
}
