/*
 * Downloads thumbnail images into UI textures and caches them as files in a local images folder.
 * AddDownloadTexture records each request in GameDataManager's shared download list and starts
 * LoadImage; RequestDownloadTexture later replays the recorded entries one after another.
 * LoadImage reads the cached file when one exists under the URL's last path segment, and otherwise
 * fetches that name from the server's thumbnail path and writes the bytes to the cache.
 * CheckImageFolder has to run before LoadImage because it sets the folder path that LoadImage
 * builds on.
 */
using System.IO;
using System.Collections;
using UnityEngine;

public class TextureManager : MonoBehaviour
{
    private static volatile TextureManager instance;
    private string szFolderName;

    private TextureManager() { }

    public static TextureManager GetInstance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(TextureManager)) as TextureManager;
            }

            if (instance == null)
            {                
                GameObject go = new GameObject("TextureManager");
                instance = go.AddComponent<TextureManager>();
            }

            return instance;
        }
    }

    public void AddDownloadTexture(string szURL, UITexture texImage)
    {
        CheckImageFolder();

        // 이미 존재 하면.
        foreach (DownloadTextureInfo item in GameDataManager.GetInstance.listDownloadTextures)
        {
            // Only an entry whose nState is 2 is reused: its target texture is replaced and no
            // download starts.
            if (item.szURL == szURL && item.nState == 2)
            {
                item.texImage = texImage;
                return;
            }
        }

        // 없으면 쓰래드 생성.
        DownloadTextureInfo stInfo = new DownloadTextureInfo();        
        stInfo.nState = 0;
        stInfo.szURL = szURL;
        stInfo.texImage = texImage;        
        GameDataManager.GetInstance.listDownloadTextures.Add(stInfo);
        StartCoroutine(LoadImage(stInfo.texImage, stInfo.szURL));
    }

    public IEnumerator RequestDownloadTexture()
    {
        CheckImageFolder();

        // Reloads every entry recorded so far that has a target texture, one after another; one
        // added meanwhile loads by itself.
        foreach (DownloadTextureInfo item in GameDataManager.GetInstance.listDownloadTextures.ToArray())
        {
            if (null != item.texImage)
            {
                yield return StartCoroutine(LoadImage(item.texImage, item.szURL));
            }
        }

        yield return true;
    }

    private void CheckImageFolder()
    {
        // Desktop builds use an images folder beside the data folder; Android and iOS use the
        // persistent data path.
        szFolderName = Application.dataPath + "/../images";

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            szFolderName = Application.persistentDataPath + "/images";
        }
        
        if (!Directory.Exists(szFolderName))
        {
            Directory.CreateDirectory(szFolderName);
        }
    }

    IEnumerator LoadImage(UITexture uiTexture, string szURL)
    {
        bool bExist = false;
        // Example: a URL ending in .../pic.png is cached as the images folder plus /pic.png, so
        // two URLs with the same last segment share one file.
        string szPath = szFolderName + "/" + szURL.Substring(szURL.LastIndexOf('/') + 1);
        if (File.Exists(szPath))
        {
            bExist = true;
            szURL = "file://" + szPath;
        }
        else
        {
             // The remote address is rebuilt from serverIP, so only the last segment of the
             // original URL is used.
             szURL = UserInfoManager.GetInstance.serverIP + "thumbnail/" + szURL.Substring(szURL.LastIndexOf('/') + 1);
        }

        WWW www = new WWW(szURL);

        yield return www;

        if (null == www.error)
        {
            if (uiTexture)
            {
                uiTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                uiTexture.material.mainTexture = www.texture;
                uiTexture.color = Color.white;
            }

            // 파일 없을때만
            if (!bExist)
            {
                // Runs only after a successful server fetch, so an existing cached file is never
                // rewritten.
                using (FileStream fStream = new FileStream(szPath, FileMode.Create))
                {
                    if (null != www)
                    {
                        fStream.Write(www.bytes, 0, www.bytes.Length);
                        fStream.Close();
                    }
                }
            }
        }

        // 리소스 해제 www.dispose
        www.Dispose();
        www = null;

        yield return true;
    }
}
