// Stand-in for the Google Play sign-in service. Sign-in can't be had here, so it reports that the
// player is not signed in on the label it was given, and UserInfoManager.bGoogleLogin stays false.
using UnityEngine;

public class GooglePlayService : MonoBehaviour
{
	public GameObject goMessageBackground;
	public UILabel labelMessage;

	public void GoogleConnectStart()
	{
		UserInfoManager.GetInstance.bGoogleLogin = false;
		if (labelMessage != null)
			labelMessage.text = "Not signed in to Google Play";
		Debug.Log("GooglePlayService: sign-in is not available, not signed in");
	}
}
