using UnityEngine;
public class numberscript : MonoBehaviour {
    private int time_int = 0;
    // Use this for initialization
    void Start () {
        InvokeRepeating("timer", 1, 1);
    }
	
	// Update is called once per frame
	void Update () 
	{
	}
    /// <summary>
    /// Counts one-second ticks, so this object is destroyed on the first tick, one second after
    /// Start.
    /// </summary>
    void timer() 
    { time_int++;  
        if (time_int == 1) { 
            Destroy(gameObject); 
            CancelInvoke("timer");
        } 
    }
}
