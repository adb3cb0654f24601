using UnityEngine;
using UnityEngine.SceneManagement;

public class btnMainSelection : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//click play 1 button
	public void ClickPlay1Btn(){
		//print log
		Debug.Log("Load scene 'play1' ");
		// Scene paths must be in the build settings for LoadScene to find them.
		SceneManager.LoadScene("Scenes/play1");
	}

	//click play 2 button
	public void ClickPlay2Btn(){
		//print log
		Debug.Log("Load scene 'play2' ");
		SceneManager.LoadScene("Scenes/play2");
	}

	//click mainselction to scene MainSelection button
	public void ClickMainBtn(){
		//print log
		Debug.Log("Load scene 'Main' ");
		// This string must match the scene asset's name exactly as spelled.
		SceneManager.LoadScene("Scenes/MainSelectoin");
	}


}
