/*
 * Runs a fridge-cleaning scene. On start it fades in and plays the selected character's entrance,
 * then either unlocks the fridge or shows a lock and store, based on saved purchase flags. Taps on
 * the fridge start chained coroutines that open it, reveal dirt and dust bins, loop two dirt
 * hints, close it again and bring in a letter bar. Fresh items are then offered one at a time in
 * random order, each with a repeating pointer hint, and Done leads to a celebration popup and an
 * interstitial. The sound and music toggles, the sliding settings menu, home navigation and
 * purchase callbacks share PlayerPrefs keys, where 0 means on or not bought and 1 means off or
 * bought.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using GSSAndroidInApp;

/// <summary>
/// Receives purchase results through IinAppPurchaseEvents, which is why this instance is passed to
/// every PurchaseItem call below.
/// </summary>
public class GameManagerScript : MonoBehaviour,IinAppPurchaseEvents {

	public GameObject DustBin1;
	public GameObject DustBin2;

	public GameObject ShopperBag;
	public GameObject ShopperBag1;

	public GameObject FridgeFront;
	public GameObject FridgeOpen;

	public GameObject hintObj7;
	public GameObject hintObj2;

	public GameObject FadeObj;
	public GameObject AlphabetBarList;

	public GameObject LockImage;
	public GameObject CharacterParent;

	public GameObject[] DirtyObj;
	public GameObject[] FreshPointHint;
	/// <summary>
	/// Start position of the current fresh item's pointer, captured once per item in NextFreshItems
	/// so each round of repeatFreshItemHint can snap the pointer back before moving it again.
	/// </summary>
	Vector3 ItemPos;

	public GameObject FridgeOpenTag;
	public GameObject TransBg;
	public GameObject	FridgeOpenHint;
	public GameObject FridgeCloseHint;

	public GameObject[] Character;

	PlayEffects MSState;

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

	public GameObject PopupOpenSound;
	public GameObject PopupCloseSound;

	public GameObject StorePopup;

	public GameObject AwesomePop;
	public GameObject GoodJobPopup;
	public GameObject HomepPop;

	public GameObject PopupSound;
	public GameObject WinningSound;

	public GameObject finalPar1;
	public GameObject finalPar2;

	public GameObject FreshItemsHint;
	public GameObject[] FreshItems;
	/// <summary>
	/// Index of the fresh item on offer; it indexes FreshItems, FreshPointHint and the children of
	/// FreshItemsHint in parallel, so those three must be in the same order.
	/// </summary>
	private int FreshItemsNo;
	/// <summary>
	/// One flag per fresh item index 0 to 8, set by isNotUtilizeItem once that index has been
	/// picked so it is not offered again.
	/// </summary>
	bool FreshItemCheck1,FreshItemCheck2,FreshItemCheck3,FreshItemCheck4,FreshItemCheck5,FreshItemCheck6,FreshItemCheck7,FreshItemCheck8,FreshItemCheck9;

	public GameObject[] Alphabets; 
	public GameObject AlphabetParent;
	public GameObject Panel;

	/// <summary>
	/// settingClick true means the settings buttons are collapsed and the next press expands them;
	/// isFirst makes repeatHint alternate between the two dirt hints.
	/// </summary>
	bool settingClick=true,isFirst=true;

	/// <summary>
	/// A Music or Sound key that was never saved reads as 0, so both toggles start showing the on
	/// sprite; any value other than 0 or 1 leaves the sprite set in the scene.
	/// </summary>
	void Start()
	{
		FlurryAnalyticsCheck.StartFlurry("FridgeCleanScreen");
		MSState = GameObject.Find("SoundEffects").GetComponent<PlayEffects> ();
		FadeObj.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
		StartCoroutine ("CharacterAnimation");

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

	//methods
	public void SoundButton(RectTransform image)
	{
		// The click plays before the flag flips, so turning sound off still clicks and turning it
		// on is silent.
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
	/// Music key 0 means playing: a press pauses the scene's BackgroundMusic object and stores 1,
	/// the next press resumes it and stores 0. The click follows the Sound key, not Music.
	/// </summary>
	public void musicButton(RectTransform image)
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}

		if (PlayerPrefs.GetInt ("Music") == 0) {
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Pause ();
			image.gameObject.GetComponent<Image> ().sprite = MusicOff;
			PlayerPrefs.SetInt("Music",1);

		} else {
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Play ();
			image.gameObject.GetComponent<Image> ().sprite = MusicOn;
			PlayerPrefs.SetInt("Music",0);
		}

	}
	public void settingBtnClick(GameObject obj){
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		// The button stays disabled until the slide ends, so a second tap cannot start an
		// overlapping coroutine that flips settingClick twice.
		obj.GetComponent<Button> ().interactable = false;
		StartCoroutine ("SettingButtonPressed",obj.gameObject);

	}
	/// <summary>
	/// Expands or collapses the home, music and sound buttons with slides staggered by 0.1 s, out
	/// to local x -140, -210 and -280 or all back to -60. The final 0.3 s wait covers the last
	/// slide before the button is enabled again.
	/// </summary>
	IEnumerator SettingButtonPressed(GameObject obj){
		yield return new WaitForSeconds (.1f);
		if (settingClick) {
			settingClick = false;
			iTween.MoveTo (homeBtn.gameObject, iTween.Hash ("x", -140, "time", .1f, "easeType", iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (.1f);
			iTween.MoveTo (MusicBtn.gameObject, iTween.Hash ("x", -210, "time", .1f, "easeType", iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (.1f);
			iTween.MoveTo (SoundBtn.gameObject, iTween.Hash ("x", -280, "time", .1f, "easeType", iTween.EaseType.linear,"islocal",true));

		} else if (!settingClick) {
			settingClick = true;
			iTween.MoveTo (homeBtn.gameObject, iTween.Hash ("x", -60, "time", .1f, "easeType", iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (.1f);
			iTween.MoveTo (MusicBtn.gameObject, iTween.Hash ("x", -60, "time", .1f, "easeType", iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (.1f);
			iTween.MoveTo (SoundBtn.gameObject, iTween.Hash ("x", -60, "time", .1f, "easeType", iTween.EaseType.linear,"islocal",true));
		}
		yield return new WaitForSeconds(.3f);
		obj.GetComponent<Button> ().interactable = true;
	}
	public void HomeButtonClick(RectTransform image)
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			HomeBtnSound.GetComponent<AudioSource> ().Play ();
		}

		// Shared variables are reset and the loading overlay shown at once, while the scene change
		// waits 1.2 s in HomeBtnDelay so the click and overlay are seen.
		StaticVariables.resetAllVariables();
		loadLevelObj.SetActive (true);
		finalPar1.SetActive (false);
		finalPar2.SetActive (false);
		StartCoroutine ("HomeBtnDelay");
	}
	IEnumerator HomeBtnDelay(){
		yield return new WaitForSeconds (1.2f);
		FlurryAnalyticsCheck.EndSessionFlurry();
		Application.LoadLevel ("LevelSelection");

	}
	public void LoadSelectionScene()
	{
		Application.LoadLevel ("LevelSelection");
	}


	/// <summary>
	/// CharacterSelect is used as a 1-based index, so a value of 1 drives Character[0]. The
	/// character rises to (200,-300), settles at (200,-340), stays 3.5 s, hops back up and slides
	/// off to (886,-600).
	/// </summary>
	IEnumerator CharacterAnimation(){
		yield return new WaitForSeconds (1.5f);
		Character [StaticVariables.CharacterSelect - 1].GetComponent<Animator> ().SetBool ("StartAnim", true);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200, -300, 0), "time", .3f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (.3f);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200, -340, 0), "time", .15f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (3.5f);

		iTween.MoveTo (Character[StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200, -300, 0), "time", .15f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (.15f);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (886, -600, 0), "time", .3f, "easeType", iTween.EaseType.linear,"islocal",true));


		// Owning the fridge scene or the special offer hides the lock and, below, the dimming
		// background; otherwise the lock pulses to 1.1 and back and the character parent is moved
		// to sibling index 8 in its parent's drawing order.
		if (PlayerPrefs.GetInt("isPurchasedFridgeScene") == 1 || PlayerPrefs.GetInt("isPurchasedSpecialOffer") == 1) {
			LockImage.SetActive (false);
		}
		else{
			LockImage.SetActive (true);
			iTween.ScaleTo (LockImage.gameObject, iTween.Hash ("time", .2f, "scale",  Vector3.one*1.1f, "easeType", iTween.EaseType.linear));
			yield return new WaitForSeconds (.3f);
			iTween.ScaleTo (LockImage.gameObject, iTween.Hash ("time", .1f, "scale", Vector3.one*1.0f, "easeType", iTween.EaseType.linear));
			CharacterParent.transform.SetSiblingIndex (8);
		}
		if (PlayerPrefs.GetInt("isPurchasedFridgeScene") == 1 || PlayerPrefs.GetInt("isPurchasedSpecialOffer") == 1) {
		
			TransBg.SetActive (false);
		}

		yield return new WaitForSeconds (.3f);
		// Untagging FridgeOpenTag clears any NotMove tag, the tag FridgeTapButton and
		// FridgeOpenTapButton use to ignore repeat taps on the object they receive.
		FridgeOpenTag.tag = "Untagged";
		FridgeOpenHint.SetActive (true);


	}


	/// <summary>
	/// Plays the popup sound, opens an analytics session for the store and shows the store after
	/// 0.1 s in StoreDelay.
	/// </summary>
	public void LockClicked()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			PopupOpenSound.GetComponent<AudioSource> ().Play ();
		}
		FlurryAnalyticsCheck.StartFlurry("StorePopup");
		StartCoroutine ("StoreDelay");

	}
	/// <summary>
	/// Pops the store open: activate, grow to 1.1 over 0.3 s, then settle to 1 over 0.2 s.
	/// </summary>
	IEnumerator StoreDelay(){
		yield return new WaitForSeconds (.1f);
		StorePopup.SetActive (true);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", .3f, "scale", Vector3.one *1.1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (.3f);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", .2f, "scale", Vector3.one*1f, "easeType", iTween.EaseType.linear));

	}

	public void StoreCloseClicked()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			PopupCloseSound.GetComponent<AudioSource> ().Play ();
		}
		FlurryAnalyticsCheck.EndSessionFlurry();
		StartCoroutine ("StoreCloseDelay");
	}
	/// <summary>
	/// Reverse of StoreDelay: swell to 1.1, shrink to zero over 0.3 s, then deactivate. Scale is
	/// set to zero directly so the next StoreDelay grows from nothing; PurchaseSuccessful reuses
	/// this to close the store.
	/// </summary>
	IEnumerator StoreCloseDelay(){
		yield return new WaitForSeconds (.1f);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", .2f, "scale",  Vector3.one*1.1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (.2f);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", .3f, "scale", Vector3.zero, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (.3f);
		StorePopup.SetActive (false);
		StorePopup.transform.localScale = new Vector3(0,0,0);

	}


	/// <summary>
	/// Tagging the tapped object NotMove makes this run once; later taps are ignored. Clip 12 of
	/// the SoundEffects component plays before StartPlay begins.
	/// </summary>
	public void FridgeTapButton(GameObject obj){
		if (obj.tag != "NotMove") {
			MSState.audioClipSound (12, 0f);
			obj.tag = "NotMove";
			FridgeOpenHint.SetActive (false);
			StartCoroutine ("StartPlay");
		}
	}
	/// <summary>
	/// The button is never enabled again here; the bar moves to -510 and then off to -850 in
	/// DoneButtonFinish, which starts the closing sequence.
	/// </summary>
	public void DoneButton(GameObject obj){
		obj.GetComponent<Button> ().interactable = false;
		iTween.MoveTo (AlphabetBarList.gameObject, iTween.Hash ("x", -510, "time", .1f, "easeType", iTween.EaseType.linear,"islocal",true));
		StartCoroutine ("DoneButtonFinish");

	}
	IEnumerator DoneButtonFinish(){
		yield return new WaitForSeconds (.1f);
		iTween.MoveTo (AlphabetBarList, iTween.Hash ("x", -850, "time", .3f, "easeType", iTween.EaseType.linear,"islocal",true));
		StartCoroutine ("CharacterSmilingAnimation");

	}
	/// <summary>
	/// Repeats the entrance motion with CharBool set instead of StartAnim, then resets shared
	/// variables and shows the home popup with both particle effects.
	/// </summary>
	IEnumerator CharacterSmilingAnimation(){
		TransBg.SetActive (true);
		yield return new WaitForSeconds (.5f);
		Character [StaticVariables.CharacterSelect - 1].GetComponent<Animator> ().SetBool ("CharBool", true);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200, -300, 0), "time", .3f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (.3f);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200, -340, 0), "time", .15f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (3.5f);

		iTween.MoveTo (Character[StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (200, -300, 0), "time", .15f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (.15f);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect - 1].gameObject, iTween.Hash ("position", new Vector3 (886, -600, 0), "time", .3f, "easeType", iTween.EaseType.linear,"islocal",true));
		StaticVariables.resetAllVariables();
		yield return new WaitForSeconds (.3f);
		HomepPop.SetActive (true);
		// Random.Range with int arguments excludes the upper bound, so RandomPop is 1 or 2,
		// picking the Awesome or Good Job popup with equal odds.
		int RandomPop = Random.Range (1,3);
		PopupSound.GetComponent<AudioSource> ().Play ();
		finalPar1.GetComponent<ParticleSystem> ().Play ();
		finalPar2.GetComponent<ParticleSystem> ().Play ();
		if (RandomPop == 1) {
			AwesomePop.SetActive (true);
			iTween.ScaleTo (AwesomePop.gameObject, iTween.Hash ("time", .3f, "scale",  Vector3.one*1.3f, "easeType", iTween.EaseType.linear));
			yield return new WaitForSeconds (.3f);
			iTween.ScaleTo (AwesomePop.gameObject, iTween.Hash ("time", .1f, "scale", Vector3.one*1.0f, "easeType", iTween.EaseType.linear));
			WinningSound.GetComponent<AudioSource> ().Play ();
		} else if (RandomPop == 2) {
			GoodJobPopup.SetActive (true);
			iTween.ScaleTo (GoodJobPopup.gameObject, iTween.Hash ("time", .3f, "scale",  Vector3.one*1.3f, "easeType", iTween.EaseType.linear));
			yield return new WaitForSeconds (.3f);
			iTween.ScaleTo (GoodJobPopup.gameObject, iTween.Hash ("time", .1f, "scale", Vector3.one*1.0f, "easeType", iTween.EaseType.linear));
			WinningSound.GetComponent<AudioSource> ().Play ();
		}

		// The interstitial is requested only after the chosen popup has settled and the winning
		// sound has started.
		ConsoliAds.Instance.ShowInterstitial (2);
	}


	/// <summary>
	/// The dirt hint loop starts first: repeatHint fires after 3 s and then every 2 s until
	/// stopRepeatHint cancels it. Then the fridge scale tweens are enabled and exactly nine dirty
	/// objects are shown, so DirtyObj needs at least nine entries.
	/// </summary>
	IEnumerator StartPlay() {
		InvokeRepeating ("repeatHint", 3f, 2.0f);
		yield return new WaitForSeconds (.2f);
		FridgeFront.GetComponent<TweenScale> ().enabled=true;
		FridgeOpen.GetComponent<TweenScale> ().enabled=true;
		yield return new WaitForSeconds (.12f);

		int x;
		for (x = 0; x < 9; x++) {
			DirtyObj [x].SetActive (true);
		}
		yield return new WaitForSeconds (.3f);
		// Each dust bin overshoots its resting x, -145 before -160 and -355 before -370, for a
		// small bounce; their colliders are turned on only after both have landed.
		iTween.MoveTo (DustBin1.gameObject, iTween.Hash ("x", -145, "time", .3f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (.35f);
		iTween.MoveTo (DustBin1.gameObject, iTween.Hash ("x", -160, "time", .03f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (.2f);
		iTween.MoveTo (DustBin2.gameObject, iTween.Hash ("x", -355, "time", .3f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (.35f);
		iTween.MoveTo (DustBin2.gameObject, iTween.Hash ("x", -370, "time", .03f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (.2f);
		DustBin1.GetComponent<BoxCollider2D> ().enabled = true;
		DustBin2.GetComponent<BoxCollider2D> ().enabled = true;


	}


	/// <summary>
	/// Each call shows the other dirt hint: the first moves hintObj2 toward (-360,-55) rotated 60
	/// degrees, the next moves hintObj7 toward (-160,-52) rotated 90, each shrinking to 0.3 over
	/// 0.8 s before hintSet puts it back.
	/// </summary>
	void repeatHint(){
		if (isFirst) {
			isFirst = false;

			hintObj2.SetActive (true);
			iTween.RotateTo (hintObj2, iTween.Hash ("time", .8f, "z", 60, "easeType", iTween.EaseType.linear));
			iTween.MoveTo (hintObj2.gameObject, iTween.Hash ("position", new Vector3(-360,-55), "time", .8f, "easeType", iTween.EaseType.linear,"islocal",true));
			iTween.ScaleTo (hintObj2.gameObject, iTween.Hash ("time", .8f, "scale", Vector3.one*.3f, "easeType", iTween.EaseType.linear));

			StartCoroutine("hintSet",hintObj2);

		} else {
			isFirst = true;

			hintObj7.SetActive (true);
			iTween.RotateTo (hintObj7, iTween.Hash ("time", .8f, "z", 90, "easeType", iTween.EaseType.linear));
			iTween.MoveTo (hintObj7.gameObject, iTween.Hash ("position", new Vector3(-160,-52), "time",.8f, "easeType", iTween.EaseType.linear,"islocal",true));
			iTween.ScaleTo (hintObj7.gameObject, iTween.Hash ("time", .8f, "scale", Vector3.one*.3f, "easeType", iTween.EaseType.linear));
			StartCoroutine ("hintSet",hintObj7);
		}

	}
	/// <summary>
	/// Hides both dirt hints and cancels the repeat, so no new hint starts; a hintSet already
	/// waiting still restores its hint's pose.
	/// </summary>
	public void stopRepeatHint()
	{
		hintObj2.SetActive (false);
		hintObj7.SetActive (false);
		CancelInvoke("repeatHint");
	}

	/// <summary>
	/// Restores a hint to its start pose 1 s after it began moving, chosen by object name; the
	/// fixed local positions must match where each hint sits in the scene, and any other name
	/// leaves things untouched.
	/// </summary>
	IEnumerator hintSet(GameObject obj){
		yield return new WaitForSeconds (1f);
		if (obj.name == "HintDirt1") {
			hintObj2.SetActive (false);
			hintObj2.transform.localRotation = Quaternion.Euler (0, 0, 0);
			hintObj2.transform.localPosition = new Vector3(246,73,0);
			hintObj2.transform.localScale = new Vector3(1,1,1);

		} else if (obj.name == "HintDirt2") {
			hintObj7.SetActive (false);
			hintObj7.transform.localRotation = Quaternion.Euler (0, 0, 0);
			hintObj7.transform.localPosition = new Vector3(105,-208,0);
			hintObj7.transform.localScale = new Vector3(1,1,1);
		}
	}


	/// <summary>
	/// Closes the fridge by playing both scale tweens in reverse, the open view at once and the
	/// front 0.2 s later, then brings in the letter bar. The NotMove tag makes this run once as
	/// well.
	/// </summary>
	public void FridgeOpenTapButton(GameObject obj){
		if (obj.tag != "NotMove") {
			
			MSState.audioClipSound (13, 0f);
			obj.tag = "NotMove";
			FridgeCloseHint.SetActive (false);
			FridgeOpen.GetComponent<TweenScale> ().delay = 0f;
			FridgeOpen.GetComponent<TweenScale> ().PlayReverse ();

			FridgeFront.GetComponent<TweenScale> ().delay = .2f;
			FridgeFront.GetComponent<TweenScale> ().PlayReverse ();
			StartCoroutine ("AlphabetBarComes");


		}
	}
	/// <summary>
	/// The bar overshoots to local x -510 and then settles at -480.
	/// </summary>
	IEnumerator AlphabetBarComes(){
		yield return new WaitForSeconds (.5f);
		iTween.MoveTo (AlphabetBarList.gameObject, iTween.Hash ("x", -510, "time", .3f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (.3f);
		iTween.MoveTo (AlphabetBarList, iTween.Hash ("x", -480, "time", .1f, "easeType", iTween.EaseType.linear,"islocal",true));

	}

	/// <summary>
	/// Shows every child of FreshItemsHint; child i is the spot the pointer for FreshItems[i]
	/// points at.
	/// </summary>
	public void FreshItemsVisible()
	{
		int x;
		for (x = 0; x < FreshItemsHint.transform.childCount; x++) {
			FreshItemsHint.transform.GetChild(x).gameObject.SetActive (true);
		}
		StartCoroutine ("ShoppingBag");
	}
	/// <summary>
	/// Both bags slide to x -260 and bounce back to -275 before the first fresh item is offered.
	/// </summary>
	IEnumerator ShoppingBag(){
		yield return new WaitForSeconds (.3f);
		iTween.MoveTo (ShopperBag.gameObject, iTween.Hash ("x", -260, "time", .3f, "easeType", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo (ShopperBag1.gameObject, iTween.Hash ("x", -260, "time", .3f, "easeType", iTween.EaseType.linear,"islocal",true));

		yield return new WaitForSeconds (.35f);
		iTween.MoveTo (ShopperBag.gameObject, iTween.Hash ("x", -275, "time", .03f, "easeType", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo (ShopperBag1.gameObject, iTween.Hash ("x", -275, "time", .03f, "easeType", iTween.EaseType.linear,"islocal",true));


		StartCoroutine ("NextFreshItems");
	}
	/// <summary>
	/// The old pointer loop is stopped before FreshItemsNo changes, so the pointer hidden is the
	/// previous item's. Then an unused index is picked, the item drops to y -10 and settles at -30,
	/// and the pointer loop starts after 1 s and repeats every 4 s.
	/// </summary>
	IEnumerator NextFreshItems(){
		stopFreshItemRepeat ();
		FreshItemsNo=isNotUtilizeItem();
		FreshItems [FreshItemsNo].SetActive (true);
		yield return new WaitForSeconds (.3f);
		iTween.MoveTo (FreshItems [FreshItemsNo].gameObject, iTween.Hash ("y", -10, "time", .3f, "easeType", iTween.EaseType.linear,"islocal",true));

		yield return new WaitForSeconds (.35f);
		iTween.MoveTo (FreshItems [FreshItemsNo].gameObject, iTween.Hash ("y", -30, "time", .03f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (.1f);
		ItemPos = FreshPointHint [FreshItemsNo].transform.localPosition;
		InvokeRepeating ("repeatFreshItemHint", 1.0f, 4.0f);
	}


	/// <summary>
	/// Each round snaps the pointer to ItemPos and moves it over 1 s to 10 right and 30 above its
	/// FreshItemsHint child; MoveAnim then taps it down onto the spot and hides it, 1.6 s in all,
	/// so a round ends before the next starts.
	/// </summary>
	void repeatFreshItemHint(){

		FreshPointHint [FreshItemsNo].transform.localPosition = ItemPos;
		FreshPointHint [FreshItemsNo].SetActive (true);
		iTween.MoveTo (FreshPointHint [FreshItemsNo], iTween.Hash ("position", FreshItemsHint.transform.GetChild(FreshItemsNo).localPosition+new Vector3(10,30,0), "time", 1, "easeType", iTween.EaseType.linear,"islocal",true));
		StartCoroutine ("MoveAnim");

	}
	IEnumerator MoveAnim(){
		yield return new WaitForSeconds (1f);
		
		iTween.MoveTo (FreshPointHint [FreshItemsNo], iTween.Hash ("position", FreshItemsHint.transform.GetChild(FreshItemsNo).localPosition, "time", .2f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (.6f);
		FreshPointHint [FreshItemsNo].SetActive (false);
	}
	/// <summary>
	/// On the first call FreshItemsNo is still 0, so pointer 0 is the one hidden.
	/// </summary>
	public void stopFreshItemRepeat(){
		FreshPointHint [FreshItemsNo].SetActive (false);
		CancelInvoke("repeatFreshItemHint");
	}
		

	/// <summary>
	/// Draws an index from 0 to 8 (the int upper bound is excluded) and returns it if unused,
	/// marking it used; otherwise it draws again by calling itself. With items 0 and 3 used, a draw
	/// of 3 passes every check and triggers a new draw.
	/// </summary>
	int isNotUtilizeItem() {
		int randomNumber = Random.Range (0, 9);

		if (randomNumber == 0 && !FreshItemCheck1) {
			FreshItemCheck1 = true;
			return randomNumber;
		}
		if (randomNumber == 1 && !FreshItemCheck2) {
			FreshItemCheck2 = true;
			return randomNumber;
		}
		if (randomNumber == 2 && !FreshItemCheck3) {
			FreshItemCheck3 = true;
			return randomNumber;
		}
		if (randomNumber == 3 && !FreshItemCheck4) {
			FreshItemCheck4 = true;
			return randomNumber;
		}
		if (randomNumber == 4 && !FreshItemCheck5) {
			FreshItemCheck5 = true;
			return randomNumber;
		}
		if (randomNumber == 5 && !FreshItemCheck6) {
			FreshItemCheck6 = true;
			return randomNumber;
		}
		if (randomNumber == 6 && !FreshItemCheck7) {
			FreshItemCheck7 = true;
			return randomNumber;
		}
		if (randomNumber == 7 && !FreshItemCheck8) {
			FreshItemCheck8 = true;
			return randomNumber;
		}
		if (randomNumber == 8 && !FreshItemCheck9) {
			FreshItemCheck9 = true;
			return randomNumber;
		}
		return  isNotUtilizeItem();

	}
	/// <summary>
	/// Clones the chosen letter prefab under Panel with worldPositionStays false, so it keeps its
	/// layout values relative to Panel, and scales it to 0.75.
	/// </summary>
	public void AlphabetClicked(int AlphabetNo)
	{
		print (AlphabetNo);
		GameObject alpha=Instantiate (Alphabets [AlphabetNo]);
		alpha.transform.SetParent (Panel.transform,false);
		alpha.transform.localScale = new Vector3(.75f,.75f,.75f);
		StartCoroutine ("ResetParent",alpha.gameObject);
	}
	/// <summary>
	/// After 0.05 s the clone moves under AlphabetParent keeping its world position, so the slide
	/// to local (270,-50) starts from where it appeared under Panel.
	/// </summary>
	IEnumerator ResetParent(GameObject obj){

		yield return new WaitForSeconds (.05f);
		obj.transform.SetParent (AlphabetParent.transform,true);
		iTween.MoveTo (obj.gameObject, iTween.Hash ("position", new Vector3(270,-50,0), "time", .3f, "easeType", iTween.EaseType.linear,"islocal",true));

	}

	void Update()
	{
		
	}
	/// <summary>
	/// Each store button starts a purchase only while its flag is 0, so an owned item is not bought
	/// again; results arrive in PurchaseSuccessful.
	/// </summary>
	public void FridgeInAppClick()
	{
		if (PlayerPrefs.GetInt ("isPurchasedFridgeScene") == 0) {
			AndroidInAppPurchases.PurchaseItem ("com.syrinia.mommyprincess.littlehelper.fridge", this);
		}
	}

	public void BakingInAppClick()
	{
		if (PlayerPrefs.GetInt ("isPurchasedBakingScene") == 0) {
			AndroidInAppPurchases.PurchaseItem ("com.syrinia.mommyprincess.littlehelper.baking", this);
		}
	}

	public void DishesInAppClick()
	{
		if (PlayerPrefs.GetInt ("isPurchasedDishesScene") == 0) {
			AndroidInAppPurchases.PurchaseItem ("com.syrinia.mommyprincess.littlehelper.dishes", this);
		}
	}
	public void TableInAppClick()
	{
		if (PlayerPrefs.GetInt ("isPurchasedTableScene") == 0) {
			AndroidInAppPurchases.PurchaseItem ("com.syrinia.mommyprincess.littlehelper.table", this);
		}
	}
	public void IronInAppClick()
	{
		if (PlayerPrefs.GetInt ("isPurchasedIronScene") == 0) {
			AndroidInAppPurchases.PurchaseItem ("com.syrinia.mommyprincess.littlehelper.iron", this);
		}
	}

	public void SpecialOfferInAppClick()
	{
		if (PlayerPrefs.GetInt ("isPurchasedSpecialOffer") == 0) {
			AndroidInAppPurchases.PurchaseItem ("com.syrinia.mommyprincess.littlehelper.special", this);
		}	
	}
	/// <summary>
	/// Matches the SKU exactly. Each branch stores its flag as 1, hides the lock and dimming
	/// background in this scene whichever scene was bought, closes the store and logs an analytics
	/// event. The special offer sets all five scene flags as well as its own, and an unknown SKU
	/// changes nothing.
	/// </summary>
	public void PurchaseSuccessful(string SKU)
	{
		print ("Successfull Inapp Purchase" + SKU);
		if (SKU == "com.syrinia.mommyprincess.littlehelper.fridge") {
			PlayerPrefs.SetInt ("isPurchasedFridgeScene", 1);
			LockImage.SetActive (false);
			TransBg.SetActive (false);
			StartCoroutine ("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry("FridgeCleanScreenPurchased");
		}
		else if (SKU == "com.syrinia.mommyprincess.littlehelper.baking") {
			PlayerPrefs.SetInt ("isPurchasedBakingScene", 1);
			LockImage.SetActive (false);
			TransBg.SetActive (false);
			StartCoroutine ("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry("BakingScreenPurchased");
		}
		else if (SKU == "com.syrinia.mommyprincess.littlehelper.dishes") {
			PlayerPrefs.SetInt ("isPurchasedDishesScene", 1);
			LockImage.SetActive (false);
			TransBg.SetActive (false);
			StartCoroutine ("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry("KitchenDishesCleanPurchased");
		}
		else if (SKU == "com.syrinia.mommyprincess.littlehelper.table") {
			PlayerPrefs.SetInt ("isPurchasedTableScene", 1);
			LockImage.SetActive (false);
			TransBg.SetActive (false);
			StartCoroutine ("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry("DinnerScreenPurchased");
		}
		else if (SKU == "com.syrinia.mommyprincess.littlehelper.iron") {
			PlayerPrefs.SetInt ("isPurchasedIronScene", 1);
			TransBg.SetActive(false);
			LockImage.SetActive (false);
			StartCoroutine ("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry("IronScreenPurchased");
		}
		else if (SKU == "com.syrinia.mommyprincess.littlehelper.special") {
			PlayerPrefs.SetInt ("isPurchasedSpecialOffer", 1);
			PlayerPrefs.SetInt ("isPurchasedFridgeScene", 1);
			PlayerPrefs.SetInt ("isPurchasedBakingScene", 1);
			PlayerPrefs.SetInt ("isPurchasedDishesScene", 1);
			PlayerPrefs.SetInt ("isPurchasedTableScene", 1);
			PlayerPrefs.SetInt ("isPurchasedIronScene", 1);
			LockImage.SetActive (false);
			TransBg.SetActive (false);
			StartCoroutine ("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry("SpecialOfferPurchased");
		}
	}
}
