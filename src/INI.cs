/*
 * Static settings for the whole game: feature switches, tuning values, character part lists,
 * offline song data, and the server and storage locations. SetINI fills FilePath from the running
 * platform, and fills ConnectDBPath and ConnectFTPPath from the ConnectBribeVel and
 * ConnectBribeVelFTP selectors. It must therefore run before the paths are read, and again after
 * either selector changes. All fields are mutable statics shared by every caller.
 */
using UnityEngine;
using System.IO;

public class INI {

	public static string HashKey = "YOUR_HASH_KEY";
	public static EScene StartScene = EScene.eDefaultScene;
	public static bool DrawInfo = false;
	public static string FilePath = string.Empty;
	public static string ConnectDBPath = string.Empty;
	public static string ConnectFTPPath = string.Empty;
	
	public static string URL_WriteReview = string.Empty;
	public static string APPVer = "1.08";
	public static string DeviceVer = "5.1";
	public static string UnityVer = "U350";
 	public static bool UseFaceBook = false;
    public static bool UseTwitter = false;
	
	public static string URL_NeoCS = string.Empty;
	
	//====================Connection==========================//
	public static int World = 1;//월드
	public static int ConnectBribeVel = 1;//PMang웹서버 연결결정
	public static int ConnectBribeVelFTP = 1;//BribeVelFTP 연결결정
	public static int ConnectPP = 2;//SelleDor 연결결정 	
	
	public static float CharacterOutlineThickness = 0.008f;//캐릭터 외곽선 두께
	public static float SkinOutlineThicknessMultiply = 0.7f;//캐릭터 피부부분 곱셈....
	public static float AnimationBlendingTime = 0.3f;//애니메이션 블렌딩되는 시간
	public static float IntervalComponent = 0.15f;//컴포넌트 간격띄우기
	public static float LookAtSpeed = 2.0f;//얼굴 이동 속도
	public static float MoveSpeed = 10.0f;
	
	public static float ResolutionWidth = 960f; //해상도
	public static float ResolutionHeight = 640f; //해상도
	public static float SendNetTime = 30f;
	
	public static float OffSetAnimSpeed = 1.0f;//오프셋용 애니메이션 속도
	
	//=====================================================================//
	public static bool Play30S = false;//30초
	public static bool DeveloperMode = false;//데벨모드
	//=====================================================================//
	public static int UseVibrate = 1;
	public static int UseDataNetwork = 1;
	public static int UseHighGraphic = 1;
	public static int UseTimeLine = 0;
	public static bool UseSimpleShader = false;
	
	public static int[] MaleParts1 = new int[]{10001};
	public static int[] MaleParts2 = new int[]{11001, 11002};
	public static int[] MaleParts3 = new int[]{12001, 12002};
	public static int[] MaleParts4 = new int[]{13001};
	public static int[] MaleParts5 = new int[]{14001, 14002};
	public static int[] MaleParts6 = new int[]{15001, 15002};
	public static int[] MaleParts7 = new int[]{16001};
	public static int[] MaleParts8 = new int[]{17001};
	public static int[] MaleParts9 = new int[]{19501};
	
	public static int[] FemaleParts1 = new int[]{20001};
	public static int[] FemaleParts2 = new int[]{21001, 21002};
	public static int[] FemaleParts3 = new int[]{22001, 22002};
	public static int[] FemaleParts4 = new int[]{23001};
	public static int[] FemaleParts5 = new int[]{24001, 24002};
	public static int[] FemaleParts6 = new int[]{25001, 25002};
	public static int[] FemaleParts7 = new int[]{26001};
	public static int[] FemaleParts8 = new int[]{27001};
	public static int[] FemaleParts9 = new int[]{29501};
	
	public static bool OffLineMode = false;
	/// <summary>
	/// Offline song table held as one string: each record ends with a semicolon, and fields within
	/// a record are separated by commas.
	/// </summary>
	public static string OffLineData = 
	@"21,120,shinee_juliette,shinee_juliette,1,1,2,OK,줄리엣,샤이니,296,300,1;1,120,orangecaramel_magicgirl,orangecaramel_magicgirl,1,1,1,OK,마법소녀,오렌지 캬라멜,254,274,1;22,120,shinee_ringdingdong,shinee_ringdingdong,1,1,2,OK,Ring Ding Dong,샤이니,297,301,1;23,120,snsd_babybaby,snsd_babybaby,1,1,2,OK,Baby Baby,소녀시대,298,302,1;24,120,snsd_snsd,snsd_snsd,1,1,1,OK,소녀시대,소녀시대,299,303,1;2,120,rainbow_a,rainbow_a,1,1,2,OK,A,레인보우,255,275,1;3,120,Kara_Jumping,Kara_Jumping,1,1,1,OK,점핑,카라,256,276,1;4,120,Kara_Step,Kara_Step,1,1,2,OK,STEP,카라,257,277,1;5,120,Kara_Mister,Kara_Mister,1,1,3,OK,미스터,카라,258,278,1;6,120,wenospeakamerican,wenospeakamerican,1,1,1,OK,We no speak americano,Yolanda Be cool & DC,259,279,1;7,120,BoPeep,BoPeep,1,1,1,OK,Bo Peep Bo Peep,티아라,260,280,1;8,120,BEG_abracadabra,BEG_abracadabra,1,1,3,OK,아브라카다브라,브아걸,261,281,1;9,120,parkmyungsoo_kingofsea,parkmyungsoo_kingofsea,1,1,1,OK,바다의 왕자,박명수,262,292,1;10,120,apink_idontknow,apink_idontknow,1,1,1,OK,몰라요,A-Pink,263,282,1;11,120,spankers_EveryoneaDJ,spankers_EveryoneaDJ,1,1,2,OK,Everyone a DJ,Spankers,264,293,1;12,120,snsd_gee,snsd_gee,1,1,1,OK,Gee,소녀시대,265,283,1;13,120,snsd_genie,snsd_genie,1,1,2,OK,소원을 말해봐,소녀시대,266,284,1;14,120,snsd_kissingyou,snsd_kissingyou,1,1,1,OK,Kissing you,소녀시대,267,285,1;15,120,superjr_sorrysorry,superjr_sorrysorry,1,1,3,OK,Sorry Sorry,슈퍼주니어,268,286,1;16,120,pororo,pororo,1,1,2,OK,뽀롱뽀롱 뽀로로,뽀로로,269,287,1;17,120,turkish,turkish,1,1,1,OK,터키 행진곡,모짜르트,270,288,1;18,120,DJDOC_dancingwithdoc,DJDOC_dancingwithdoc,1,1,1,OK,DOC와 춤을,DJ DOC,271,289,1;19,120,nobrain_ufallinloveme,nobrain_ufallinloveme,1,1,3,OK,넌 내게 반했어,노브레인,272,290,1;20,120,freedom_uv,freedom_uv,1,1,3,OK,이태원 프리덤,UV,273,291,1;";
	public static int nDefaultMenuMyPage = 0;
	
	public static int TutorialMusic = 5;
	
	/// <summary>
	/// Platform checks run first, then the two server selectors; each step logs its result.
	/// </summary>
	public static void SetINI(){
		
		// In the macOS editor the base folder is two levels above the data folder.
		if(Application.platform == RuntimePlatform.OSXEditor){
			FilePath = Application.dataPath + @"/../..";
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer){
			// On iOS a Library/Caches folder two levels above the data folder is used when it
			// exists; otherwise the Documents folder at the same level is used.
			string path = Application.dataPath  + "/../../Library/Caches/";
			if(Directory.Exists(path)){
				Debug.Log("캐시 사용 M /../../Library/Caches/ >");
				FilePath = Application.dataPath + "/../../Library/Caches" ; 
			}
			else{
				Debug.Log("캐시 사용불가 < /../../Library/Caches/ >");

				FilePath = Application.dataPath  + "/../../Documents";
			}
		}
		else if(Application.platform == RuntimePlatform.Android){
			FilePath = Application.persistentDataPath;
		}
		else{
			// Any other platform, including the Windows editor and desktop players, only logs an
			// error and leaves FilePath at its previous value.
			Debug.LogError("기타 플랫폼 : " + Application.platform);
		}
		Debug.Log("기본폴더 : " + FilePath );
		
		// Value 1 also turns DrawInfo on; a value outside 1 to 3 leaves ConnectDBPath unchanged.
		switch(ConnectBribeVel){
		case 1:
			ConnectDBPath = "http://qa.mstar.example/php/";
			DrawInfo = true;
			break;
		case 2:
			ConnectDBPath = "http://sqa.mstar.example/php/";
			break;
		case 3:
			ConnectDBPath = "http://mstar.example/php/";
			break;
		}
		Debug.Log("웹서버 Url : " + ConnectDBPath);
		
		
		// Same scheme for the file server: 1 also sets DrawInfo, and a value outside 1 to 3 keeps
		// ConnectFTPPath as it was. Only the first choice uses an FTP URL; the others use HTTP.
		switch(ConnectBribeVelFTP){
		case 1:
			ConnectFTPPath = "ftp://203.0.113.10/mstar/";
			DrawInfo = true;
			break;
		case 2:
			ConnectFTPPath = "http://qa.img.example/mstar/";
			break;
		case 3:
			ConnectFTPPath = "http://img.example/mstar/";
			break;
		}
		Debug.Log("파일서버 Url : " + ConnectFTPPath);
	}
}
