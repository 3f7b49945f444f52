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

		public int SessionEndDelay = 10;

		public string GetApiKey(){
	        return (server_type == ServerType.DEV)? jalvavan_apikey_dev : jalvavan_apikey_live;
		}

		public override string ToString(){
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.AppendLine ("------ UHConfig Info ------");
			builder.AppendLine (string.Format ("ServerType : {0}", server_type));
			builder.AppendLine (string.Format ("API KEY DEV : {0}", jalvavan_apikey_dev));
			builder.AppendLine (string.Format ("API KEY : {0}", jalvavan_apikey_live));
			builder.AppendLine (string.Format ("ui_type : {0}", ui_type));
			builder.AppendLine (string.Format ("app_version_name : {0}", app_version_name));
			UHLog.Log(builder.ToString());
			return builder.ToString ();
		}
	}
}
