/*
 * Plain-class singleton that loads scenes by their enum name and remembers the current and
 * previous one. Both change methods are coroutines that show a wait message box, pause for 0.1
 * seconds, then call LoadLevel, so a caller has to run them with StartCoroutine. ChangePrevScene
 * swaps the two fields, so calling it twice returns to the scene it started from.
 */
using System.Collections;

public class SBSceneManager
{
    private SceneType curScene;         // 현재 씬
    private SceneType oldScene;         // 이전 씬    

    public SBSceneManager() { }
    private static SBSceneManager instance = null;
    private static readonly object padlock = new object();

    public static SBSceneManager GetInstance
    {
        get
        {
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new SBSceneManager();
                }
                return instance;
            }
        }
    }    

    /// <summary>
    /// 씬 바꾸기
    /// </summary>
    public IEnumerator ChangeScene(SceneType scene)
    {
        // A request for the scene that is already current ends at once, with no cleanup and no
        // message.
        if (curScene == scene)
        {
            yield break;
        }

        System.GC.Collect();
        UnityEngine.Resources.UnloadUnusedAssets();

        MessageBoxManager.GetInstance.Show(MBStyle.Wait, GlobalTextManager.GetInstance.GetMessage(3));        
        yield return new UnityEngine.WaitForSeconds(0.1f);
                      
        // The enum value's name must match the name of a scene in the build.
        UnityEngine.Application.LoadLevel(scene.ToString());

        oldScene = curScene;
        curScene = scene;        
        yield return true;
    }

    public IEnumerator ChangePrevScene()
    {
        UnityEngine.Resources.UnloadUnusedAssets();

        MessageBoxManager.GetInstance.Show(MBStyle.Wait, GlobalTextManager.GetInstance.GetMessage(4));        
        yield return new UnityEngine.WaitForSeconds(0.1f);

        UnityEngine.Application.LoadLevel(oldScene.ToString());

        // 이전 씬 <-> 현재 씬 바꾸기
        SceneType tempScene = curScene;
        curScene = oldScene;
        oldScene = tempScene;

        yield return true;
    }

    public SceneType GetCurScene()
    {
        return curScene;
    }

    public SceneType GetOldScene()
    {
        return oldScene;
    }

    public bool IsScene(SceneType type)
    {
        if (curScene == type)
            return true;

        return false;
    }

    public string GetCurSceneName()
    {
        string szName = curScene.ToString();

        if (SceneType.MenuScene == curScene)
            return "MENU";

        if (SceneType.MakeSwordScene == curScene)
            return "Make Your Own Gadget";

        // A name such as ShopScene becomes SHOP; the name must contain Scene, or IndexOf returns
        // -1 and Substring throws.
        szName = szName.Substring(0, szName.IndexOf("Scene"));
        return szName.ToUpper();
    }
}
