/*
 * Runs the baking scene: the selected character walks in, the player works through the oven steps,
 * and the scene ends with a celebration popup and an interstitial ad. Start sets up the
 * sound-effect player, analytics and the settings icons, then starts CharacterAnimation, which
 * either hides the lock or shows it and then shows the first hint. From there UI callbacks drive
 * the bake in this order: OvenOnBtnPressed, BakingDone, OvenOffBtnPressed, CakeMoveOutFromOVen,
 * HandsForPAnComes, SteelPanPointerDown, SteelPanMove, CharacterSmilingAnimation. Store buttons
 * start Android in-app purchases, and PurchaseSuccessful stores the unlock flags in PlayerPrefs
 * and closes the store popup. Sound and music choices are also kept in PlayerPrefs, where 0 means
 * on and 1 means off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GSSAndroidInApp;

/// <summary>
/// The IinAppPurchaseEvents implementation lets this component be passed as the listener to
/// AndroidInAppPurchases.PurchaseItem, which reports back through PurchaseSuccessful.
/// </summary>
public class CookingSceneManage : MonoBehaviour , IinAppPurchaseEvents{
	/// <summary>
	/// Indexed with StaticVariables.CharacterSelect - 1, so CharacterSelect must be between 1 and
	/// Character.Length whenever a character coroutine runs.
	/// </summary>
	public GameObject[] Character;
	public GameObject FadeObj;
	public GameObject TransBg;
	public GameObject ColorPowderHint;
	public GameObject LockImage;
	/// <summary>
	/// True while the home, music and sound buttons are collapsed at local x = -60, and false while
	/// they are spread out; SettingButtonPressed flips it on each press.
	/// </summary>
	bool settingClick = true;
	public GameObject CharacterParent;
	/// <summary>
	/// Resolved in Start from the object named SoundEffects, so the OvenOn and OvenOff handlers
	/// need Start to have run first.
	/// </summary>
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
	public GameObject MeterNib;
	public GameObject CookedCake;
	public GameObject OvenOffButton;
	public GameObject OvenDoorOpen;
	public GameObject OvenDoorClose;
	public GameObject PanMixture;
	public GameObject tableObj;
	public GameObject CakePlate;
	public GameObject FinalCake;
	public GameObject OvenOnHint;
	public GameObject OvenOffHint;
	public GameObject PanOutHint;
	public GameObject HandToCakeHint;
	public GameObject OventoPlateHint;
	public GameObject HandsTable;

    void Start()
    {
		FadeObj.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		MSState = GameObject.Find ("SoundEffects").GetComponent<PlayEffects>();
		FlurryAnalyticsCheck.StartFlurry ("CookingScreen");
		StartCoroutine ("CharacterAnimation");
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run both toggles show the
		// "on" sprites.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			MusicBtn.GetComponent<UnityEngine.UI.Image> ().sprite = MusicOn;
		} else if (PlayerPrefs.GetInt ("Music") == 1) {
			MusicBtn.GetComponent<UnityEngine.UI.Image> ().sprite = MusicOff;
		}
		
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			SoundBtn.GetComponent<UnityEngine.UI.Image> ().sprite = Sound_on;
		} else if (PlayerPrefs.GetInt ("Sound") == 1) {
			SoundBtn.GetComponent<UnityEngine.UI.Image> ().sprite = Sound_off;
		}
    }
	public void SoundButton(RectTransform image)
	{
		// The tap sound plays before the flag flips, so turning sound off is still heard, while
		// turning it back on is silent.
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
	public void musicButton(RectTransform image)
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		// BackgroundMusic is looked up by name on every press, so an object with that name and an
		// AudioSource has to exist in the loaded scenes.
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
	public void settingBtnClick(GameObject obj)
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}

		// Disabled here and re-enabled only at the end of SettingButtonPressed, about 0.6 s later
		// (0.1 + 0.1 + 0.1 + 0.3), so a second press can't start a second slide while the first
		// one is still moving.
		obj.GetComponent<Button> ().interactable = false;
		
        StartCoroutine("SettingButtonPressed", obj.gameObject);

	}
	IEnumerator SettingButtonPressed(GameObject obj)
	{
		yield return new WaitForSeconds (0.1f);
		if (settingClick == true) {
			settingClick = false;
			// The buttons spread out one after another, 0.1 s apart, to x = -140, -210 and -280;
			// the other branch slides all three back to -60 in the same order.
			iTween.MoveTo (homeBtn.gameObject, iTween.Hash ("x", -140, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true ));	
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (MusicBtn.gameObject, iTween.Hash ("x", -210, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true ));	
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (SoundBtn.gameObject, iTween.Hash ("x", -280, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true ));	

		} else if (settingClick == false) {
			settingClick = true;
			iTween.MoveTo (homeBtn.gameObject, iTween.Hash ("x", -60, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true ));	
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (MusicBtn.gameObject, iTween.Hash ("x", -60, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true ));	
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (SoundBtn.gameObject, iTween.Hash ("x", -60, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true ));	
		}
		yield return new WaitForSeconds(0.3f);
		obj.GetComponent<Button> ().interactable = true;
	}
    
    public void HomeButtonClick(RectTransform image)
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			HomeBtnSound.GetComponent<AudioSource> ().Play ();
		}
		// Shared static state is cleared before the 1.2 s delay, so any code reading
		// StaticVariables during the loading overlay sees the reset values.
		StaticVariables.resetAllVariables ();

		loadLevelObj.SetActive (true);
		finalPar1.SetActive (false);
		finalPar2.SetActive (false);
		StartCoroutine ("HomeBtnDelay");
    }
    IEnumerator HomeBtnDelay()
    {
		yield return new WaitForSeconds (1.2f);
		FlurryAnalyticsCheck.EndSessionFlurry ();
        // Unlike HomeButtonClick, LoadSelectionScene loads at once and clears neither the static
        // variables nor the analytics session.
        Application.LoadLevel("LevelSelection");
	}
	public void LoadSelectionScene()
	{
		Application.LoadLevel ("LevelSelection");
	}
	public void LockClicked()
	{

		if (PlayerPrefs.GetInt ("Sound") == 0) {
			PopupOpenSound.GetComponent<AudioSource> ().Play ();
		}
		FlurryAnalyticsCheck.StartFlurry ("StorePopup");
		StartCoroutine ("StoreDelay");
	}
	IEnumerator StoreDelay()
	{
		yield return new WaitForSeconds (0.1f);
		StorePopup.SetActive (true);
		// The popup grows to 1.1 over 0.3 s and then settles to 1.0 over 0.2 s; it starts from
		// whatever scale StoreCloseDelay left, which is zero.
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", 0.3f, "scale", Vector3.one * 1.1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.one * 1.0f, "easeType", iTween.EaseType.linear));

	
	}
	public void StoreCloseClicked()
	{

		if (PlayerPrefs.GetInt ("Sound") == 0) {

			PopupCloseSound.GetComponent<AudioSource> ().Play ();
		}

		FlurryAnalyticsCheck.EndSessionFlurry ();
		StartCoroutine ("StoreCloseDelay");


	}
	IEnumerator StoreCloseDelay()
	{
		yield return new WaitForSeconds (0.1f);

		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.one * 1.1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", 0.3f, "scale", Vector3.zero, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		StorePopup.SetActive (false);
		// Setting the scale to zero after the fade means the next StoreDelay grows the popup from
		// nothing again.
		StorePopup.transform.localScale = new Vector3 (0, 0, 0);
	}
	IEnumerator CharacterAnimation()
	{
		yield return new WaitForSeconds (1.5f);
		// Sets "StartAnim", whereas CharacterSmilingAnimation sets "CharBool"; the move path that
		// follows is the same in both: up to (200,-300), down to (200,-340), a 3.5 s hold, back
		// up, then off to (886,-600).
		Character[StaticVariables.CharacterSelect-1].GetComponent<Animator>().SetBool("StartAnim",true);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position", new Vector3(200, -300,0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true ));
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position", new Vector3(200, -340,0), "time", 0.15f, "easeType", iTween.EaseType.linear, "islocal", true ));
		yield return new WaitForSeconds (3.5f);

		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position", new Vector3(200, -300,0), "time", 0.15f, "easeType", iTween.EaseType.linear, "islocal", true ));
		yield return new WaitForSeconds (0.15f);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position", new Vector3(886, -600,0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true ));
		
		
		// Only the baking or special-offer flag unlocks this scene; buying another scene's item
		// doesn't remove the lock here.
		if (PlayerPrefs.GetInt ("isPurchasedBakingScene") == 1 || PlayerPrefs.GetInt ("isPurchasedSpecialOffer") == 1) {
			LockImage.SetActive (false);
		} else {
			LockImage.SetActive (true);
			iTween.ScaleTo (LockImage.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.one * 1.1f, "easeType", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
			iTween.ScaleTo (LockImage.gameObject, iTween.Hash ("time", 0.1f, "scale", Vector3.one * 1.0f, "easeType", iTween.EaseType.linear));	
			// Moves CharacterParent to sibling index 4, which changes where it is drawn among its
			// siblings while the lock is shown.
			CharacterParent.transform.SetSiblingIndex (4);

		}
		yield return new WaitForSeconds (0.5f);
		// The flags are read again after the 0.5 s wait. TransBg stays active while the scene is
		// locked, but ColorPowderHint is shown in both cases.
		if (PlayerPrefs.GetInt ("isPurchasedBakingScene") == 1 || PlayerPrefs.GetInt ("isPurchasedSpecialOffer") == 1) {
			TransBg.SetActive (false);
		}
		ColorPowderHint.SetActive (true);
		

	}
	IEnumerator CharacterSmilingAnimation()
	{
		yield return new WaitForSeconds (0.5f);
		TransBg.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		Character[StaticVariables.CharacterSelect-1].GetComponent<Animator>().SetBool("CharBool",true);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position", new Vector3(200, -300,0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true ));
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position", new Vector3(200, -340,0), "time", 0.15f, "easeType", iTween.EaseType.linear, "islocal", true ));
		yield return new WaitForSeconds (3.5f);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position", new Vector3(200, -300,0), "time", 0.15f, "easeType", iTween.EaseType.linear, "islocal", true ));
		yield return new WaitForSeconds (0.15f);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position", new Vector3(886, -600,0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true ));
		// Static variables are cleared as soon as the character starts to leave, before the popups
		// appear.
		StaticVariables.resetAllVariables ();
	
		yield return new WaitForSeconds (0.3f);
		HomepPop.SetActive (true);
		// Unity's integer Random.Range leaves out the upper bound, so RandomPop is always 1 or 2.
		// That means exactly one of the two popups is shown.
		int RandomPop =Random.Range(1,3);
		PopupSound.GetComponent<AudioSource> ().Play ();
		finalPar1.GetComponent<ParticleSystem>().Play();
		finalPar2.GetComponent<ParticleSystem>().Play();
		if (RandomPop == 1) {
			AwesomePop.SetActive (true);
			iTween.ScaleTo (AwesomePop.gameObject, iTween.Hash ("time", 0.3f, "scale", Vector3.one * 1.3f, "easeType", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
			iTween.ScaleTo (AwesomePop.gameObject, iTween.Hash ("time", 0.1f, "scale", Vector3.one * 1.0f, "easeType", iTween.EaseType.linear));
			WinningSound.GetComponent<AudioSource>().Play();
		} else if (RandomPop == 2) {
			GoodJobPopup.SetActive (true);
			iTween.ScaleTo (GoodJobPopup.gameObject, iTween.Hash ("time", 0.3f, "scale", Vector3.one * 1.3f, "easeType", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
			iTween.ScaleTo (GoodJobPopup.gameObject, iTween.Hash ("time", 0.1f, "scale", Vector3.one * 1.0f, "easeType", iTween.EaseType.linear));
			WinningSound.GetComponent<AudioSource>().Play();
		} 
		// The interstitial request is made right after the chosen popup's scale animation, at the
		// end of the scene.
		ConsoliAds.Instance.ShowInterstitial(2);
	}
	void Update()
	{
	}
	public void OvenOnBtnPressed(GameObject obj)
	{
		MSState.audioClipSound (7, 0.1f);
		OvenOnHint.SetActive (false);
		obj.GetComponent<Button>().interactable=false;
		// The nib turn, the cake fade-in, the mixture fade-out and BakingDone's wait all last 5 s,
		// so the bake looks finished at the moment the off button turns on.
		iTween.RotateTo (MeterNib.gameObject, iTween.Hash ("time", 5f, "z", -477, "easeType", iTween.EaseType.linear));
		// CrossFadeAlpha(0, 0) makes the cake transparent at once before it is activated, so the 5
		// s fade that follows starts from invisible rather than flashing in.
		CookedCake.GetComponent<Image>().CrossFadeAlpha(0.0f,0,true);
		CookedCake.SetActive(true);
		CookedCake.GetComponent<Image>().CrossFadeAlpha(1,5, true);
		PanMixture.GetComponent<Image>().CrossFadeAlpha(0.0f,5,true);
		// The started coroutine's name has to match the method name exactly, because coroutines
		// started by string are looked up by name on this component.
		StartCoroutine ("BakingDone", obj.gameObject);
	}
	IEnumerator BakingDone(GameObject obj)
	{
		yield return new WaitForSeconds (5f);
		OvenOffButton.GetComponent<Button>().interactable=true;
		// Slides the plate in to local x = 0 at the same moment the off button becomes usable.
		iTween.MoveTo (CakePlate.gameObject, iTween.Hash ("x", 0, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true ));
		OvenOffHint.SetActive (true);

	}
	public void OvenOffBtnPressed(GameObject obj)
	{
		MSState.audioClipSound (5, 0);
		OvenOffHint.SetActive (false);
		OventoPlateHint.SetActive (true);
		obj.GetComponent<Button>().interactable=false;
		// The open and closed oven doors are two images, and only their enabled state is swapped
		// here; neither GameObject is deactivated.
		OvenDoorOpen.GetComponent<Image>().enabled=true;
		OvenDoorClose.GetComponent<Image>().enabled=false;
		// Clears CookedCake's tag, so the "NotMove" checks in the drag handlers treat it as not
		// moved yet.
		CookedCake.tag = "Untagged";
	}
	public void CakeMoveOutFromOVen(GameObject image)
	{
		// The "NotMove" tag is a one-shot guard: after the first call the image is tagged, and
		// later presses do nothing.
		if (image.tag != "NotMove") {
			image.tag = "NotMove";
			OventoPlateHint.SetActive (false);
			// Reparenting to tableObj before the local-space move means (0,234,0) is measured from
			// the table, not from the oven.
			image.transform.SetParent (tableObj.transform);
			iTween.MoveTo (image.gameObject, iTween.Hash ("position", new Vector3 (0,234,0), "time", 0.7f, "easeType", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo (image.gameObject, iTween.Hash ("time", 0.8f, "scale", Vector3.one, "easeType", iTween.EaseType.linear));
			StartCoroutine ("HandsForPAnComes");
		}
	}
	IEnumerator HandsForPAnComes()
	{
		yield return new WaitForSeconds (1.0f);
		// The hands slide in to local x = -350 one second after the cake starts moving, which is
		// about when its 0.7 s move and 0.8 s scale have finished.
		iTween.MoveTo (HandsTable.gameObject, iTween.Hash ("x", -350, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true ));
		HandToCakeHint.SetActive (true);
	}
	public void SteelPanPointerDown(GameObject obj)
	{
		if (obj.tag != "NotMove") {
			obj.tag = "NotMove";
			PanOutHint.SetActive (false);
			// The pan is made transparent and then enabled, then fades in over 1 s; SteelPanMove
			// starts moving it 0.3 s later, while it is still fading in.
			obj.GetComponent<Image> ().CrossFadeAlpha (0, 0, true);
			obj.GetComponent<Image> ().enabled = true;
			obj.GetComponent<Image> ().CrossFadeAlpha (1, 1, true);
			StartCoroutine ("SteelPanMove", obj.gameObject);
		}
	}
	IEnumerator SteelPanMove(GameObject obj)
	{
		yield return new WaitForSeconds (0.3f);
		// The cooked cake fades out over 1 s while FinalCake is switched on, so the cake seems to
		// move onto the pan.
		CookedCake.GetComponent<Image> ().CrossFadeAlpha (0, 1, true);
		iTween.MoveTo (obj.gameObject, iTween.Hash ("position", new Vector3 (160,400,0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true ));
		FinalCake.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (obj.gameObject, iTween.Hash ("x", 900, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true ));
		// Ends the bake: the pan slides off to x = 900 while the closing character and popup
		// sequence begins.
		StartCoroutine ("CharacterSmilingAnimation");
	}
	public void FridgeInAppClick()
	{
		// A purchase is only started while the flag is 0; each store button follows this same
		// pattern with its own PlayerPrefs key and product id.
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
	/// The callback is matched against the same product ids passed to PurchaseItem. An unknown SKU
	/// only prints, and the store stays open.
	/// </summary>
	public void PurchaseSuccessful(string SKU)
	{
		print ("Successfull Inapp Purchase" + SKU);
		if (SKU == "com.syrinia.mommyprincess.littlehelper.fridge") {
			PlayerPrefs.SetInt ("isPurchasedFridgeScene", 1);
			// The lock and overlay here are hidden for any recognised product, including ones for
			// other scenes, even though CharacterAnimation only unlocks this scene for the baking
			// or special-offer flag.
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
			// The special offer sets every scene flag, so later checks of any single scene's flag
			// see it as bought.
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
