/*
 * Scales this object relative to an 800 by 480 reference screen on Awake.
 */
using UnityEngine;

public class ResolutionTexture : MonoBehaviour
{
    void Awake()
    {
        Vector3 sc = transform.localScale;
        transform.localScale = new Vector3(sc.x * Screen.width / 800, sc.y * Screen.height / 480, 0);
    }
}
