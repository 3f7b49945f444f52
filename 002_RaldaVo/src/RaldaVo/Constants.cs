/*
 * Holds the shared settings of the RaldaVo code as public static fields: asset paths, tap and
 * swipe thresholds, key strings, and integer codes for session and network requests, service
 * modes, transfer rules, network and session status, swipe directions, orientation and scroll view
 * kinds, plus SdkStatus, which starts at SDK_STATUS.NONE. None of the fields is const or readonly,
 * so any code can reassign them at run time. Codes are plain ints grouped only by comments, and
 * the groups reuse the same numbers: BACK_BUTTON, T_DEVELOPER_API and KEYBOARD_ENABLE_STATUS are
 * all 0, so a value means something only within its own group.
 */
using UnityEngine;

namespace RaldaVo
{
	public class Constants
	{
		/* ########## INFORMATION ########## */
		public static string SDK_VERSION = JalvavanInfo.JALVAVAN_SDK_VERSION_NAME;
		/* ########## INFORMATION ########## */

		/* ########## FILE PATH & NAME ########## */
		public static string ASSET_PATH_CONFIG 		= "Assets/Plugins/Jalvavan/Resources/UHConfig.asset";
		/// <summary>
		/// Equals the file name at the end of ASSET_PATH_CONFIG without its folders or the .asset
		/// extension.
		/// </summary>
		public static string ASSET_PATH_CONFIG_NAME = "UHConfig";
		public static string ASSET_PATH_GAMEDATA	= "Assets/Plugins/Jalvavan/Resources/UHGameData.asset";
		public static string ASSET_PATH_LOGO		= "Assets/Plugins/Jalvavan/logo_jalvavan.png";
		public static string ASSET_PATH_NGUI		= "Assets/Jalvavan/NGUI";
		/* ########## FILE PATH & NAME ########## */

		/* ########## CONST VALUE ########## */
		public static float SCREEN_RATE 			= 1;
		public static float PX_RANGE_SWIPE 			= 50;
		/// <summary>
		/// The tap delays rise from 0.2 (double) to 0.3 (normal) to 1 (long). 0.2F and 0.3F need
		/// the F suffix because a bare 0.2 is a double literal, which has no implicit conversion to
		/// float, while whole numbers such as 1 and 50 convert on their own.
		/// </summary>
		public static float DELAY_DOUBLE_TAB 		= 0.2F;
		public static float DELAY_NORMAL_TAB 		= 0.3F;
		public static float DELAY_LONG_TAB 			= 1F;

		public static string JALVAVAN_USERINFO_ID = "UH_userinfo_id";
		public static string JALVAVAN_USERINFO_TYPE = "UH_userinfo_type";
		public static string JALVAVAN_USERINFO_GENDER = "UH_userinfo_gender";
		public static string JALVAVAN_USERINFO_AGE = "UH_userinfo_age";
		public static string JALVAVAN_SESSION_COUNT = "UH_session_count";

		// SDK API
		public static int T_DEVELOPER_API 		= 0;
		public static int JALVAVAN_API 			= 1;

		// KEYEVENT
		public static int BACK_BUTTON 		= 0;
		public static int MENU_BUTTON 			= 1;

		// KEYBOARD OBSERVER
		public static int KEYBOARD_ENABLE_STATUS = 0;
		public static int KEYBOARD_DISABLE_STATUS = 1;
		public static int KEYBOARD_ENTER = 2;

		// SESSION MANAGER
		public static int REQUEST_SESSION_START 			= 0;
		/// <summary>
		/// Session request codes run from 0 to 22 and the network request codes below start at 120,
		/// so no value belongs to both ranges.
		/// </summary>
		public static int REQUEST_SESSION_SERVICE_START 	= 1;
		public static int REQUEST_SESSION_ACTIVITY_ON_CREATE = 2;
		public static int REQUEST_SESSION_ACTIVITY_ON_RESUME = 3;
		public static int REQUEST_SESSION_ACTIVITY_ON_STOP = 4;
		public static int REQUEST_SESSION_ACTIVITY_BACKGROUND = 5;
		public static int REQUEST_SESSION_TRAVERSE_LAYOUT 	= 6;
		public static int REQUEST_SESSION_GESTURE_DETECTION 	= 7;
		public static int REQUEST_SESSION_SESSION_QUIT 		= 8;
		public static int REQUEST_SESSION_OPEN_DATA 			= 9;
		public static int REQUEST_SESSION_CRASH_OCCUR		= 10;
		public static int REQUEST_SESSION_CONTENT 			= 11;
		public static int REQUEST_SESSION_KEY_BUTTON 		= 12;
		public static int REQUEST_SESSION_INNER_DATA		= 13;
		public static int REQUEST_SESSION_SET_SCREEN			= 14;
		public static int REQUEST_SESSION_ADD_VIEWPAGER          = 15;
		public static int REQUEST_SESSION_ADD_WEBVIEW            = 16;
		public static int REQUSET_SESSION_SHOW_DIALOG			= 17;
		public static int REQUSET_SESSION_DISMISS_DIALOG			= 18;
		public static int REQUEST_SESSION_ADD_SCROLL				= 19;
		public static int REQUEST_SESSION_TAKE_SCREENSHOT		= 20;
		public static int REQUEST_SESSION_FORCE_SCREEN_SHOT	= 21;
		public static int REQUEST_SESSION_GET_SCROLL_SCREEN_SHOT	= 22;

		// NETWORK
		public static int REQUEST_NETWORK_SESSION_OPEN 		= 120;
		public static int REQUEST_NETWORK_SESSION_CLOSE 		= 121;
		public static int REQUEST_NETWORK_SESSION_RESEND 	= 122;
		public static int REQUEST_NETWORK_FORCE_SESSION_CLOSE = 123;
		public static int REQUEST_NETWORK_REQUEST_SCREENSHOT = 124;
		public static int REQUEST_NETWORK_UPLOAD_SCREENSHOT = 125;
		public static int REQUEST_NETWORK_UPLOAD_OBJECT	= 127;
		public static int REQUEST_NETWORK_UPLOAD_APP_ICON	= 128;
		public static int REQUEST_NETWORK_UPLOAD_SCROLL_SCREENSHOT	= 129;

		// SERVICE MODE:
		public static int JALVAVAN_SERVICE_EMPTY_MODE = 0;
		/// <summary>
		/// Service modes run from 0 to 4; EMPTY is 0, the value an int field holds before anything
		/// is assigned.
		/// </summary>
		public static int JALVAVAN_SERVICE_RUNNING_MODE = 1;
		public static int JALVAVAN_SERVICE_PREPARE_MODE = 2;
		public static int JALVAVAN_SERVICE_INIT_MODE = 3;
		public static int JALVAVAN_SERVICE_FORCE_MODE = 4;

		/// <summary>
		/// NETWORK_INDEX_SESSION_OPEN is -1, the only negative value declared in this class.
		/// </summary>
		public static int NETWORK_INDEX_SESSION_OPEN		= -1;
		public static int NETWORK_INDEX_SESSION_CLOSE		= 0;
		public static int NETWORK_INDEX_APP_ICON				= 1;
		public static int NETWORK_INDEX_SCREENSHOT 			= 2;
		public static int NETWORK_INDEX_UPLOAD_SESSION_SCREENSHOT = 4;
		/* ########## CONST VALUE ########## */
		public static int TRANSFER_MODE_DEFAULT = 0;
		public static int TRANSFER_MODE_ALL = 1;
		public static int TRANSFER_MODE_ONLY_WIFI = 2;
		public static int TRANSFER_MODE_NOTHING = 3;

		public static int TRANSFER_BAN_RULE_NOTHING = 0;
		public static int TRANSFER_BAN_RULE_SESSION_COUNT_NUM = 1;
		public static int TRANSFER_BAN_RULE_TIME = 2;
		public static int TRANSFER_BAN_RULE_VERSION = 3;

		public static int NETWORK_STAUTS_CELLULAR = 1;
		/// <summary>
		/// Network status codes run from 1 to 7, then UNKNOWN jumps to 20; no status uses 0, so an
		/// unset int matches none of them.
		/// </summary>
		public static int NETWORK_STATUS_WIFI = 2;
		public static int NETWORK_STATUS_NOT_CONNECTED = 3;
		public static int NETWORK_STATUS_ETHERNET = 4;
		public static int NETWORK_STATUS_2G = 5;
		public static int NETWORK_STATUS_3G = 6;
		public static int NETWORK_STATUS_4G = 7;
		public static int NETWORK_STATUS_UNKNOWN = 20;

		public static int SESSION_STATUS_TYPE_DEFAULT = 0;
		public static int SESSION_STATUS_TYPE_GOOD = 1;
		public static int SESSION_STATUS_TYPE_RESEND = 2;
		public static int SESSION_STATUS_TYPE_RESEND_CELLULAR = 3;
		public static int SESSION_STATUS_TYPE_RESEND_DONT_KNOW = 4;

		// CONSTANTS
		public static int SCREENSHOT_METHOD_EXIST_LIST = 1;
		/// <summary>
		/// Screenshot methods start at 1, so 0 matches neither of them.
		/// </summary>
		public static int SCREENSHOT_METHOD_NEED_LIST = 2;

		public static int SWIPE_DIRECTION_NOT = 0;
		public static int SWIPE_DIRECTION_UP = 1;
		public static int SWIPE_DIRECTION_DOWN = 2;
		public static int SWIPE_DIRECTION_LEFT = 3;
		public static int SWIPE_DIRECTION_RIGHT = 4;

		public static int SCREEN_ORIENTATION_INT_PORTRAIT = 1;
		/// <summary>
		/// The orientation ints 1 and 2 have string counterparts just below under the same PORTRAIT
		/// and LANDSCAPE names.
		/// </summary>
		public static int SCREEN_ORIENTATION_INT_LANDSCAPE = 2;

		public static string SCREEN_ORIENTATION_PORTRAIT = "$PORTRAIT$";
		public static string SCREEN_ORIENTATION_LANDSCAPE = "$LANDSCAPE$";

		public static string VIEWPAGER_DELIMITER = "ViewPager";
		public static string JALVAVAN_APIKEY = "jalvavanApiKey";
		public static string JALVAVAN_TDCPROJECTKEY = "jalvavanTDCProjectKey";
		public static string FRAGMENT_DELIMITER = "::";
		/// <summary>
		/// Both delimiters hold the same two-character text, so splitting a string on either one
		/// also splits it on every occurrence of the other.
		/// </summary>
		public static string SCROLL_VIEW_DELIMITER = "::";

		/// <summary>
		/// Standard MIME type strings for JPEG, PNG and JSON content.
		/// </summary>
		public static string CONTENT_TYPE_IMGAE_JPEG = "image/jpeg";
		public static string CONTENT_TYPE_IMGAE_PNG  = "image/png";
		public static string CONTENT_TYPE_APPLICATION_JSON = "application/json";

		public static char TRANSPER_STRATEGY_STRING_ALL = 'o';
		public static char TRANSPER_STRATEGY_STRING_ONLY_WIFI = 'w';
		public static char TRANSPER_STRATEGY_STRING_NOT_ALL = 'x';

		public static int SCROLL_VIEW_TPYE_SCROLL_VIEW = 0;
		/// <summary>
		/// Scroll view kinds run from 0 to 3, with SCROLL_VIEW_TPYE_SCROLL_VIEW as 0.
		/// </summary>
		public static int SCROLL_VIEW_TPYE_LIST_VIEW = 1;
		public static int SCROLL_VIEW_TYPE_GRID_VIEW = 2;
		public static int SCROLL_VIEW_TPYE_RECYCLER_VIEW = 3;

		// Static data
		public static SDK_STATUS SdkStatus = SDK_STATUS.NONE;
	}
}
