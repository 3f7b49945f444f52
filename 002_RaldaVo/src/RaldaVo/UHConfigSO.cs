using UnityEngine;
using System;

namespace RaldaVo
{
	[Serializable]
	public class UHConfigSO : ScriptableObject {
		[HideInInspector]
		public ServerType server_type;
	    [HideInInspector]
	    public string jalvavan_apikey_dev;
	    [HideInInspector]
	    public string jalvavan_apikey_live;
	    [HideInInspector]
		public UIType ui_type;
	    [HideInInspector]
	    public string app_version_name;
	    /// <summary>
	    /// Gateway to send to in place of the hosts UHNetCommon names, e.g. "http://127.0.0.1:18080"
	    /// for the gateway stand-in; empty keeps UHNetCommon's hosts.
	    /// </summary>
	    [HideInInspector]
	    public string gateway_host;

		public int SessionEndDelay = 10;

		public string GetApiKey(){
	        return (server_type == ServerType.DEVELOP)? jalvavan_apikey_dev : jalvavan_apikey_live;
		}

		/// <summary>
		/// Points the DEV and LIVE gateway and referrer hosts at gateway_host when it is set.
		/// </summary>
		public void ApplyGatewayHost(){
			if (string.IsNullOrEmpty (gateway_host))
				return;
			string host = gateway_host.TrimEnd ('/');
			UHNetCommon.UHGatewayHost_DEV = host;
			UHNetCommon.UHReferrerHost_DEV = host;
			UHNetCommon.UHGatewayHost_LIVE = host;
			UHNetCommon.UHReferrerHost_LIVE = host;
		}

		public override string ToString(){
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.AppendLine ("------ UHConfig Info ------");
			builder.AppendLine (string.Format ("ServerType : {0}", server_type));
			builder.AppendLine (string.Format ("API KEY DEV : {0}", jalvavan_apikey_dev));
			builder.AppendLine (string.Format ("API KEY : {0}", jalvavan_apikey_live));
			builder.AppendLine (string.Format ("ui_type : {0}", ui_type));
			builder.AppendLine (string.Format ("app_version_name : {0}", app_version_name));
			builder.AppendLine (string.Format ("gateway_host : {0}", gateway_host));
			UHLog.Log(builder.ToString());
			return builder.ToString ();
		}
	}
}
