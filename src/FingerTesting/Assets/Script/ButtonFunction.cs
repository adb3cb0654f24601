using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class ButtonFunction : MonoBehaviour {

    /// <summary>
    /// option selects the action: 0 closes the menu, 1 loads Scene, 2 quits, and 3 opens the menu.
    /// Other values do nothing.
    /// </summary>
    public string Scene = "Scene";
    public int option = 1;

    // Use this for initialization
    void Start () {
        GetComponent<Button>().onClick.AddListener(Todo);
    }
    
    // Update is called once per frame
    void Update () {
		
	}

    //function that the button will do
    public void Todo()
    {
        //close menu
        if(option == 0)
        {
            GameObject.Find("GameObject").GetComponent<GameMenu>().CloseMenu();
        }
        //go to the certain scene
        else if (option == 1)
        {
            // Time.timeScale is static and persists across loads. It must be reset here, since the
            // pause menu sets it to 0.
            Time.timeScale = 1;
            SceneManager.LoadScene(Scene);
        }
        //exit
        else if (option == 2)
        {
            // Application.Quit has no effect in the editor.
            Application.Quit();
        }
        //awake menu
        else if(option == 3)
        {
            GameObject.Find("GameObject").GetComponent<GameMenu>().AwakeMenu();
        }

    }

}
