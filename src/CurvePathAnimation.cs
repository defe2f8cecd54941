/*
 * After Play, moves the object along an arc from vStartPosition to vEndPosition over JourneyTime
 * seconds. The arc bends around a point one unit below the midpoint of the two ends.
 */
using UnityEngine;

public class CurvePathAnimation : MonoBehaviour {

	public float JourneyTime = 1.0f;
	
	public Vector3 vStartPosition, vEndPosition;
	
	Vector3 StartVector3;
	Vector3 EndVector3;
	
	float StartTime;
	bool bStart = false;
	void Start () {
		bStart = false;
		
	}
	public void Play()
	{
		bStart = true;
		
		StartVector3 = vStartPosition;
		EndVector3 = vEndPosition;
		
		StartTime = Time.time;
		
		
	}
	// Update is called once per frame
	void Update () {
		if(bStart)
		{
			Vector3 Center = (StartVector3 + EndVector3) * 0.5f;
			Center -= new Vector3(0.0f, 1.0f, 0.0f);
			
			Vector3 StartRelCenter = StartVector3 - Center; 
			Vector3 EndRelCenter = EndVector3 - Center;
			
			// Vector3.Slerp clamps this fraction to 0..1. Once JourneyTime has passed, the object
			// stays at the end point while Update keeps running.
			float fracComplete = (Time.time-StartTime) / JourneyTime;
			transform.localPosition = Vector3.Slerp(StartRelCenter, EndRelCenter, fracComplete);
			transform.localPosition += Center;	
		}
	}
}
