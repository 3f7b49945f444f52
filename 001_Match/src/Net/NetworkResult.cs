namespace Net
{
	//-- Desc : what ConnectToServerEx hands its callback on the main thread
	public class NetworkResult
	{
		public NetworkResult(SERVER_TYPE serverType, bool bResult, string message)
		{
			this.serverType = serverType;
			this.bResult = bResult;
			this.message = message;
		}

		public SERVER_TYPE serverType { get; private set; }		//!< the server the connection was for
		public bool bResult { get; private set; }				//!< connected
		public string message { get; private set; }				//!< why not, when not

		public override string ToString()
		{
			return string.Format("[{0}] {1} {2}", serverType, bResult ? "connected" : "failed", message);
		}
	}
}
