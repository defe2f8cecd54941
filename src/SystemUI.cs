/*
 * Singleton that shows a running frame rate on labelFrame, averaged over half-second intervals;
 * with no label assigned, Update does nothing. The instance is found in the scene or instantiated
 * from a Resources prefab.
 */
using UnityEngine;

public class SystemUI : MonoBehaviour
{
    private static volatile SystemUI instance;

    // FPS test
    public UILabel labelFrame;
    private float fAccumFPS = 0;	// FPS accumulated over the interval
    private int nFrame = 0;	// Frames drawn over the interval
    private float fTimeLeft;	// Left time for current interval
    private float fUpdateInterval = 0.5f; // Update FPS 0.5 second.


    private SystemUI() { }

    public static SystemUI GetInstance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(SystemUI)) as SystemUI;
            }

            if (instance == null)
            {
                GameObject go = Object.Instantiate(Resources.Load("SystemUI")) as GameObject;
                go.name = "SystemUI";
                instance = go.GetComponent<SystemUI>();
            }

            return instance;
        }
    }

    void Awake()
    {
    }

    void Start()
    {
        fAccumFPS = 0;
        nFrame = 0;
        fTimeLeft = fUpdateInterval;
    }

    void Update()
    {
        if (null != labelFrame)
        {
            // FPS calc.
            fTimeLeft -= Time.deltaTime;
            // Each frame adds its own instantaneous rate, scaled by timeScale, so the shown value
            // is a mean of per-frame rates rather than frames divided by elapsed time.
            fAccumFPS += Time.timeScale / Time.deltaTime;
            ++nFrame;

            // Display FPS
            if (fTimeLeft <= 0.0)
            {
                // Example: 30 frames whose rates sum to 1800 give 60.00 FPS.
                float fps = fAccumFPS / nFrame;
                labelFrame.text = " -- FPS : " + fps.ToString("F2");
                fAccumFPS = 0;
                fTimeLeft = fUpdateInterval;
                nFrame = 0;
            }
        }
    }

    public void Show()
    {
        // Restarts the accumulation, while fTimeLeft keeps counting down from where it was.
        fAccumFPS = 0;
        nFrame = 0;
    }
}
