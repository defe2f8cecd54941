using UnityEngine;

public class Destroyer : MonoBehaviour {

    public float timer;
    public float acce;

	// Use this for initialization
	void Start () {
        // Destroys the object timer seconds after Start; zero destroys it at frame end.
        Destroy(gameObject, timer);
	}
	
	// Update is called once per frame
	void Update () {
       
      
	}
}
