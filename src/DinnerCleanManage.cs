/*
 * Runs the dinner-table cleaning scene: an intro moves the chosen character in and out, then the
 * player taps four chairs into place, which brings in a side bar of table cloths, then picks a
 * cloth and confirms, which slides in the candles. Start launches the intro coroutine, which ends
 * by unlocking chair taps and starting a repeating chair hint that the first chair tap cancels.
 * ChairCount is the shared progress counter between ChairButton and the side bar, and PlayerPrefs
 * flags decide sound, music and whether the scene is locked behind a purchase. Settings, store
 * popup, home navigation and the purchase callbacks run alongside.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DinnerCleanManage : MonoBehaviour, GSSAndroidInApp.IinAppPurchaseEvents
{

	public GameObject ChadarSideBar;
	public GameObject Candle1;
	public GameObject Candle2;
	public GameObject TransCandle1;
	public GameObject TransCandle2;
	/// <summary>
	/// Chair hint's starting local position, captured once the hint loop starts and restored after
	/// every hint cycle so repeated tweens don't drift.
	/// </summary>
	Vector3 ItemPos;

	//****** Chair Variables 
	public GameObject TransBg;
	public GameObject Chair1;
	public GameObject Chair2;
	public GameObject Chair3;
	public GameObject Chair4;
	public GameObject ChairHint;
	/// <summary>
	/// Number of chairs that have finished moving; the side bar appears when it reaches exactly 4.
	/// </summary>
	int ChairCount;
	public GameObject FadeObj;
	public GameObject LockImage;

	public GameObject CharacterParent;
	public GameObject[] Character;
	//******* Sound Variables
	public GameObject PopupOpenSound;
	public GameObject PopupCloseSound;
	public GameObject StorePopup;
	public Sprite Sound_on;
	public Sprite Sound_off;
	public Sprite MusicOn;
	public Sprite MusicOff;
	public GameObject TapSound;

	public GameObject homeBtn;
	public GameObject MusicBtn;
	public GameObject SoundBtn;
	public GameObject SettingBtn;
	public GameObject HomeBtnSound;
	public GameObject loadLevelObj;
	/// <summary>
	/// True while the home, music and sound buttons are tucked in; each settings tap flips it and
	/// animates the other way.
	/// </summary>
	bool settingClick = true;

//*********** Chadar Variables
	public GameObject ChadarClothes;
	public GameObject ChadarParent;
	public GameObject Panel;
	public GameObject ChadarDoneBtn;
	public GameObject StarPar;

	//********* Last Animation Variables
	public GameObject AwesomePop;
	public GameObject GoodJobPopup;
	public GameObject HomepPop;
	public GameObject PopupSound;
	public GameObject WinningSound;
	public GameObject finalPar1;
	public GameObject finalPar2;


	//****************** Start Method
	void Start ()
	{
		// Fades the scene in, records the screen visit, then starts the intro; the music and sound
		// buttons are synced to the stored flags, where 0 means on, which is also what PlayerPrefs
		// returns for a missing key.
		FadeObj.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
		FlurryAnalyticsCheck.StartFlurry ("DinnerTableScreen");
		StartCoroutine ("CharacterAnimation");

		// A stored value other than 0 or 1 matches neither branch and leaves the sprite set in the
		// scene.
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
	// ************* Store Methods
	public void LockClicked ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			PopupOpenSound.GetComponent<AudioSource> ().Play ();
		}

		FlurryAnalyticsCheck.StartFlurry ("StorePopup");
		StartCoroutine ("StoreDelay");
	}

	/// <summary>
	/// Waits 0.1 s, then grows the popup to 1.1 over 0.3 s and settles it back to 1 over 0.2 s; it
	/// relies on the popup starting at zero scale, which StoreCloseDelay restores.
	/// </summary>
	IEnumerator StoreDelay ()
	{
		yield return new WaitForSeconds (0.1f);
		StorePopup.SetActive (true);
		
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", 0.3f, "scale", Vector3.one * 1.1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.one * 1f, "easeType", iTween.EaseType.linear));
	}

	public void StoreCloseClicked ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			PopupCloseSound.GetComponent<AudioSource> ().Play ();
		}

		FlurryAnalyticsCheck.EndSessionFlurry ();
		StartCoroutine ("StoreCloseDelay");
	}

	/// <summary>
	/// Reverses the open animation: a 0.2 s swell to 1.1, a 0.3 s shrink to zero, then deactivation
	/// and an explicit zero scale so the next open grows from nothing.
	/// </summary>
	IEnumerator StoreCloseDelay ()
	{
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.one * 1.1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", 0.3f, "scale", Vector3.zero, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		StorePopup.SetActive (false);
		StorePopup.transform.localScale = new Vector3 (0f, 0f, 0f);
	}
	// ********************* Sound Methods
	public void SoundButton (RectTransform image)
	{
		// The tap sound plays before the flag flips, so turning sound off still plays one last
		// click and turning it on plays none.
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

	public void musicButton (RectTransform image)
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		// Requires a scene object named BackgroundMusic with an AudioSource; it is looked up on
		// every tap, and Pause keeps the track position so Play resumes where it stopped.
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
		// The button stays disabled until the slide coroutine finishes, so a second tap can't
		// start a reverse slide mid-animation.
		obj.GetComponent<Button> ().interactable = false;
		StartCoroutine ("SettingButtonPressed", obj.gameObject);
	}

	/// <summary>
	/// Staggers three 0.1 s slides 0.1 s apart: opening moves the buttons to x -140, -210 and -280,
	/// closing returns all to -60; the button is re-enabled 0.6 s after the tap (0.1 + 0.1 + 0.1 +
	/// 0.3).
	/// </summary>
	IEnumerator SettingButtonPressed (GameObject obj)
	{

		yield return new WaitForSeconds (0.1f);

		if (settingClick) {
			settingClick = false;
			iTween.MoveTo (homeBtn.gameObject, iTween.Hash ("x", -140, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));

			yield return new WaitForSeconds (0.1f);

			iTween.MoveTo (MusicBtn.gameObject, iTween.Hash ("x", -210, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
 
			yield return new WaitForSeconds (0.1f);

			iTween.MoveTo (SoundBtn.gameObject, iTween.Hash ("x", -280, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));


		} else if (settingClick == false) {
			settingClick = true;

			
			iTween.MoveTo (homeBtn.gameObject, iTween.Hash ("x", -60, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));

			yield return new WaitForSeconds (0.1f);
			
			iTween.MoveTo (MusicBtn.gameObject, iTween.Hash ("x", -60, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));

			yield return new WaitForSeconds (0.1f);
			
			iTween.MoveTo (SoundBtn.gameObject, iTween.Hash ("x", -60, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));

		}
		yield return new WaitForSeconds (0.3f);
		obj.GetComponent<Button> ().interactable = true;

	}




	public void HomeButtonClick (RectTransform image)
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			HomeBtnSound.GetComponent<AudioSource> ().Play ();
		}
		// Static state is reset and the loading object shown right away, while the scene change
		// waits 1.2 s in HomeBtnDelay so the click sound can play.
		StaticVariables.resetAllVariables ();
		loadLevelObj.SetActive (true);
		finalPar1.SetActive (false);
		finalPar2.SetActive (false);
		StartCoroutine ("HomeBtnDelay");

	}

	IEnumerator HomeBtnDelay ()
	{
		yield return new WaitForSeconds (1.2f);
		FlurryAnalyticsCheck.EndSessionFlurry ();
		Application.LoadLevel ("LevelSelection");
	}

	/// <summary>
	/// Loads the level selection scene immediately, with no sound, delay or static reset.
	/// </summary>
	public void LoadSelectionScene ()
	{
		Application.LoadLevel ("LevelSelection");
	}
// ******************  Character Animations
	IEnumerator CharacterAnimation ()
	{
		
		yield return new WaitForSeconds (1.5f);
		// CharacterSelect is 1-based, so a value of 1 drives Character[0]; a value of 0 or above
		// the array length throws here.
		Character [StaticVariables.CharacterSelect - 1].GetComponent<Animator> ().SetBool ("StartAnim", true);
		// The character rises to y -300, settles to -340, holds 3.5 s, hops back to -300 and exits
		// to (886, -600); the waits match the tween times so each move starts when the last ends.
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200f, -300f, 0f), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200f, -340f, 0f), "time", 0.15f, "easeType", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds (3.5f);
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200f, -300f, 0f), "time", 0.15f, "easeType", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds (0.15f);
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (886f, -600f, 0f), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));

		// The scene stays locked unless either the table-scene purchase or the special offer flag
		// is 1; when locked, the lock icon pops to 1.1 and back, and the character layer is
		// reordered to sibling index 8.
		if (PlayerPrefs.GetInt ("isPurchasedTableScene") == 1 || PlayerPrefs.GetInt ("isPurchasedSpecialOffer") == 1) {
			LockImage.SetActive (false);
		} else {
			LockImage.SetActive (true);
			iTween.ScaleTo (LockImage.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.one * 1.1f, "easeType", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
			iTween.ScaleTo (LockImage.gameObject, iTween.Hash ("time", 0.1f, "scale", Vector3.one * 1f, "easeType", iTween.EaseType.linear));
			CharacterParent.transform.SetSiblingIndex (8);
		}
		 
		yield return new WaitForSeconds (0.5f);

		// ChairButton ignores objects tagged NotMove, so clearing the tags here is what lets each
		// chair be moved once.
		Chair1.tag = "Untagged";
		Chair2.tag = "Untagged";
		Chair3.tag = "Untagged";
		Chair4.tag = "Untagged";

		// The overlay is removed only for a purchased scene; otherwise it stays until a purchase
		// succeeds.
		if (PlayerPrefs.GetInt ("isPurchasedTableScene") == 1 || PlayerPrefs.GetInt ("isPurchasedSpecialOffer") == 1) {
			TransBg.SetActive (false);
		}

		StartCoroutine ("StartRepeatHint");
	}
	
	IEnumerator StartRepeatHint ()
	{
		yield return new WaitForSeconds (0.2f);
		ItemPos = ChairHint.transform.localPosition;
		// First hint after 1 s, then every 3 s; one hint cycle lasts 1.1 s (0.8 + 0.3), so cycles
		// never overlap.
		InvokeRepeating ("repeatHint", 1f, 3f);
	}
	
	void repeatHint ()
	{
		ChairHint.SetActive (true);
		iTween.MoveTo (ChairHint, iTween.Hash ("position", new Vector3 (-295f, -50f, 0f), "time", 0.8f, "easeType", iTween.EaseType.linear, "islocal", true));
		StartCoroutine ("MoveAnim");
	}
	
	/// <summary>
	/// Finishes the hint: a 0.3 s drop to Chair1's target spot, then hides the hint and puts it
	/// back at ItemPos for the next cycle.
	/// </summary>
	IEnumerator MoveAnim ()
	{
		yield return new WaitForSeconds (0.8f);
		iTween.MoveTo (ChairHint, iTween.Hash ("position", new Vector3 (-295f, -77f, 0f), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (0.3f);
		ChairHint.SetActive (false);
		ChairHint.transform.localPosition = ItemPos;
	}
	
	/// <summary>
	/// Called on the first chair tap; a MoveAnim already running still completes, which hides the
	/// hint and restores its position.
	/// </summary>
	public void stopChairItemRepeat ()
	{
		ChairHint.SetActive (false);
		CancelInvoke ("repeatHint");
		// StopCoroutine by name works only because StartRepeatHint was started by name.
		StopCoroutine ("StartRepeatHint");
	}



	void Update ()
	{
	}

	public void ChairButton (GameObject obj)
	{
		// The NotMove tag marks a chair as used, so repeat taps on the same chair are ignored and
		// ChairCount can't be incremented twice for it.
		if (obj.tag != "NotMove") {
			obj.tag = "NotMove";
			stopChairItemRepeat ();
			// Each chair name maps to a fixed target; an object with any other name is still
			// tagged and counted but doesn't move.
			if (obj.name == "Chair1") {
				iTween.MoveTo (obj.gameObject, iTween.Hash ("position", new Vector3 (-295f, -77f, 0f), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
			} else if (obj.name == "Chair2") {
				iTween.MoveTo (obj.gameObject, iTween.Hash ("position", new Vector3 (-347f, -210f, 0f), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
				// The chairs moved to the lower row stop blocking raycasts, so taps pass through
				// them to whatever lies underneath.
				obj.GetComponent<CanvasGroup> ().blocksRaycasts = false;
			} else if (obj.name == "Chair3") {
				iTween.MoveTo (obj.gameObject, iTween.Hash ("position", new Vector3 (287f, -77f, 0f), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
			} else if (obj.name == "Chair4") {
				iTween.MoveTo (obj.gameObject, iTween.Hash ("position", new Vector3 (344f, -210f, 0f), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
				obj.GetComponent<CanvasGroup> ().blocksRaycasts = false;
			}
				
			StartCoroutine ("ChairCountCheck");				
		}
	}

	/// <summary>
	/// Each moved chair starts its own copy; after 0.5 s it counts itself, and the copy that brings
	/// the count to 4 slides the cloth side bar to x 130 and then back to 100 for a small
	/// overshoot.
	/// </summary>
	IEnumerator ChairCountCheck ()
	{
		yield return new WaitForSeconds (0.5f);
		ChairCount++;

		if (ChairCount == 4) {
			iTween.MoveTo (ChadarSideBar.gameObject, iTween.Hash ("x", 130, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.3f);
			iTween.MoveTo (ChadarSideBar.gameObject, iTween.Hash ("x", 100, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
	}

	//*************** Chadar Methods
	public void ChadarClicked (int ChadarNo)
	{
		// The done button appears on the first cloth pick and stays visible after that.
		if (!ChadarDoneBtn.activeSelf) {
			ChadarDoneBtn.SetActive (true);
		}

		GameObject ChadarObj;
		ChadarObj = Instantiate (ChadarClothes);
		// The sprite is loaded from Resources by number, for example ChadarNo 3 loads
		// "Dinner_clean_Screen/chadar-3".
		ChadarObj.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Dinner_clean_Screen/chadar-" + ChadarNo);
		// Cloth numbers 2 to 10 start at the matching side-bar slot, about 81 units apart, from y
		// 277 down to -370; number 1 or any other value keeps the prefab's position.
		if (ChadarNo == 2) {
			ChadarObj.transform.localPosition = new Vector3 (0f, 277f, 0f);
		} else if (ChadarNo == 3) {
			ChadarObj.transform.localPosition = new Vector3 (0f, 196f, 0f);
		} else if (ChadarNo == 4) {
			ChadarObj.transform.localPosition = new Vector3 (0f, 115f, 0f);
		} else if (ChadarNo == 5) {
			ChadarObj.transform.localPosition = new Vector3 (0f, 34f, 0f);
		} else if (ChadarNo == 6) {
			ChadarObj.transform.localPosition = new Vector3 (0f, -47f, 0f);
		} else if (ChadarNo == 7) {
			ChadarObj.transform.localPosition = new Vector3 (0f, -127f, 0f);
		} else if (ChadarNo == 8) {
			ChadarObj.transform.localPosition = new Vector3 (0f, -208f, 0f);
		} else if (ChadarNo == 9) {
			ChadarObj.transform.localPosition = new Vector3 (0f, -289f, 0f);
		} else if (ChadarNo == 10) {
			ChadarObj.transform.localPosition = new Vector3 (0f, -370f, 0f);
		}

		// Passing false keeps the local position set above, so the new cloth appears over its
		// side-bar slot inside Panel.
		ChadarObj.transform.SetParent (Panel.transform, false);

		// Only one cloth is kept: the previous cloth under ChadarParent is destroyed before the
		// new one is moved there.
		if (ChadarParent.transform.childCount > 0) {
			Destroy (ChadarParent.transform.GetChild (0).gameObject); 
		}
		StartCoroutine ("ResetParent", ChadarObj.gameObject);

	}

	/// <summary>
	/// After 0.05 s the cloth moves to ChadarParent, keeping its world position so it doesn't jump,
	/// then scales to 1 and slides onto the table at (0, 10) over 0.3 s; the stars burst 0.2 s in.
	/// </summary>
	IEnumerator ResetParent (GameObject obj)
	{
		yield return new WaitForSeconds (0.05f);
		obj.transform.SetParent (ChadarParent.transform, true);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.3f, "scale", Vector3.one * 1f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo (obj.gameObject, iTween.Hash ("position", new Vector3 (0f, 10f), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (0.2f);
		StarPar.GetComponent<ParticleSystem> ().Play ();
	}

	public void ChadarDoneButton (GameObject obj)
	{
		// The button is disabled so the slide-away and candle sequence can't be started twice.
		obj.GetComponent<Button> ().interactable = false;
		StartCoroutine ("MoveBackChadarAnim");

	}

	/// <summary>
	/// The side bar nudges right to x 130, slides off to -150, and after a 0.5 s pause the candle
	/// bar overshoots to 130 and settles at 100, after which both candle overlay objects are shown.
	/// </summary>
	IEnumerator MoveBackChadarAnim ()
	{
		iTween.MoveTo (ChadarSideBar.gameObject, iTween.Hash ("x", 130, "time", 0.05f, "easeType", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (0.05f);
		iTween.MoveTo (ChadarSideBar.gameObject, iTween.Hash ("x", -150, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));

		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (Candle1.gameObject, iTween.Hash ("x", 130, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (Candle1.gameObject, iTween.Hash ("x", 100, "time", 0.05f, "easeType", iTween.EaseType.linear, "islocal", true));

		TransCandle1.SetActive (true);
		TransCandle2.SetActive (true);

	}
	// ******** Last Animation Method
	IEnumerator CharacterSmilingAnimation ()
	{
		// The overlay is shown at the start of this closing sequence, while the character plays
		// its smile animation through the same move path as the intro.
		TransBg.SetActive (true);
		Candle2.transform.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		Character [StaticVariables.CharacterSelect - 1].GetComponent<Animator> ().SetBool ("CharBool", true);
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200f, -300f, 0f), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200f, -340f, 0f), "time", 0.15f, "easeType", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds (3.5f);
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200f, -300f, 0f), "time", 0.15f, "easeType", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds (0.15f);
		iTween.MoveTo (Character [StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (886f, -600f, 0f), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));

		// Static state is reset before the reward popups appear.
		StaticVariables.resetAllVariables ();
		yield return new WaitForSeconds (0.3f);
		Candle1.transform.GetChild (0).gameObject.SetActive (false);
		HomepPop.SetActive (true);
		PopupSound.GetComponent<AudioSource> ().Play ();
		finalPar1.GetComponent<ParticleSystem> ().Play ();
		finalPar2.GetComponent<ParticleSystem> ().Play ();
		// The integer overload of Random.Range excludes the upper bound, so RandomPop is 1 or 2
		// and one of the two popups always runs.
		int RandomPop = Random.Range (1, 3);
		if (RandomPop == 1) {
			AwesomePop.SetActive (true);
			iTween.ScaleTo (AwesomePop.gameObject, iTween.Hash ("time", 0.3f, "scale", Vector3.one * 1.3f, "easeType", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
			iTween.ScaleTo (AwesomePop.gameObject, iTween.Hash ("time", 0.1f, "scale", Vector3.one * 1f, "easeType", iTween.EaseType.linear));
			WinningSound.GetComponent<AudioSource> ().Play ();
		} else if (RandomPop == 2) {
			GoodJobPopup.SetActive (true);
			iTween.ScaleTo (GoodJobPopup.gameObject, iTween.Hash ("time", 0.3f, "scale", Vector3.one * 1.3f, "easeType", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
			iTween.ScaleTo (GoodJobPopup.gameObject, iTween.Hash ("time", 0.1f, "scale", Vector3.one * 1f, "easeType", iTween.EaseType.linear));
			WinningSound.GetComponent<AudioSource> ().Play ();
		}

		// The interstitial is requested as the last step, after the popup animation and the win
		// sound.
		ConsoliAds.Instance.ShowInterstitial (2);
	}
// *********** In App Purchase Methods
	public void FridgeInAppClick ()
	{
		// Each purchase is requested only while its flag is still 0, so a purchase already
		// recorded on this device isn't requested again; this object receives the result through
		// the purchase events interface.
		if (PlayerPrefs.GetInt ("isPurchasedFridgeScene") == 0) {
			GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem ("com.syrinia.mommyprincess.littlehelper.fridge", this);
		}
	}
	public void BakingInAppClick ()
	{
		if (PlayerPrefs.GetInt ("isPurchasedBakingScene") == 0) {
			GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem ("com.syrinia.mommyprincess.littlehelper.baking", this);
		}
	}
	public void DishesInAppClick ()
	{
		if (PlayerPrefs.GetInt ("isPurchasedDishesScene") == 0) {
			GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem ("com.syrinia.mommyprincess.littlehelper.dishes", this);
		}
	}
	public void TableInAppClick ()
	{
		if (PlayerPrefs.GetInt ("isPurchasedTableScene") == 0) {
			GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem ("com.syrinia.mommyprincess.littlehelper.table", this);
		}
	}
	public void IronInAppClick ()
	{
		if (PlayerPrefs.GetInt ("isPurchasedIronScene") == 0) {
			GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem ("com.syrinia.mommyprincess.littlehelper.iron", this);
		}
	}
	public void SpecialOfferInAppClick ()
	{
		if (PlayerPrefs.GetInt ("isPurchasedSpecialOffer") == 0) {
			GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem ("com.syrinia.mommyprincess.littlehelper.special", this);
		}
	}

	/// <summary>
	/// Purchase result callback: every known SKU sets its own flag, hides the lock and overlay in
	/// this scene even if it unlocks a different scene, closes the store and records the event; an
	/// unknown SKU changes nothing.
	/// </summary>
	public void PurchaseSuccessful (string SKU)
	{
		print ("Successfull Inapp Purchase" + SKU);
		if (SKU == "com.syrinia.mommyprincess.littlehelper.fridge") {
			PlayerPrefs.SetInt ("isPurchasedFridgeScene", 1);
			LockImage.SetActive (false);
			TransBg.SetActive (false);
			StartCoroutine ("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry ("FridgeCleanScreenPurchased");
		} else if (SKU == "com.syrinia.mommyprincess.littlehelper.baking") {
			PlayerPrefs.SetInt ("isPurchasedBakingScene", 1);
			LockImage.SetActive (false);
			TransBg.SetActive (false);
			StartCoroutine ("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry ("BakingScreenPurchased");
		} else if (SKU == "com.syrinia.mommyprincess.littlehelper.dishes") {
			PlayerPrefs.SetInt ("isPurchasedDishesScene", 1);
			LockImage.SetActive (false);
			TransBg.SetActive (false);
			StartCoroutine ("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry ("KitchenDishesCleanPurchased");
		} else if (SKU == "com.syrinia.mommyprincess.littlehelper.table") {
			PlayerPrefs.SetInt ("isPurchasedTableScene", 1);
			LockImage.SetActive (false);
			TransBg.SetActive (false);
			StartCoroutine ("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry ("DinnerScreenPurchased");
		} else if (SKU == "com.syrinia.mommyprincess.littlehelper.iron") {
			PlayerPrefs.SetInt ("isPurchasedIronScene", 1);
			TransBg.SetActive (false);
			LockImage.SetActive (false);
			StartCoroutine ("StoreCloseDelay");	
			FlurryAnalyticsCheck.StartFlurry ("IronScreenPurchased");
		} else if (SKU == "com.syrinia.mommyprincess.littlehelper.special") {
			PlayerPrefs.SetInt ("isPurchasedSpecialOffer", 1);		
			PlayerPrefs.SetInt ("isPurchasedFridgeScene", 1);
			PlayerPrefs.SetInt ("isPurchasedBakingScene", 1);
			PlayerPrefs.SetInt ("isPurchasedDishesScene", 1);
			PlayerPrefs.SetInt ("isPurchasedTableScene", 1);
			PlayerPrefs.SetInt ("isPurchasedIronScene", 1);
			LockImage.SetActive (false);
			TransBg.SetActive (false);
			StartCoroutine ("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry ("SpecialOfferPurchased");
		}
	}
}
