/*
 * DoShake stores the current position and jitters the object within 0.05 units of it, shrinking at
 * 0.09 per second, which runs out after about 0.56 seconds. Shaking turns false once the intensity
 * is used up.
 */
using UnityEngine;

public class ShakeBlock : MonoBehaviour
{
    public bool Shaking;
    float ShakeDecay;
    float ShakeIntensity;
    Vector3 OriginalPos;

    
    void Start()
    {
        Shaking = false;
    }

    void Update()
    {
        if (ShakeIntensity > 0)
        {
            transform.position = OriginalPos + Random.insideUnitSphere * ShakeIntensity;

            ShakeIntensity -= ShakeDecay * Time.deltaTime;
        }

        else if (Shaking == true)
        {
            Shaking = false;
        }



    }

    public void DoShake()
    {

        OriginalPos = transform.position;
  
        ShakeIntensity = 0.05f;
        ShakeDecay = 0.09f;
        Shaking = true;


    }

   

}
