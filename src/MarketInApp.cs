/*
 * Bridges in-app purchase requests to a Java payment object on Android. Start creates that object
 * and hands it the current Unity activity; the static request methods then forward a game code and
 * a product code to one Java method per store.
 */
using UnityEngine;

public class MarketInApp : MonoBehaviour {
	
	/// <summary>
	/// Shared by all request methods; it stays null until Start has run on Android, so requests
	/// must come after that.
	/// </summary>
	static AndroidJavaObject ppFacade = null;
	
	void Start () {		
		if(Application.platform == RuntimePlatform.Android){
			// Attaches the current thread to the Java VM before any JNI call.
			JavaVM.AttachCurrentThread();
			
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");	
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			
			if(jo != null){
				ppFacade = new AndroidJavaObject("com.payment.unity3d.MarketActivity");
				ppFacade.Call("initializeMarket", jo);					
			}
		}
	}

	public static void requestInAppPurchase_SK(string  szGameCode, string szInappProductCode){
		ppFacade.Call("paymentSK", szGameCode, szInappProductCode );
	}
	public static void requestInAppPurchase_KT(string  szGameCode, string szInappProductCode){
		ppFacade.Call("paymentKT", szGameCode, szInappProductCode );
	}
	public static void requestInAppPurchase_LG(string  szGameCode, string szInappProductCode){
		ppFacade.Call("paymentLG", szGameCode, szInappProductCode );
	}
	public static void requestInAppPurchase_GOOGLE(string  szGameCode, string szInappProductCode){
		ppFacade.Call("paymentGOOGLE", szGameCode, szInappProductCode );
	}
}
