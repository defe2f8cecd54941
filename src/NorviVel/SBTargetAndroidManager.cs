/*
 * Lazily created singleton that links Unity to an Android Java plugin class and posts device data
 * to a web endpoint. On Android, Awake hands the current activity to the plugin. Initialize then
 * stores the customer, game and user ids and asks the plugin to register for cloud messages.
 * OnRegistrationReviced posts a given registration id with those stored ids as a Type 2 form, and
 * ReqSendPacket builds a Type 1 form with device and locale fields. On other platforms the Java
 * calls are skipped and return an empty string.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



namespace NorviVel
{

    public class SBTargetAndroidManager : MonoBehaviour
    {

        AndroidJavaObject curActivity;
        AndroidJavaClass jc;
        static AndroidJavaObject NavigationObject;

        public string strLog = "No Java Log";

        private string _url = "https://customerdb.example/MMaspx/MM.aspx";

        private string _userKey = string.Empty;
        private string _customId = string.Empty;
        private string _gameId = string.Empty;
        private string _packages = string.Empty;

        private static SBTargetAndroidManager _instance = null;
        /// <summary>
        /// Makes a GameObject named SBTargetAndroidManager with this component on the first call
        /// and returns that same one afterwards.
        /// </summary>
        public static SBTargetAndroidManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new GameObject("SBTargetAndroidManager").AddComponent<SBTargetAndroidManager>();
            }

            return _instance;
        }

        void Awake()
        {

            Debug.Log("Start_SBTarget");

            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                // jc is only set on Android, so each later call into it sits behind the same
                // platform check.
                curActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

                jc = new AndroidJavaClass("com.obrania.sbdeviceinfo.SBPluginActivity");
                jc.CallStatic("SetActivity", curActivity);
            }
        }

        void Start()
        {


        }

        private string GetCallJavaFunc(string method, string param)
        {
            string returnValue = string.Empty;
            if (Application.platform == RuntimePlatform.Android)
            {
                // Calls the named static method with no arguments and returns its string result.
                returnValue = jc.CallStatic<string>(method);
            }

            return returnValue;
        }

        private string GetCallJavaFuncParam(string method, params object[] args)
        {
            string returnValue = string.Empty;
            if (Application.platform == RuntimePlatform.Android)
            {
                // Forwards args to the named static method; off Android the result stays empty.
                returnValue = jc.CallStatic<string>(method, args);

            }

            return returnValue;
        }


        /// <summary>
        /// Keeps the three ids for the requests below, then registers the device.
        /// </summary>
        public IEnumerator Initialize(string customId, string gameId, string userkey)
        {
            _customId = customId;
            _gameId = gameId;
            _userKey = userkey;
            yield return StartCoroutine(GCMRegisterDevice());
        }

        public IEnumerator GCMRegisterDevice()
        {
            Debug.Log("GCMRegisterDevice");
            // Going through GetInstance means the call uses the singleton's jc.
            GetInstance().GetCallJavaFuncParam("GCMRgisterDevice", new object[] { "YOUR_GCM_SENDER_ID" });
            yield return true;
        }

        private IEnumerator ReqSendPacket()
        {
           
            WWWForm wForm = new WWWForm();
            wForm.AddField("Type", 1);
            Debug.Log("ReqSendPacket");
            // Type 1 form: the device id, the three stored ids, the package string and the system
            // language name, such as English.
            wForm.AddField("UDID", SystemInfo.deviceUniqueIdentifier.ToString());
            wForm.AddField("CustomerID", _customId);
            wForm.AddField("GameID", _gameId);
            wForm.AddField("UserKey", _userKey);
            wForm.AddField("Package", _packages);
            wForm.AddField("Locale", Application.systemLanguage.ToString());

            // The response is awaited and then disposed without being read.
            WWW www = new WWW(_url, wForm);
            yield return www;
            www.Dispose();
            www = null;
            yield return false;
        }

        private IEnumerator GCMRegister(string szGCMRegistrationID)
        {

            WWWForm wwwFormUser = new WWWForm();
            wwwFormUser.AddField("Type", 2);
            wwwFormUser.AddField("CustomerID", _customId);
            wwwFormUser.AddField("GameID", _gameId);
            wwwFormUser.AddField("UserKey", _userKey);
            wwwFormUser.AddField("Token", szGCMRegistrationID);

            // UtcNow as a tick count in 100-nanosecond units, sent as a decimal string.
            string szTick = System.DateTime.UtcNow.Ticks.ToString();
            wwwFormUser.AddField("UtcNow", szTick);

            wwwFormUser.AddField("MAC", "MAC");

            WWW www = new WWW(_url, wwwFormUser);
            yield return www;
            www.Dispose();
            www = null;
            yield return false;
        }



        private void OnLastMessageLoaded(string data)
        {
            Debug.Log("Cloud_message_loaded" + data.ToString());
        }

        private IEnumerator OnRegistrationReviced(string regId)
        {
            Debug.Log("Cloud_Message_service_registration_receivced" + regId.ToString());
            // Waits for the Type 2 post that sends regId as its Token field.
            yield return StartCoroutine(GCMRegister(regId));
        }

        private void OnRegistrationFailed()
        {
            Debug.Log("Cloud_Message_service_registartion_failed");
        }
    }


}
