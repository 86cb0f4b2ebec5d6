/*
 * Runs one toilet-cleaning scene: a character slides in, then the player presses a pump three
 * times to enable the flush, and flushing swaps dirty water for blue water and shows the dirt
 * hints. Start reads saved Music and Sound flags to set the toggle sprites, and the toggle
 * handlers flip those flags, where 0 means on and 1 means off. Button handlers disable their
 * button, then start a coroutine that plays timed iTween moves or scales and re-enables it. The
 * pump counter and the flush button link the pump step to the flush step.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class ToiletCleanManage  : MonoBehaviour
{
		public GameObject flushButton,waterDirt, LiquidCleaner ,TransBg,ToiletPaperHint,FadeObj;
		public GameObject[] Character;
		/// <summary>
		/// Shared sound player looked up by object name in Start, so pump and flush presses assume
		/// Start has already run.
		/// </summary>
		PlayEffects MSState;
		public Sprite Sound_on, Sound_off, MusicOn, MusicOff;
		public GameObject TapSound;
		public GameObject homeBtn, MusicBtn, SoundBtn, SettingBtn;
		public GameObject HomeBtnSound,loadLevelObj ;  
		public GameObject  AwesomePop,GoodJobPopup,HomepPop,PopupSound,WinningSound ;
		public GameObject finalPar1,finalPar2;
		/// <summary>
		/// True while the home, music and sound buttons are collapsed, and each settings press
		/// flips it.
		/// </summary>
		bool settingClick = true;
		/// <summary>
		/// Counts pump presses across the scene, and only the third press unlocks the flush.
		/// </summary>
		int pumpCount;
		public GameObject FlushHint, DirtHint1,DirtHint2,DirtHint3,DirtHint4,BlueWater ;

		void Start ()
		{
				MSState = GameObject.Find ("SoundEffects").GetComponent<PlayEffects> ();
				FlurryAnalyticsCheck.StartFlurry ("ToiletCleanScreen");

				FadeObj.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
			StartCoroutine ("CharacterAnimation");



				// GetInt returns 0 for a missing key, so on a first run both toggles show their
				// "on" sprite.
				if (PlayerPrefs.GetInt ("Music") == 0) {
						MusicBtn.GetComponent<Image> ().sprite = MusicOn;
				} else if (PlayerPrefs.GetInt ("Music") == 1) {
						MusicBtn.GetComponent<Image> ().sprite = MusicOff;
				}

				if (PlayerPrefs.GetInt ("Sound") == 0) {
						SoundBtn.GetComponent<Image> ().sprite = Sound_on;
				} else if (PlayerPrefs.GetInt ("Sound") == 1) {
						SoundBtn.GetComponent<Image> ().sprite = Sound_off;
				}

		}

		/// <summary>
		/// The tap sound plays before the flag flips, so turning sound off still gives a click and
		/// turning it on gives none.
		/// </summary>
		public void SoundButton (RectTransform image)
		{
				if (PlayerPrefs.GetInt ("Sound") == 0) {
						TapSound.GetComponent<AudioSource> ().Play ();
				}
		
				if (PlayerPrefs.GetInt ("Sound") == 0) {
						image.gameObject.GetComponent<Image> ().sprite = Sound_off;
						PlayerPrefs.SetInt ("Sound", 1);
				} else {
						image.gameObject.GetComponent<Image> ().sprite = Sound_on;
						PlayerPrefs.SetInt ("Sound", 0);
				}
		}

		/// <summary>
		/// The tap follows the Sound flag, not the Music flag, and the background music object is
		/// found by name on every press.
		/// </summary>
		public void musicButton (RectTransform image)
		{
				if (PlayerPrefs.GetInt ("Sound") == 0) {
						TapSound.GetComponent<AudioSource> ().Play ();
				}
				if (PlayerPrefs.GetInt ("Music") == 0) {
						GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Pause ();
						image.gameObject.GetComponent<Image> ().sprite = MusicOff;
						PlayerPrefs.SetInt ("Music", 1);
				} else {
						GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Play ();
						image.gameObject.GetComponent<Image> ().sprite = MusicOn;
						PlayerPrefs.SetInt ("Music", 0);
				}
		}

		public void settingBtnClick (GameObject obj)
		{
				if (PlayerPrefs.GetInt ("Sound") == 0) {
						TapSound.GetComponent<AudioSource> ().Play ();
				}
				// The button stays locked for the whole slide, which prevents overlapping tween
				// sets and double toggles of settingClick.
				obj.GetComponent<Button> ().interactable = false;
				StartCoroutine ("SettingButtonPressed", obj.gameObject);
		}

		/// <summary>
		/// The first press spreads the three buttons to x = -140, -210 and -280 with 0.1 s apart.
		/// The next press stacks them all back at -60. Counting the 0.1 s start delay, two 0.1 s
		/// steps and the final 0.3 s, the button stays locked about 0.6 s.
		/// </summary>
		IEnumerator SettingButtonPressed (GameObject obj)
		{
				yield return new WaitForSeconds (0.1f);
				if (settingClick) {
						settingClick = false;
						iTween.MoveTo (homeBtn.gameObject, iTween.Hash ("x", -140, "time", .1f, "easeType", iTween.EaseType.linear, "islocal", true));
						yield return new WaitForSeconds (0.1f);

						iTween.MoveTo (MusicBtn.gameObject, iTween.Hash ("x", -210, "time", .1f, "easeType", iTween.EaseType.linear, "islocal", true));
						yield return new WaitForSeconds (0.1f);

						iTween.MoveTo (SoundBtn.gameObject, iTween.Hash ("x", -280, "time", .1f, "easeType", iTween.EaseType.linear, "islocal", true));
				} else if (!settingClick) {
						settingClick = true;
						iTween.MoveTo (homeBtn.gameObject, iTween.Hash ("x", -60, "time", .1f, "easeType", iTween.EaseType.linear, "islocal", true));
						yield return new WaitForSeconds (0.1f);

						iTween.MoveTo (MusicBtn.gameObject, iTween.Hash ("x", -60, "time", .1f, "easeType", iTween.EaseType.linear, "islocal", true));
						yield return new WaitForSeconds (0.1f);

						iTween.MoveTo (SoundBtn.gameObject, iTween.Hash ("x", -60, "time", .1f, "easeType", iTween.EaseType.linear, "islocal", true));
				}
				yield return new WaitForSeconds (0.3f);
				obj.GetComponent<Button> ().interactable = true;
		}

		public void HomeButtonClick (RectTransform image)
		{
         
				if (PlayerPrefs.GetInt ("Sound") == 0) {
						HomeBtnSound.GetComponent<AudioSource> ().Play ();
				}
				// Shared state is cleared before the scene change, and the final particle objects
				// are hidden while the loader object shows.
				StaticVariables.resetAllVariables ();
				loadLevelObj.SetActive (true);
			finalPar1.SetActive (false);
			finalPar2.SetActive (false);
				StartCoroutine ("HomeBtnDelay");
		}

		IEnumerator HomeBtnDelay ()
		{
				// The 1.2 s wait gives the home sound and the loading object time to show before
				// the end-session call and the scene load.
				yield return new WaitForSeconds (1.2f);
				FlurryAnalyticsCheck.EndSessionFlurry ();
				Application.LoadLevel ("LevelSelection");
		}

		public void LoadSelectionScene ()
		{
				Application.LoadLevel ("LevelSelection");
		}

		void Update ()
		{
		}

		public void BackButton (RectTransform image)
		{
         
				Application.LoadLevel ("LevelSelection");
		}

		/// <summary>
		/// CharacterSelect is 1-based, so a value of 1 drives Character[0], and a value of 0 would
		/// index out of range. The character rises to y = -300, dips to -340 and holds for 3.5 s.
		/// It rises again, then leaves toward (886, -600).
		/// </summary>
		IEnumerator CharacterAnimation ()
		{
				yield return new WaitForSeconds (1.5f);
				Character [StaticVariables.CharacterSelect - 1].GetComponent<Animator> ().SetBool ("StartAnim", true);
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200, -300, 0), "time", .3f, "easeType", iTween.EaseType.linear, "islocal", true));
				yield return new WaitForSeconds (.3f);
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200, -340, 0), "time", .15f, "easeType", iTween.EaseType.linear, "islocal", true));
				yield return new WaitForSeconds (3.5f);
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200, -300, 0), "time", .15f, "easeType", iTween.EaseType.linear, "islocal", true));
				yield return new WaitForSeconds (.15f);
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (886, -600, 0), "time", .3f, "easeType", iTween.EaseType.linear, "islocal", true));


				// Half a second after the exit move starts, the blocking background is hidden and
				// the toilet paper hint appears, which opens the scene to input.
				yield return new WaitForSeconds (.5f);
				TransBg.SetActive (false);
				ToiletPaperHint.SetActive (true);

		}

		IEnumerator CharacterSmilingAnimation ()
		{
		// Shows the blocking background again, then plays the same entry and exit path as
		// CharacterAnimation with the "CharBool" animator flag set.
		TransBg.SetActive (true);
		yield return new WaitForSeconds (.5f);
		Character [StaticVariables.CharacterSelect - 1].GetComponent<Animator> ().SetBool ("CharBool", true);
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200, -300, 0), "time", .3f, "easeType", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (.3f);
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200, -340, 0), "time", .15f, "easeType", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (3.5f);
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200, -300, 0), "time", .15f, "easeType", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (.15f);
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (886, -600, 0), "time", .3f, "easeType", iTween.EaseType.linear, "islocal", true));

				StaticVariables.resetAllVariables ();
				yield return new WaitForSeconds (.3f);
		HomepPop.SetActive (true);

		// The integer overload excludes the upper bound, so RandomPop is 1 or 2, and each value
		// picks one of the two popups.
		int RandomPop = UnityEngine.Random.Range (1, 3);
		PopupSound.GetComponent<AudioSource> ().Play ();
			finalPar1.GetComponent<ParticleSystem> ().Play ();
			finalPar2.GetComponent<ParticleSystem> ().Play ();
		if (RandomPop == 1) {
						AwesomePop.SetActive (true);
			// Each popup grows to 1.3 times its size over 0.3 s, then settles to normal size over
			// 0.1 s before the winning sound plays.
			iTween.ScaleTo (AwesomePop.gameObject, iTween.Hash ("time", .3f, "scale", Vector3.one * 1.3f, "easeType", iTween.EaseType.linear));
						yield return new WaitForSeconds (.3f);
						iTween.ScaleTo (AwesomePop.gameObject, iTween.Hash ("time", 0.1f, "scale", Vector3.one * 1f, "easeType", iTween.EaseType.linear));
						WinningSound.GetComponent<AudioSource> ().Play ();

				} else if (RandomPop == 2) {
						GoodJobPopup.SetActive (true);
			iTween.ScaleTo (GoodJobPopup.gameObject, iTween.Hash ("time", .3f, "scale", Vector3.one * 1.3f, "easeType", iTween.EaseType.linear));
						yield return new WaitForSeconds (.3f);
						iTween.ScaleTo (GoodJobPopup.gameObject, iTween.Hash ("time", 0.1f, "scale", Vector3.one * 1f, "easeType", iTween.EaseType.linear));
						WinningSound.GetComponent<AudioSource> ().Play ();

				}
				// The interstitial request is sent once, after the popup sequence has finished.
				ConsoliAds.Instance.ShowInterstitial (2);



		}

		public void PumpPressed (GameObject obj)
		{
				// The flush button is disabled until the third press.
				MSState.audioClipSound (17, 0);
				obj.GetComponent<Button> ().interactable = false;
		// The pump squeezes to 0.8 times its size, and PumpMoveup restores it after 0.3 s.
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", .3f, "scale", Vector3.one * 0.8f, "easeType", iTween.EaseType.linear));
				pumpCount++;
				StartCoroutine ("PumpMoveup", obj.gameObject);

		}

		IEnumerator PumpMoveup (GameObject obj)
		{
				yield return new WaitForSeconds (0.3f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", .3f, "scale", Vector3.one, "easeType", iTween.EaseType.linear));
				yield return new WaitForSeconds (0.3f);
				// Counting runs first, so the check sees every press. On the third press the pump
				// slides off to x = -800 and stays disabled. Earlier presses re-enable it after
				// about 0.6 s.
				if (pumpCount == 3) {
						flushButton.GetComponent<Button> ().interactable = true;
						iTween.MoveTo (obj.gameObject, iTween.Hash ("x", -800, "time", .3f, "easeType", iTween.EaseType.linear, "islocal", true));
						FlushHint.SetActive (true);
				} else {
						obj.GetComponent<Button> ().interactable = true;
				}

		}

		public void FlushPressed (GameObject obj)
		{
			FlushHint.SetActive (false);
				MSState.audioClipSound (18, 0);
				obj.GetComponent<Button> ().interactable = false;
				// Swaps the flush button's own image for its first child's image while flushing,
				// and FlushUse restores it.
				flushButton.GetComponent<Image> ().enabled = false;
				flushButton.transform.GetChild (0).GetComponent<Image> ().enabled = true;

		// The dirty water shrinks to half size over 0.4 s. FlushUse then shrinks it to zero and
		// fades its alpha, ignoring time scale.
		iTween.ScaleTo (waterDirt.gameObject, iTween.Hash ("time", .4f, "scale", Vector3.one * 0.5f, "easeType", iTween.EaseType.linear));
				StartCoroutine ("FlushUse", obj.gameObject);
		}

		IEnumerator FlushUse (GameObject obj)
		{
				yield return new WaitForSeconds (.6f);
		iTween.ScaleTo (waterDirt.gameObject, iTween.Hash ("time", .4f, "scale", Vector3.one * 0f, "easeType", iTween.EaseType.linear));
				waterDirt.GetComponent<Image> ().CrossFadeAlpha (0, .4f, true);
				BlueWater.SetActive (true);
		iTween.ScaleTo (BlueWater.gameObject, iTween.Hash ("time", .4f, "scale", Vector3.one * .6f, "easeType", iTween.EaseType.linear));
				flushButton.GetComponent<Image> ().enabled = true;
				flushButton.transform.GetChild (0).GetComponent<Image> ().enabled = false;
				yield return new WaitForSeconds (0.3f);
		// The cleaner slides to x = 310 and then settles back to 290 in 0.05 s. After that all
		// four dirt hints are switched on for the next cleaning step.
		iTween.MoveTo (LiquidCleaner.gameObject, iTween.Hash ("x", 310, "time", .3f, "easeType", iTween.EaseType.linear, "islocal", true));
				yield return new WaitForSeconds (0.3f);
		iTween.MoveTo (LiquidCleaner.gameObject, iTween.Hash ("x", 290, "time", .05f, "easeType", iTween.EaseType.linear, "islocal", true));
		DirtHint1.SetActive (true);
		DirtHint2.SetActive (true);
		DirtHint3.SetActive (true);
		DirtHint4.SetActive (true);
		

		}
}
