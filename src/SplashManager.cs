/*
 * Picks and starts background music when it is enabled, then loads the next scene after a fixed
 * delay.
 */
using UnityEngine;
using System.Collections;

public class SplashManager : MonoBehaviour {

	public GameObject BackGroundMusic;
	public AudioClip BG1,BG2;

	void Start () {

		if (PlayerPrefs.GetInt ("Music") == 0) {
			// The int Range(1,3) gives 1 or 2, choosing BG1 or BG2.
			int RandomBG=UnityEngine.Random.Range(1,3);
			print("RandomBG"+RandomBG);
			if(RandomBG==1){
				BackGroundMusic.GetComponent<AudioSource>().clip=BG1;
			}
			else if(RandomBG==2){
				BackGroundMusic.GetComponent<AudioSource>().clip=BG2;
			}
			BackGroundMusic.GetComponent<AudioSource>().Play();
		} else if (PlayerPrefs.GetInt ("Music") == 1) {
		
			BackGroundMusic.GetComponent<AudioSource>().Pause();
		}

		StartCoroutine(loadScene());
	}
	
	IEnumerator loadScene()
	{
		yield return new WaitForSeconds(3.5f);
		// Loads build index 1 after 3.5s, whether or not music plays.
		Application.LoadLevel(1);
	}
	
	
	void Update () {
	
	}
}
