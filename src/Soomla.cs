/*
 * Declares the shared enums and one constants class used across the project. Some are
 * platform-facing codes whose numbers follow native values; others are game-side sets for scenes,
 * board modes, block looks, downloads and popups. Many members carry explicit numbers, and a cast
 * to or from int uses those numbers, not the order of declaration. Several game enums end with a
 * last or Last member whose value equals the count of real members before it, so it can serve as
 * an exclusive upper bound.
 */
using UnityEngine;

/// <summary>
/// Yes is 0 and No is 1, so (int)AN_Bool.Yes is the reverse of the usual true-is-1 convention.
/// </summary>
public enum AN_Bool
{
	Yes			=  0,
	No 			=  1
}


public enum AN_PermissionState
{
	PERMISSION_GRANTED 				=  0,    //PackageManager.PERMISSION_GRANTED
	PERMISSION_DENIED 				= -1    //PackageManager.PERMISSION_DENIED
}

public enum AN_PlusBtnAnnotation
{
	ANNOTATION_NONE					=  0,
	ANNOTATION_BUBBLE				=  1,
	ANNOTATION_INLINE				=  2
}

public enum AN_PlusBtnSize
{
	SIZE_SMALL						=  0,
	SIZE_MEDIUM						=  1,
	SIZE_TALL						=  2,
	SIZE_STANDARD					=  3
}
                       
public enum AN_LicenseRequestResult
{
	RESULT_LICENSED = 0,	
	RESULT_RETRY = 1,
	RESULT_NOT_LICENSED = 2,
	ERROR_CHECK_IN_PROGRESS = 3, 
	ERROR_INVALID_PACKAGE_NAME = 4,
	ERROR_INVALID_PUBLIC_KEY = 5,
	ERROR_MISSING_PERMISSION = 6,
	ERROR_NON_MATCHING_UID = 7,
	ERROR_NOT_MARKET_MANAGED = 8,
	ERROR_UNKNOWN = 9
}

public enum AN_PushNotificationService
{
	Google	 	= 0,
	OneSignal 	= 1,
	Parse	 	= 2
}

public enum AN_SoomlaSocialProvider
{
	/// <summary>
	/// Numbering starts at 1, so default(AN_SoomlaSocialProvider), which is 0, matches no named
	/// member. The same holds for AN_SoomlaEventType, GPGameRequestType and GADBannerSize.
	/// </summary>
	FACEBOOK = 1,
	TWITTER  = 2,
	GOOGLE   = 3,
	INSTAGRAM   = 4
}

public enum AN_SoomlaEventType
{
	SOOMLA_EVENT_STARTED	= 1,
	SOOMLA_EVENT_FINISHED	= 2,
	SOOMLA_EVENT_CNACELED	= 3,
	SOOMLA_EVENT_FAILED		= 4
}

public enum GoogleAnalyticsHitType
{
	PAGEVIEW		=	0,
	APPVIEW		= 	1,
	EVENT		= 	2,
	TRANSACTION	= 	3,
	ITEM			= 	4,
	SOCIAL		= 	5,
	EXCEPTION	= 	6,
	TIMING		= 	7,
	SCREENVIEW	= 	8
}


/// <summary>
/// Plain int constants rather than an enum, so a slot can be passed where an int is expected
/// without a cast. SLOT_0 to SLOT_3 give four slots.
/// </summary>
public static class GoogleCloudSlot
{
	public const int SLOT_0  =  0;
	public const int SLOT_1  =  1;
	public const int SLOT_2  =  2;
	public const int SLOT_3  =  3;
}
                                                                        

public enum AN_InAppType
{
	Consumable		= 0,
	NonConsumable	= 1,
	Subscription	= 2
}

public enum GoogleGender {
	Unknown = 0,
	Male = 1,
	Female = 2,
}

public enum AN_CameraCaptureType
{
	Thumbnail 		= 0,
	FullSizePhoto	= 1 
}

public enum AndroidCameraImageFormat
{
	JPG 	= 0,
	PNG 	= 1
}


public enum AndroidDialogResult
{
	YES 				= 0,
	NO					= 1,
	RATED				= 2,
	REMIND				= 3, 	
	DECLINED			= 4,
	CLOSED				= 5	
}

/// <summary>
/// Months are zero-based: JANUARY is 0 and DECEMBER is 11, so a calendar month number is the value
/// plus one.
/// </summary>
public enum AndroidMonth
{
	JANUARY		= 0,
	FEBRUARY	= 1,
	MARCH		= 2,
	APRIL		= 3,
	MAY			= 4,
	JUNE		= 5,
	JULY		= 6,
	AUGUST		= 7,
	SEPTEMBER	= 8,
	OCTOBER		= 9,
	NOVEMBER	= 10,
	DECEMBER	= 11
}

public enum ESoundType {
	Blocktouch,
	OpenPopup,
	RankingChange,
}


/// <summary>
/// Declared from ALL_TIME down, but the values run TODAY 0, WEEK 1, ALL_TIME 2, the same numbers
/// GK_TimeSpan uses.
/// </summary>
public enum GPBoardTimeSpan
{
	ALL_TIME 		= 2,
	WEEK 			= 1,
	TODAY 			= 0
}

public enum GPAchievementState
{
	STATE_UNLOCKED	= 0,
	STATE_REVEALED 	= 1,
	STATE_HIDDEN 	= 2
}
                
                
public enum GPAchievementType
{
	TYPE_STANDARD		= 0,
	TYPE_INCREMENTAL  	= 1
}
                                
public enum GPGameRequestType
{
	TYPE_GIFT 		= 1,
	TYPE_WISH 		= 2
}
                                
public enum GPLogLevel
{
	VERBOSE 	= 0,
	INFO 		= 1,
	WARNING 	= 2,
	ERROR		= 3
}

public enum GPConnectionState
{
	STATE_UNCONFIGURED	= 0,
	STATE_DISCONNECTED 	= 1,
	STATE_CONNECTING   	= 2,
	STATE_CONNECTED    	= 3
}

public enum GP_GamesActivityResultCodes
{			
	/// <summary>
	/// RESULT_OK -1, RESULT_CANCELED 0 and RESULT_FIRST_USER 1 are the same numbers as Android's
	/// Activity result codes. The 10001 to 10008 block follows the platform's games result codes.
	/// </summary>
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,
	RESULT_RECONNECT_REQUIRED = 10001,
	RESULT_SIGN_IN_FAILED = 10002,
	RESULT_LICENSE_FAILED = 10003,
	RESULT_APP_MISCONFIGURED = 10004,
	RESULT_LEFT_ROOM = 10005,
	RESULT_NETWORK_FAILURE = 10006,
	RESULT_SEND_REQUEST_FAILED = 10007,
	RESULT_INVALID_ROOM = 10008
};

public enum AdroidActivityResultCodes
{			
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,
};



public enum GP_TBM_MatchStatus 
{
	MATCH_STATUS_AUTO_MATCHING 	= 	0,
	MATCH_STATUS_ACTIVE 		= 	1,
	MATCH_STATUS_COMPLETE 		= 	2, 
	MATCH_STATUS_EXPIRED 		= 	3, 
	MATCH_STATUS_CANCELED 		= 	4
}

public enum GP_TBM_MatchTurnStatus 
{
	MATCH_TURN_STATUS_INVITED 		= 	0,
	MATCH_TURN_STATUS_MY_TURN 		= 	1,
	MATCH_TURN_STATUS_THEIR_TURN 	= 	2,
	MATCH_TURN_STATUS_COMPLETE 		= 	3
}

public enum GP_TBM_MatchesSortOrder 
{
	SORT_ORDER_MOST_RECENT_FIRST 	= 	0,
	SORT_ORDER_SOCIAL_AGGREGATION 	= 	1
}

public enum EUIAnchorType
{
    None = 0,
    Upper_Left = 1,
    Upper_Middle = 2,
    Upper_Right = 3,
    Middle_Left = 4,
    Middle_Right = 5,
    Bottom_Left = 6,
    Bottom_Middle = 7,
    Bottom_Right = 8,
    Middle_OffSet = 9
}

/// <summary>
/// Values are implicit, running from eDefaultScene 0 to eNewsScene 14. Inserting a member anywhere
/// but the end shifts every later value, which changes the meaning of any integer already cast from
/// it.
/// </summary>
public enum EScene {
        eDefaultScene = 0,
        eMainMenuScene,
        eLobbyScene,
        eGameWaitScene,
        eGameScene,
        eResultScene,
        eDummyResultScene,
        eMyPageScene,
        eShopScene,
        eTutorialScene,
        eGenderSelectScene,
        eOptionScene,
        eGameOverScene,
		eFriendsScene,
		eNewsScene
}

/// <summary>
/// FRIENDS is 0 and GLOBAL is 1, the reverse of GPCollectionType, so converting one into the other
/// through int swaps the two collections.
/// </summary>
public enum GK_CollectionType {
	FRIENDS = 0,
	GLOBAL = 1
}
public enum GameMode
{
	mode6x6 = 0,
	mode7x7,
	mode8x8,
	mode8x8bomb20,
	mode8x8mobm30
}

public enum Difficulty
{
	easy = 0,
	normal,
	hard,
	/// <summary>
	/// last is 3, the count of the difficulties above it.
	/// </summary>
	last
}
public enum BlockColor
{
	/// <summary>
	/// Declared out of numeric order. By value the colors run red 0, orange 1, green 2, purple 3,
	/// blue 4, and last 5 is their count.
	/// </summary>
	blue =4 ,
	red =0 ,
	green =2 ,
	purple =3 ,
	orange =1 ,
	last = 5
}

public enum BlockShape
{
	/// <summary>
	/// By value the shapes run cicle 0, rectangle 1, diamond 2, plus 3, star4 4, star8 5, with last
	/// 6 as the count.
	/// </summary>
	plus=3 ,
	diamond=2 ,
	star4=4 ,
	star8=5 ,
	cicle=0 ,
	rectangle =1 ,
	last =6
}


public enum ESortType { 
	NONE = 0,
	FREEPASS,
	NEWSONG,
	RECOMMEND,
	POPULARITY,
	MYSONG,
	MYSONG_DIFFICULTY,
	MYSONG_MUSICTITLE,
	MYSONG_ARTIST,
	SEARCH,
	SEARCH_KPOP,
	SEARCH_POP,
	SEARCH_CLASSIC,
	SEARCH_ETC,
	BUYSONG
};

public enum AbilityType
{
	Breathe = 0,
	Difficulty,
	Speed,
	Score,
	Combo,
	/// <summary>
	/// Last is 5, the count of abilities from Breathe 0 to Combo 4.
	/// </summary>
	Last
}

public enum Carrier
{
	SKT		=0 ,
	KT = 1,
	LGU = 2,
	GOOGLE = 3,
	/// <summary>
	/// Last is 4, one past the highest carrier value.
	/// </summary>
	Last = 4
}
public enum GK_InviteRecipientResponse
{
	Accepted = 0,
	Declined = 1,
	Failed = 2,
	Incompatible = 3,
	UnableToConnect = 4,
	NoAnswer = 5
}


public enum GK_MatchType
{
	TurnBased = 0,
	RealTime = 1
}

public enum GK_PlayerConnectionState
{
	Unknown = 0,
	Connected = 1,
	Disconnected = 2
}
public enum GK_TimeSpan{
	ALL_TIME	= 		2,
	WEEK 		= 		1,
	TODAY 		= 		0
}

public enum GK_MatchSendDataMode
{
	RELIABLE = 0,
	UNRELIABLE = 1
}
                    
public enum GK_PhotoSize
{
	GKPhotoSizeSmall,
	GKPhotoSizeNormal
}

public enum GK_TurnBasedMatchOutcome {
	None = 0,
	Quit = 1,
	Won = 2,
	Lost = 3,
	Tied = 4,
	TimeExpired = 5,
	First = 6,
	Second = 7,
	Third = 8,
	Fourth = 9
}

public enum GK_TurnBasedMatchStatus
{
	Unknown = 0,
	Open = 1,  
	Ended = 2, 
	Matching = 3	      
}

public enum GK_TurnBasedParticipantStatus
{
	Unknown = 0,
	Invited = 1,
	Declined = 2,
	Matching = 3,
	Active = 4,
	Done = 5
}

public enum EPopupManagerStyle
{	
	STYLE1_TITLE_MESSAGE = 0,
	STYLE2_TITLE_MESSAGE_BUTTON = 1,
	STYLE3_TITLE_MESSAGE_BUTTON_BUTTON = 2,
	STYLE4_TITLE_MESSAGE_IMAGE = 3,
	STYLE5_TITLE_MESSAGE_IMAGE_BUTTON = 4,
	STYLE6_TITLE_MESSAGE_IMAGE_BUTTON_BUTTON = 5,
}

public enum EPopupManagerSkinType
{
	NORMAL = 0,
	WARNING = 1,
	BEAUTIFUL = 2,
}

public enum EPopupManagerClosed
{
	NO_BUTTON_PRESSED = 0,
	FIRST_BUTTON_PRESSED = 1,
	SECOND_BUTTON_PRESSED = 2,
}

public enum EServerErrorCode
{
	ESEC_No_Userinfo = 8000,
	ESEC_Fail_Insert = 9000,
}

public enum ENetError {
	eDefault,
	ePHPGetUserInfo,
	ePHPGetMusicInfo,
	ePHPPlayMusic,
	eDownloadAsset,
	eCrashAsset,
	eSendResult
}

public enum EDownManagerType {
	NONE,
	ASSETBUNDLE,
	/// <summary>
	/// TEXTURE2D is the type ShowFriendPic queues, and its callback casts the downloaded object to
	/// Texture2D.
	/// </summary>
	TEXTURE2D,
	STRING,
	PHP
}

public enum EDownManagerStatus {
	NONE,
	DOWNLOADING,
	WAITING_RETRY,
	SUCCESS,
	FAIL,
	UNLOADED
}
public enum EDownManagerPHPResult {
	NONE,
	SUCCESS,
	NODATA,
	ERROR_QUERYFAILED,
	ERROR_CRITICAL,
	ERROR_HASH,
	ERROR_UNKNOWN,
	ERROR_SERVERTIME
}

public enum EDownloadType {
	eDefault = 0,
	eTextureIMG,
	eAssetBundle,
	eText,
	eTexture_PMang,
	eSystemIMG
}

public enum GADBannerSize {
	BANNER			=	1,
	SMART_BANNER	=	2,
	FULL_BANNER	=	3,
	LEADERBOARD		=	4,
	MEDIUM_RECTANGLE=	5,
}


public enum GADInAppResolution {
	RESOLUTION_SUCCESS 			= 0,
	RESOLUTION_FAILURE 			= 1,
	RESOLUTION_INVALID_PRODUCT 	= 2,
	RESOLUTION_CANCELLED 		= 3
}

public enum GP_InvitationType {
	INVITATION_TYPE_REAL_TIME = 0,
	INVITATION_TYPE_TURN_BASED = 1
}

/// <summary>
/// GLOBAL is 0 and FRIENDS is 1, the reverse of GK_CollectionType.
/// </summary>
public enum GPCollectionType {
	GLOBAL = 0,
	FRIENDS = 1
}

public enum GP_AppStateStatusCodes
{
	STATUS_OK = 0,
	STATUS_INTERNAL_ERROR = 1,
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,
	STATUS_NETWORK_ERROR_STALE_DATA = 3,
	STATUS_NETWORK_ERROR_NO_DATA = 4,
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
	STATUS_DEVELOPER_ERROR = 7,
	/// <summary>
	/// The values skip 8 to 13 and then jump to a 2000 block, so this set cannot be walked as one
	/// contiguous range.
	/// </summary>
	STATUS_INTERRUPTED = 14,
	STATUS_TIMEOUT = 15,
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
	STATUS_WRITE_SIZE_EXCEEDED = 2001,
	STATUS_STATE_KEY_NOT_FOUND = 2002,
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
}


public enum GP_RTM_RoomStatus {
	
	/// <summary>
	/// The -1 default shares this enum with the room statuses 0 to 3, so a room value may be this
	/// marker rather than a real status.
	/// </summary>
	ROOM_VARIANT_DEFAULT = -1,
	ROOM_STATUS_INVITING = 0,
	ROOM_STATUS_AUTO_MATCHING = 1,
	ROOM_STATUS_CONNECTING = 2,
	ROOM_STATUS_ACTIVE = 3
	
};

public enum GP_RTM_PackageType {
	
	RELIABLE,
	UNRELIABLE
	
}
public enum GP_RTM_ParticipantStatus{
	STATUS_NOT_INVITED_YET 	=	0,
	STATUS_INVITED 			=	1,
	STATUS_JOINED 			=	2,
	STATUS_DECLINED 		=	3,
	STATUS_LEFT 			=	4,
	STATUS_FINISHED 		=	5,
	STATUS_UNRESPONSIVE 	=	6
}


public enum GP_RTM_MessageType {
	
	Reliable,
	Unreliable
	
}

public enum GP_QuestSortOrder{
	SORT_ORDER_RECENTLY_UPDATED_FIRST = 0,
	SORT_ORDER_ENDING_SOON_FIRST = 1	
}

public enum GP_QuestState{
	STATE_UPCOMING = 1,
	STATE_OPEN = 2,
	STATE_ACCEPTED = 3,
	STATE_COMPLETED = 4,
	STATE_EXPIRED = 5,
	STATE_FAILED = 6
}

public enum GP_QuestsSelect{
	SELECT_UPCOMING 	= 1,
    SELECT_OPEN 		= 2,
    SELECT_ACCEPTED		= 3,
    SELECT_COMPLETED 	= 4,
    SELECT_EXPIRED		= 5,
    SELECT_FAILED		= 6,
    /// <summary>
    /// Values 1 to 6 line up with the GP_QuestState values. 101 and 102 are extra selectors with no
    /// matching state.
    /// </summary>
    SELECT_COMPLETED_UNCLAIMED	=	101,
    SELECT_ENDING_SOON	=	102
}
