/*
 * Holds the gateway and referrer hosts for the development and live environments. It also holds
 * the string.Format templates that build each endpoint URL from a host, an API key and, for
 * session routes, a device id and client UUID. The fields are static and not readonly, so any code
 * can replace them at runtime.
 */
namespace RaldaVo {
    public class UHNetCommon {
        public static string UHGatewayHost_DEV = "http://staging.gateway.example:8000";
        public static string UHReferrerHost_DEV = "http://staging.gateway.example:8000";

        public static string UHGatewayHost_LIVE = "https://api2.gateway.example";
        public static string UHReferrerHost_LIVE = "https://click.gateway.example";

        /// <summary>
        /// The text after each colon is a format specifier, which string.Format ignores for string
        /// arguments, so {0:host} prints the host unchanged. The close route is the open route plus
        /// /c.
        /// </summary>
        public static string URLFormat_Session_Open = "{0:host}/v2/a/{1:ApiKey}/s/{2:deviceId}/{3:clientUUID}";
        public static string URLFormat_Session_Close = "{0:host}/v2/a/{1:ApiKey}/s/{2:deviceId}/{3:clientUUID}/c";
        public static string URLFormat_ScreenshotList = "{0:host}/v2/a/{1:ApiKey}/g";
        public static string URLFormat_AppIcon_Upload = "{0:host}/v2/a/{1:ApiKey}/i";
        public static string URLFormat_Screenshot_Download = "{0:host}/v2/a/{1:ApiKey}/g";
        public static string URLFormat_Screenshot_Upload = "{0:host}/v2/a/{1:ApiKey}/v";
        public static string URLFormat_ObjectInfo_Upload = "{0:host}/v2/a/{1:ApiKey}/o";
        public static string URLFormat_Screenshot_Upload_bySession = "{0:host}/v2/a/{1:ApiKey}/s/{2:deviceId}/{3:clientUUID}/v";
        public static string URLFormat_Screenshot_Upload_byScrollView = "{0:host}/v2/a/{1:ApiKey}/sv/{2:screenviewhistory_id}";
        public static string URLFormat_Referrer_Tracking = "{0:host}/v2/a/{1:ApiKey}/rf/{2:deviceId}";
        public static string URLFormat_Link_Forwarding = "https://click.gateway.example/ref/go";
        public static string URLFormat_Link_Ping = "https://click.gateway.example/ref/req";
    }
}
