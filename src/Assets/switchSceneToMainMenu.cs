using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class switchSceneToMainMenu : MonoBehaviour
{
	public MovieTexture toMainMenu;
	// Start is called before the first frame update
	void Start()
	{
		GetComponent<Renderer>().material.mainTexture = toMainMenu;
		toMainMenu.Play();
		// The menu loads after a fixed 86 seconds, independent of the movie's actual playback.
		StartCoroutine(LoadSceneToMainMenu(86f));
	}

	IEnumerator LoadSceneToMainMenu(float waitbySecs)
	{
		yield return new WaitForSeconds(waitbySecs);
		SceneManager.LoadScene("Scenes/MainMenu");
	}
	// Update is called once per frame
	void Update()
	{
	}
}
