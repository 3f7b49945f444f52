namespace Net
{
	//-- Desc : the callbacks NetworkManager calls on the main thread: one receiver per protocol family, and the connect result
	public class NetworkCallBack
	{
		public delegate void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader);			//!< game server (GSERVER)
		public delegate void OnRecvMessageAx(PROTOCOL_TYPE_AX type, PacketRead reader);		//!< match server (ASERVER)
		public delegate void OnRecvMessageChx(PROTOCOL_TYPE_CHX type, PacketRead reader);	//!< champ matching server (CHAMPSERVER)
		public delegate void OnConnectResult(NetworkResult result);							//!< ConnectToServerEx
	}
}
