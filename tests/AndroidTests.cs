using System;
using System.Collections;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>The Android bridges, on the default platform and with the platform set to Android.</summary>
public class AndroidTests : GameTest
{
	[Fact]
	public void OffAndroidTheBridgesCallNothingAndAPaymentHasNoFacade()
	{
		Run("");
		NativeInterface.ShowGoogleMarket("gem");
		NativeInterface.SetupAds();
		NativeInterface.FacebookLogin();
		NativeInterface.FacebookLogout();
		NativeInterface.FBLoginCheck();
		AndroidManager.GetInstance().ShowAds(2);
		NorviVel.SBTargetAndroidManager sbTarget = NorviVel.SBTargetAndroidManager.GetInstance();
		sbTarget.StartCoroutine(sbTarget.Initialize("customer", "game", "user"));
		new GameObject("Market").AddComponent<MarketInApp>();
		Engine.Step();

		Assert.Empty(AndroidJavaObject.Calls);
		Assert.Throws<NullReferenceException>(() => NativeInterface.CarrierPayment(Carrier.SKT, "game", "gem", 1));
		Assert.Throws<NullReferenceException>(() => MarketInApp.requestInAppPurchase_KT("game", "gem"));
	}

	[Fact]
	public void OnAndroidTheBridgesCallJavaAndNothingComesBack()
	{
		Application.platform = RuntimePlatform.Android;

		// Even on Android, a payment made before any MarketInApp exists throws, yet the market's
		// Java setup has already been recorded by then.
		Assert.Throws<NullReferenceException>(() => NativeInterface.CarrierPayment(Carrier.GOOGLE, "game", "gem", 1));
		Assert.Contains("com.payment.unity3d.MarketActivity.initializeMarket(com.unity3d.player.UnityPlayer.currentActivity)", AndroidJavaObject.Calls);

		new GameObject("Market").AddComponent<MarketInApp>();
		// One frame lets the new MarketInApp run its start-up, after which payments reach Java
		// instead of throwing as above.
		Engine.Step();
		NativeInterface.CarrierPayment(Carrier.LGU, "game", "gem", 1);
		Assert.Equal("com.payment.unity3d.MarketActivity.paymentLG(game, gem)", AndroidJavaObject.Calls[AndroidJavaObject.Calls.Count - 1]);
		NativeInterface.ShowGoogleMarket("gem");
		// The item id is passed as both arguments of the Google payment.
		Assert.Equal("com.payment.unity3d.MarketActivity.paymentGOOGLE(gem, gem)", AndroidJavaObject.Calls[AndroidJavaObject.Calls.Count - 1]);

		NativeInterface.FBLoginCheck();
		Assert.Equal("com.sns.facebook.NativeHub.CheckFacebookLogin()", AndroidJavaObject.Calls[AndroidJavaObject.Calls.Count - 1]);

		NorviVel.SBTargetAndroidManager sbTarget = NorviVel.SBTargetAndroidManager.GetInstance();
		sbTarget.StartCoroutine(sbTarget.Initialize("customer", "game", "user"));
		Assert.Contains("com.obrania.sbdeviceinfo.SBPluginActivity.SetActivity(com.unity3d.player.UnityPlayer.currentActivity)", AndroidJavaObject.Calls);
		Assert.Equal("com.obrania.sbdeviceinfo.SBPluginActivity.GCMRgisterDevice(YOUR_GCM_SENDER_ID)", AndroidJavaObject.Calls[AndroidJavaObject.Calls.Count - 1]);

		// The Java side hands the push token back; its registration carries the ids given to Initialize.
		IEnumerator register = (IEnumerator)typeof(NorviVel.SBTargetAndroidManager).GetMethod("GCMRegister", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sbTarget, new object[] { "token" });
		register.MoveNext();
		WWW post = (WWW)register.Current;
		Assert.StartsWith("https://", post.url);
		Assert.Contains("CustomerID=customer&GameID=game&UserKey=user&Token=token", Encoding.UTF8.GetString(post.form.data));
	}

	[Fact]
	public void GameServerConnectShowsTheMenusLoginButtons()
	{
		Run("");
		AndroidManager android = AndroidManager.GetInstance();

		android.StartCoroutine(android.GameServerConnect());

		Assert.NotNull(GameObject.Find("Button_GoogleLogin"));
		Assert.NotNull(GameObject.Find("Button_FacebookLogin"));
	}
}
