/*
 * Pauses the game by setting the time scale to 0, pausing LRController and showing the menu;
 * CloseMenu undoes these steps in reverse order.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour {

    public GameObject menu;
    
    // Use this for initialization
    void Start () {
    }
    
    // Update is called once per frame
    void Update () {
    }

    public void AwakeMenu()
    {
        // A time scale of 0 also stops deltaTime-driven movement and InvokeRepeating timers.
        Time.timeScale = 0 ;
        GameObject.Find("RadialProgressBar").GetComponent<LRController>().CtrlPause();
        menu.SetActive(true);
    }

    public void CloseMenu()
    {
        menu.SetActive(false);
        GameObject.Find("RadialProgressBar").GetComponent<LRController>().CtrlResume();
        Time.timeScale = 1 ;
    }

}
