/*
 * SendToken posts a device token as the form field tokenid, waits for the response, then disposes
 * the request; OnGUI draws the hexToken field as a label on every GUI pass.
 */
using UnityEngine;
using System.Collections;

public class PushNotification : MonoBehaviour
{
    bool bSendToken = false;
    string hexToken = null;

    void Start()
    {
    }

    void Update()
    {
    }

    IEnumerator SendToken(string szToken)
    {
        WWWForm wForm = new WWWForm();
        wForm.AddField("tokenid", szToken);

        WWW www = new WWW("", wForm);
        
        // 웹서버로부터 응답이 올 때까지 대기
        yield return www;

        if (null == www.error)
        {
        }


        // 리소스 해제 www.dispose
        www.Dispose();
        www = null;

                
        yield return true;
    }

    void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 100, 100), "token : " + hexToken);
    }
}
