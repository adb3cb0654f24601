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
		GetComponent<Renderer>().material.mainTexture = toMainMenu as MovieTexture;
		toMainMenu.Play();
		StartCoroutine(ＬoadScenetoMainMenu(86f));
	}

	IEnumerator ＬoadScenetoMainMenu(float waitbySecs)
	{
		yield return new WaitForSeconds(waitbySecs);
		SceneManager.LoadScene("Scenes/MainMenu");
	}
	// Update is called once per frame
	void Update()
	{
	}
}
