/*
 * Shared enums for the analytics plugin: screen show/hide, SDK status, UI widget kinds, request
 * kinds, action codes, swipe direction, UI toolkit, server type and network status.
 */
namespace RaldaVo
{
    public enum SETSCREEN_TYPE { SHOW, HIDE }
    public enum SDK_STATUS { NONE , LOADING , PLAYING , STOP };
    public enum UI_OBJECT_TYPE
    {
        NONE = 0,
        BUTTON,
        GRID,
        POPUPLIST,
        SCROLLBAR,
        SLIDER,
        PROGRESSBAR,
        TABLE,
        TOGGLE ,
        PANEL ,
        SPRITE ,
        SPRITE2D ,
        TEXTURE ,
        LABEL ,
        WIDGET ,
    }

    public enum REQEST_TYPE
    {
        SESSION_OPEN,
        SESSION_CLOSE,
        SCREENSHOT_UPLOAD,
        SCREENSHOT_DOWNLOAD,
        APPICON_UPLOAD,
        OBJECT_INFO_UPLOAD,
        SCREENSHOT_UPLOAD_BY_SESSION,
        SCREENSHOT_UPLOAD_BY_SCROLLVIEW,
        REFERRER_TRACKING,
        LINK_FORWARDING,
        LINK_PING,
        GET_SCREENSHOT_LIST
      
    }

    public enum ActionType 
    {
        /// <summary>
        /// Shifting a category number left by 12 gives that category's base code: 1 gives 4096, 2
        /// gives 8192, 3 gives 12288, 5 gives 20480 and 15 gives 61440. Members with no initializer
        /// take the previous value plus one.
        /// </summary>
        ACTION_TYPE_SHIFT_VALUE = 12,
        ACTION_SCREEN_TYPE = 1,
        ACTION_SCREEN_SESSION_START = 1 << ACTION_TYPE_SHIFT_VALUE,
        /// <summary>
        /// Equals 4096 + 1 = 4097.
        /// </summary>
        ACTION_SCREEN_SESSION_QUIT,
        /// <summary>
        /// Screen start is 4096 + 1 + 256 = 4353 and sub-screen start is 4096 + 1 + 384 = 4481.
        /// Popup start and menu start follow as 4354 and 4355; popup quit and menu quit follow as
        /// 4482 and 4483.
        /// </summary>
        ACTION_SCREEN_SCREEN_START = ACTION_SCREEN_SESSION_START + 1 + 0x100,
        ACTION_SCREEN_SUB_SCREEN_START = ACTION_SCREEN_SESSION_START + 1 + 0x180,
        ACTION_SCREEN_POPUP_SCREEN_START = ACTION_SCREEN_SCREEN_START + 1,
        ACTION_SCREEN_POPUP_SCREEN_QUIT = ACTION_SCREEN_SUB_SCREEN_START + 1,
        ACTION_SCREEN_MENU_START = ACTION_SCREEN_SCREEN_START + 2,
        ACTION_SCREEN_MENU_QUIT = ACTION_SCREEN_SUB_SCREEN_START + 2,
        ACTION_SCREEN_BACKGROUND_MOVE = ACTION_SCREEN_SESSION_START +   0x100 * 2 , // 4608
        /// <summary>
        /// Base of the screen codes, 4096 + 256 = 4352: UHDataManager.SetScreenInfo records a
        /// screen as ACTION_SYSTEM + 1, which is ACTION_SCREEN_SCREEN_START (0x1101), the code
        /// UHGameDataSO.AddActionData expects right after the session start.
        /// </summary>
        ACTION_SYSTEM = ACTION_SCREEN_SESSION_START + 0x100,

        ACTION_INTERACTION_TYPE  = 2,
        ACTION_INTERACTION_TAP = 2 << ACTION_TYPE_SHIFT_VALUE , // 8192
        /// <summary>
        /// These count on from the tap code, from 8193 up to KEYBOARD_DOWN at 8202.
        /// </summary>
        ACTION_INTERACTION_DOUBLE_TAB,
        ACTION_INTERACTION_LONG_TAB,
        ACTION_INTERACTION_SWIPE,
        ACTION_INTERACTION_PINT,
        ACTION_INTERACTION_ROTATION,
        ACTION_INTERACTION_PIC,
        ACTION_INTERACTION_MENU,
        ACTION_INTERACTION_BACK,
        ACTION_INTERACTION_KEYBOARD_OPEN,
        ACTION_INTERACTION_KEYBOARD_DOWN,

        ACTION_DYNAMIC_TYPE = 3,
        ACTION_DYNAMIC_LISTVIEW_ROW_ADD = 3 << ACTION_TYPE_SHIFT_VALUE , // 12288
        ACTION_DYNAMIC_LISTVIEW_ROW_REMOVE,
        ACTION_DYNAMIC_SCROLL_CHANGE,
        ACTION_DYNAMIC_SCROLL_MAX_BOTTOM,

        ACTION_META_TYPE = 5,
        ACTION_META_USER_LOGIN = 5 << ACTION_TYPE_SHIFT_VALUE, // 20480
        ACTION_META_USER_LOGOUT,
        ACTION_META_TIME_META,
        ACTION_META_CRASH_FIRE,     // crash 정보
        ACTION_META_CONTENT_TRACKING,
        ACTION_META_CRASH_CATCH,    // android crash 예외처리
        ACTION_META_CRASH_USER,     // android crash user

        ACTION_INNER_TYPE = 15,
        ACTION_INNER_DATA_BUG = 15 << ACTION_TYPE_SHIFT_VALUE, // 61440
        /// <summary>
        /// Equals 61440 + 1024 = 62464.
        /// </summary>
        ACTION_INNER_DATA_STATS = ACTION_INNER_DATA_BUG + 0x400,

        /// <summary>
        /// Values repeat across groups. SCREEN_TYPE_NORMAL and SCROLL_TYPE_LIST_VIEW are 0, and
        /// SCREEN_TYPE_DIALOG, SCROLL_TYPE_GRID_VIEW and ACTION_SCREEN_TYPE are 1.
        /// SCROLL_TYPE_SCROLL_VIEW equals ACTION_INTERACTION_TYPE (2), and
        /// SCROLL_TYPE_RECYCLER_VIEW equals ACTION_DYNAMIC_TYPE (3). So a value alone cannot tell
        /// which name was meant, and a switch cannot list equal names as separate cases.
        /// </summary>
        SCREEN_TYPE_NORMAL = 0,
        SCREEN_TYPE_DIALOG,

        SCROLL_TYPE_LIST_VIEW = 0,
        SCROLL_TYPE_GRID_VIEW,
        SCROLL_TYPE_SCROLL_VIEW ,
        SCROLL_TYPE_RECYCLER_VIEW
    }

    public enum SwipeDirection
    {
        UP = 1,
        DOWN,
        LEFT,
        RIGHT
    }

    public enum UIType
    {
        NGUI = 0,
        UGUI
    }

    public enum ServerType
    {
        DEVELOP,
        LIVE
    }

    public enum UHNetworkStatus
    {
        NETWORK_STAUTS_CELLULAR = 1,
        NETWORK_STATUS_WIFI = 2,
        NETWORK_STATUS_NOT_CONNECTED = 3,
        NETWORK_STATUS_ETHERNET = 4,
        NETWORK_STATUS_2G = 5,
        NETWORK_STATUS_3G = 6,
        NETWORK_STATUS_4G = 7,
        NETWORK_STATUS_UNKNOWN = 20
    }

}
