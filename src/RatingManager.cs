/*
 * Singleton that asks the user for a rating through a two-button message box and opens the store
 * page when they accept. Show names OpenLink as the callback on the object called RatingManager,
 * which is the name GetInstance gives a newly created instance.
 */
using UnityEngine;
using System.Collections;

public class RatingManager : MonoBehaviour {

    private static RatingManager instance = null;
    private static readonly object padlock = new object();
    public RatingManager() { }

    public static RatingManager GetInstance
    {
        get
        {
            // The lock serialises the find-or-create step so two callers cannot both add a
            // component.
            lock (padlock)
            {
                if (null == instance)
                {
                    instance = FindObjectOfType(typeof(RatingManager)) as RatingManager;
                }
                if (null == instance)
                {
                    instance = new GameObject("RatingManager").AddComponent(typeof(RatingManager)) as RatingManager;
                }
                return instance;
            }
        }
    }	

	void Start () {

    }

    public void Show()
    {
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            MessageBoxManager.GetInstance.Show(MBStyle.OK_Cancel, "스치스치걸에 대한 평가를 주시면 업데이트에 도움이됩니다.", GameObject.Find("RatingManager"), "OpenLink");
        }
        else
        {
            MessageBoxManager.GetInstance.Show(MBStyle.OK_Cancel, "please rate us,then you'll get better service.", GameObject.Find("RatingManager"), "OpenLink");
        }
    }

    /// <summary>
    /// Reached by name from the message box; only a true value opens the store page.
    /// </summary>
    void OpenLink(bool bOK)
    {
        if (bOK)
        {
            StartCoroutine(OpenMarket("https://play.google.com/store/apps/details?id=com.drarora.speedtouch"));            
        }
    }

    IEnumerator OpenMarket(string szURL)
    {
        Application.OpenURL(szURL);

        yield return true;
    }
}
