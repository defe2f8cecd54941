/*
 * Shows a friend's profile picture on a UITexture. Start waits 0.1 s and then runs
 * ShowFacebookProfilePic. If szFBID is the text "null", that coroutine puts a bundled red icon on
 * this object's own UITexture; otherwise it waits 0.5 s more and downloads the square picture for
 * that ID from the Facebook Graph picture endpoint into the same UITexture. A second route queues
 * a URL with DownManager and names DOWNLOADED as the callback, and that callback writes its result
 * to texturePhoto rather than to this object's UITexture.
 */
using UnityEngine;
using System.Collections;

public class ShowFriendPic : MonoBehaviour
{
    
    public UITexture				texturePhoto			= null;
	private	string					szURL					= string.Empty;
    public string szFBID = string.Empty;
    public string szFBUserName = string.Empty;
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.1f);
        yield return StartCoroutine( ShowFacebookProfilePic());
    }
	// Update is called once per frame
    void Update()
    {

    }
    
    public IEnumerator ShowFacebookProfilePic()
    {
        // The test is against the four-letter string "null", not a null reference, so an empty ID
        // still goes on to the download.
        if( szFBID =="null")
        {
            Debug.Log("No friends routine");

            gameObject.GetComponent<UITexture>().mainTexture = Resources.Load("images/Icon_Red_128") as Texture;
            yield return true;
            yield break;
        }
        
        yield return new WaitForSeconds(0.5f);     

          // Started by name, so it can be stopped with StopCoroutine("GetProfileURL"). The outer
          // coroutine resumes only after the download finishes or gives up.
          yield return StartCoroutine("GetProfileURL", szFBID);
        
    }
    
    
    IEnumerator GetProfileURL(string szFacebookID)
    {
        WWW www = new WWW("https://graph.facebook.com/" + szFacebookID + "/picture?type=square");
        float elapsedTime = 0.0f;
        
        // Wait for download to complete
        while (!www.isDone)
        {
            elapsedTime += Time.deltaTime;
            // Time.deltaTime is summed once per frame, so the limit is about 10 s of game time.
            // After the break isDone is still false, and the check below handles that like an
            // error.
            if (elapsedTime >= 10.0f)
            {
                                   
                break;
            }

            yield return null;
        }
        
        // error
        if ( !www.isDone || !string.IsNullOrEmpty(www.error) )
        {
            Debug.LogError(string.Format("Fail Whale!\n{0}", www.error));
            www.Dispose();
            yield break;
        }

        gameObject.GetComponent<UITexture>().mainTexture = www.texture;
        yield return true;
    }

    
    
    
    
    
    IEnumerator ShowProfileImg(string url)
    {
        // The last argument matches the name of the public method DOWNLOADED below, which takes
        // the finished CDownManagerItem.
        DownManager.Add(EDownManagerType.TEXTURE2D, url, true, gameObject, "DOWNLOADED");

        yield return true;
    }

    public void DOWNLOADED(CDownManagerItem item)
    {
        if (texturePhoto)
        {
            texturePhoto.material    = new Material(Shader.Find("Unlit/Transparent Colored"));
            // objDownloaded is cast to Texture2D, which fits the TEXTURE2D items queued above.
            texturePhoto.material.mainTexture = (Texture2D)item.objDownloaded;
            texturePhoto.alpha       = 1.0f;
            float fWidthSrc = texturePhoto.mainTexture.width;
            float fHeightSrc = texturePhoto.mainTexture.height;

            float fWidth = fWidthSrc;
            float fHeight = fHeightSrc;
            float fScaleFactor = 0.0f;
            float fScaleTarget = 100.0f;
            if( fWidthSrc > fHeightSrc )
            {
                if( fScaleTarget < fWidthSrc )
                {
                    fScaleFactor = fScaleTarget / fWidthSrc;
                    fHeight = fHeightSrc * fScaleFactor;
                    fWidth = fScaleTarget;
                }
            }
            else
            {
                if( fScaleTarget < fHeightSrc )
                {
                    fScaleFactor = fScaleTarget / fHeightSrc;
                    fWidth = fWidthSrc * fScaleFactor;
                    fHeight = fScaleTarget;
                }
            }

            texturePhoto.transform.localScale       = Vector3.one;
            
        }
    }
}
