/*
 * Loads a profile picture onto UI textures by two routes. ShowFacebookProfilePic waits briefly,
 * then runs GetProfileURL, which fetches the square Graph picture for szFBID with a ten-second
 * limit and assigns it to this object's UITexture. DOWNLOADED is a callback that puts a downloaded
 * texture on texturePhoto through a new material and logs a size fitted to at most 200 on the
 * longer side.
 */
using UnityEngine;
using System.Collections;

public class ProfilePic : MonoBehaviour
{
    public UITexture		texturePhoto;

    private string szURL = string.Empty;
    public string szFBID = string.Empty;
    public string szFBUserName = string.Empty;

    void Start()
    {
    }

    void Update()
    {
    }

    public IEnumerator ShowFacebookProfilePic()
    {
        Debug.Log("페이스북 이미지 보여줘 요청 with " + szFBID);
        yield return new WaitForSeconds(0.2f);
        // Started by name so it runs as a nested coroutine with szFBID as its single argument.
        yield return StartCoroutine("GetProfileURL", szFBID);
    }

    IEnumerator GetProfileURL(string szFacebookID)
    {
        WWW		www = new WWW("https://graph.facebook.com/" + szFacebookID + "/picture?type=square");
        float	elapsedTime = 0.0f;
        
        // Polls once per frame, adding frame time, and stops waiting after about 10 seconds.
        while (!www.isDone)
        {
            elapsedTime += Time.deltaTime;
            if (elapsedTime >= 10.0f) break;
            yield return null;
        }
        // A timed-out request is still not done, so it takes the same error path as a failed one.
        if (!www.isDone || !string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(string.Format("Fail Whale!\n{0}", www.error));
            www.Dispose();
            yield break;
        }

        string	response = www.text;
        gameObject.GetComponent<UITexture>().mainTexture = www.texture;

        Debug.Log(elapsedTime + " : " + response);
    }

    IEnumerator ShowProfileImg(string url)
    {
        // The method name DOWNLOADED is passed so the download result can call back into this
        // object.
        DownManager.Add(EDownManagerType.TEXTURE2D, url, true, gameObject, "DOWNLOADED");

        yield return true;
    }

    public void DOWNLOADED(CDownManagerItem item)
    {
        if (texturePhoto)
        {
            Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
            texturePhoto.material = mat;
            texturePhoto.material.mainTexture = (Texture2D)item.objDownloaded;
            texturePhoto.alpha = 1;

            float fOriginW = texturePhoto.mainTexture.width;
            float fOriginH = texturePhoto.mainTexture.height;

            float fChangeW = fOriginW;
            float fChangeH = fOriginH;

            float fChangeRatio = 0;
            float fChangeSizeValue = 200;

            // Example: a 400 by 300 image gives ratio 200 / 400 = 0.5 and a size of 200 by 150; an
            // image whose longer side is 200 or less keeps its size.
            if (fOriginW > fOriginH)
            {
                if (fChangeSizeValue < fOriginW)
                {
                    fChangeRatio = fChangeSizeValue / fOriginW;
                    fChangeH = fOriginH * fChangeRatio;
                    fChangeW = fChangeSizeValue;
                }
            }
            else
            {
                if (fChangeSizeValue < fOriginH)
                {
                    fChangeRatio = fChangeSizeValue / fOriginH;
                    fChangeW = fOriginW * fChangeRatio;
                    fChangeH = fChangeSizeValue;
                }
            }

            Debug.Log("가로: " + fChangeW + " , 세로:" + fChangeH);

            texturePhoto.transform.localScale = Vector3.one;
        }
    }
}
