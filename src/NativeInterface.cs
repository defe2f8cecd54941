/*
 * Static bridge from Unity script to Java objects on Android. Each call looks up the current
 * activity through UnityPlayer, builds a fresh Java helper object, initialises it with that
 * activity, then invokes one named Java method on it. Payment, store and ads calls go through a
 * market helper class, while the three Facebook calls go through a separate hub class. The single
 * static field holds whichever helper was built last, so it switches between the two Java classes
 * from call to call. CarrierPayment also dispatches to MarketInApp by carrier, and that dispatch
 * runs on every platform, not only Android.
 */
using UnityEngine;

public class NativeInterface {

	// AndroidJavaObject.
    private static AndroidJavaObject ppFacade = null;

    /// <summary>
    /// nItemID is not read here. After the Android helper setup, the carrier value picks one of
    /// four MarketInApp purchase requests; any other carrier value matches no branch and sends no
    /// request.
    /// </summary>
    public static void CarrierPayment(Carrier Carrier, string szProductID, string szItemID,int nItemID)
	{
        if (Application.platform == RuntimePlatform.Android) {
            // Attaches the calling thread to the Java VM before any Java-backed object is touched.
            JavaVM.AttachCurrentThread();

            AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = cls.GetStatic<AndroidJavaObject>("currentActivity");
			
			// AudroidJava Object of Class Initializing.
			if(activity != null) {
                // A new market helper is built and initialised with the activity on each call,
                // overwriting whatever ppFacade held before.
                ppFacade = new AndroidJavaObject ("com.payment.unity3d.MarketActivity");
                ppFacade.Call("initializeMarket", new object[] {activity});
            }
        }

		// This check sits outside the Android block, so it also runs in the editor and on other
		// platforms.
		if(Carrier == Carrier.LGU)
			MarketInApp.requestInAppPurchase_LG(szProductID, szItemID);
		else if(Carrier == Carrier.KT)
			MarketInApp.requestInAppPurchase_KT(szProductID, szItemID);
		else if(Carrier == Carrier.SKT)
			MarketInApp.requestInAppPurchase_SK(szProductID, szItemID);
        else if (Carrier == Carrier.GOOGLE)
            MarketInApp.requestInAppPurchase_GOOGLE(szProductID, szItemID);


	}

    public static void ShowGoogleMarket(string szIAPID)
    {
        if (Application.platform == RuntimePlatform.Android) {
            JavaVM.AttachCurrentThread();

            AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = cls.GetStatic<AndroidJavaObject>("currentActivity");
            
            // AudroidJava Object of Class Initializing.
            if(activity != null) {
                ppFacade = new AndroidJavaObject ("com.payment.unity3d.MarketActivity");
                ppFacade.Call("initializeMarket", new object[] {activity});
            }
            // The same product id is passed as both Java arguments.
            ppFacade.Call("paymentGOOGLE", new object[] {szIAPID, szIAPID});
        }
    }


    public static void SetupAds()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            JavaVM.AttachCurrentThread();
            
            AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = cls.GetStatic<AndroidJavaObject>("currentActivity");
            
            // AudroidJava Object of Class Initializing.
            if (activity != null)
            {
                ppFacade = new AndroidJavaObject("com.payment.unity3d.MarketActivity");
                ppFacade.Call("initializeMarket", new object[] { activity });
            }
            ppFacade.Call("SetupAds");
        }
    }

    public static void FacebookLogin()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            JavaVM.AttachCurrentThread();
            
            AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = cls.GetStatic<AndroidJavaObject>("currentActivity");
            
            // AudroidJava Object of Class Initializing.
            if (activity != null)
            {
                // Facebook calls use a different Java class and init method from the market calls,
                // so afterwards ppFacade holds this hub object.
                ppFacade = new AndroidJavaObject("com.sns.facebook.NativeHub");
                ppFacade.Call("initializeNativeHub", new object[] { activity });
            }
            ppFacade.Call("FacebookLogin");
        }
    }

    public static void FacebookLogout()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            JavaVM.AttachCurrentThread();
            
            AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = cls.GetStatic<AndroidJavaObject>("currentActivity");
            
            // AudroidJava Object of Class Initializing.
            if (activity != null)
            {
                ppFacade = new AndroidJavaObject("com.sns.facebook.NativeHub");
                ppFacade.Call("initializeNativeHub", new object[] { activity });
            }
            ppFacade.Call("FacebookLogout");
        }
    }

    public static void FBLoginCheck()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            JavaVM.AttachCurrentThread();
            
            AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = cls.GetStatic<AndroidJavaObject>("currentActivity");
            
            // AudroidJava Object of Class Initializing.
            if (activity != null)
            {
                ppFacade = new AndroidJavaObject("com.sns.facebook.NativeHub");
                ppFacade.Call("initializeNativeHub", new object[] { activity });
            }
            // The Java method name differs from this C# method's name.
            ppFacade.Call("CheckFacebookLogin");
        }
    }
}
