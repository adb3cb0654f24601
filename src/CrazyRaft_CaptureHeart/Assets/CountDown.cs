/*
 * Runs a countdown before play. Starting one second after Start, each tick decrements time_int
 * from 5: the first three ticks spawn the num3, num2 and num1 prefabs at the origin, and the
 * fourth shows "Game Start!".
 */
using UnityEngine;
using UnityEngine.UI;

public class countdown : MonoBehaviour {
    public GameObject num1;
    public GameObject num2;
    public GameObject num3;
    public GameObject prop;
    public Text startText;
    private int time_int = 5;
    // Use this for initialization
    void Start()
    {
        InvokeRepeating("timer", 1, 1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void timer()
    {
        time_int--;
        if (time_int == 4)
        {
            Instantiate(num3, new Vector3(0,0,0), transform.rotation);

        }
        else if (time_int == 3)
        {
            Instantiate(num2, new Vector3(0, 0, 0), transform.rotation);
        }
        else if (time_int == 2)
        {
            Instantiate(num1, new Vector3(0, 0, 0), transform.rotation);
        }
        else if (time_int == 1)
        {
            startText.text = "Game Start!";
            
        }
        else if (time_int == 0)
        {
            // On the fifth tick it clears the text, stops the ticks, re-activates LRController
            // with its current ControllRight value, sets gamerule.play and enables prop.
            startText.text = string.Empty;
            CancelInvoke("timer");
            int controller = GameObject.Find("RadialProgressBar").GetComponent<LRController>().ControllRight;
            GameObject.Find("RadialProgressBar").GetComponent<LRController>().Awake(controller); 
            GameObject.Find("GameObject").GetComponent<gamerule>().play = true;
            prop.SetActive(true);
        }
       
    }
}
