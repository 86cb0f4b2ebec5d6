/*
 * Drives the opening menu scene: on start it fades in, requests an interstitial, and staggers
 * three character animations that replay on timers. Each button handler plays a click sound when
 * the stored Sound preference is 0, then runs a named coroutine that delays the visible effect, so
 * the sound starts before the tween, URL or scene change. Pressing play slides the menu off-screen
 * and only then makes the characters clickable. Clicking one stores its number in StaticVariables
 * and loads the level selection scene a second later. Purchases go through AndroidInAppPurchases
 * with this object as the listener, and PurchaseSuccessful turns each SKU into a saved PlayerPrefs
 * flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Collections.Generic;
using GSSAndroidInApp;

public class SplashScript : MonoBehaviour ,IinAppPurchaseEvents {

	public GameObject rateUs,more,play;
	public GameObject ParticlesOBj;
	public GameObject Logo;
	public GameObject SelectCharText;
	public GameObject Character1,Character2,Character3;
	public GameObject FAdeObj;
	public GameObject BG;
	public GameObject LoadingScreen;
	public GameObject PopupOpenSound,PopupCloseSound;
	public GameObject TransBG;
	public GameObject StorePopup;
	public GameObject PlaySound,MGAndRate,StoreButton,Rays,privacy;
	public GameObject Char1Sound,Char2Sound,Char3Sound;

	void Start () 
	{	
		FlurryAnalyticsCheck.StartFlurry ("SplashScreen");
      
		FAdeObj.GetComponent<EasyTween>().OpenCloseObjectAnimation ();
		ConsoliAds.Instance.ShowInterstitial(0);  
	  // Coroutines here are started by name, so renaming CharacterAnimStart or any other coroutine
	  // breaks its caller without a compile error.
	  StartCoroutine ("CharacterAnimStart");
	  
	}
	/// <summary>
	/// Enables the three animators 0.2 s apart: Character1 at 0.2 s, Character3 at 0.4 s and
	/// Character2 at 0.6 s. Each gets its own repeat period of 4, 3 and 3.5 s, so the replays drift
	/// out of step instead of firing together.
	/// </summary>
	IEnumerator CharacterAnimStart()
	{
		yield return new WaitForSeconds (0.2f);
		Character1.GetComponent<Animator> ().enabled = true;
		InvokeRepeating ("RepeatStart1", 4f, 4f);
		yield return new WaitForSeconds (0.2f);
		Character3.GetComponent<Animator> ().enabled = true;
		InvokeRepeating ("RepeatStart3", 3f, 3f);
		yield return new WaitForSeconds (0.2f);
		Character2.GetComponent<Animator> ().enabled = true;
		InvokeRepeating ("RepeatStart2", 3.5f, 3.5f);
	}
	/// <summary>
	/// Sets AnimStartAgain true and clears it a second later through StopStartAnim1, so with the 4
	/// s repeat the flag is true for 1 s of every 4. The pairs for characters 2 and 3 work the same
	/// way with their own periods.
	/// </summary>
	void RepeatStart1()
	{
		Character1.GetComponent<Animator> ().SetBool ("AnimStartAgain",true);
		Invoke ("StopStartAnim1", 1f);
	}
	void StopStartAnim1()
	{
		Character1.GetComponent<Animator> ().SetBool ("AnimStartAgain",false);
	}
	void RepeatStart2()
	{
		Character2.GetComponent<Animator> ().SetBool ("AnimStartAgain",true);
		Invoke ("StopStartAnim2", 1f);
	}
	void StopStartAnim2()
	{
		Character2.GetComponent<Animator> ().SetBool ("AnimStartAgain",false);
	}
	void RepeatStart3()
	{
		Character3.GetComponent<Animator> ().SetBool ("AnimStartAgain",true);
		Invoke ("StopStartAnim3", 1f);
	}
	void StopStartAnim3()
	{
		Character3.GetComponent<Animator> ().SetBool ("AnimStartAgain",false);
	}

	void Update () {
	
	}
	public void StoreClicked()
	{
		// GetInt returns 0 when the key has never been set, so sound is on by default. Any other
		// stored value mutes the click sounds in every handler.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			PopupOpenSound.GetComponent<AudioSource> ().Play ();
		}
		FlurryAnalyticsCheck.StartFlurry ("StorePopup");
		StartCoroutine ("StoreDelay");
	}
	/// <summary>
	/// Opens the popup with a slight overshoot: it scales to 1.1 over 0.3 s, then settles back to 1
	/// over 0.2 s. ScaleTo starts from the current scale, which StoreCloseDelay leaves at zero.
	/// </summary>
	IEnumerator StoreDelay()
	{
		yield return new WaitForSeconds (0.1f);
		TransBG.SetActive (true);
		StorePopup.SetActive (true);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ( "time",0.3f, "scale",Vector3.one * 1.1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ( "time",0.2f, "scale",Vector3.one * 1f, "easeType", iTween.EaseType.linear));
	}

	public void StoreCloseClicked()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			PopupCloseSound.GetComponent<AudioSource> ().Play ();
		}
		FlurryAnalyticsCheck.EndSessionFlurry ();
		StartCoroutine ("StoreCloseDelay");
	}
	/// <summary>
	/// Reverses the opening animation: the popup swells to 1.1, shrinks to zero, and is hidden
	/// about 0.6 s after the click.
	/// </summary>
	IEnumerator StoreCloseDelay()
	{
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time",0.2f, "scale",Vector3.one * 1.1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time",0.3f, "scale",Vector3.zero, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		TransBG.SetActive (false);
		StorePopup.SetActive (false);
		// Forces an exact zero scale after hiding, whatever value the tween ended on, so the next
		// StoreDelay grows the popup from nothing.
		StorePopup.transform.localScale = new Vector3 (0f, 0f, 0f);
	}


	public void playClicked()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			PlaySound.GetComponent<AudioSource> ().Play ();
		}
		StartCoroutine ("CharEnable");
		play.GetComponent<Animator> ().enabled = false;
		Destroy (Logo.GetComponent<TweenPosition> ());
		ConsoliAds.Instance.ShowRewardedVideo (1);
	}
	/// <summary>
	/// Runs the exit in steps, with local positions. First comes a short inward bounce: more to x
	/// 30, rateUs to x -30 and the logo to y 520. Then those three leave, the play button bounces
	/// and leaves, and finally the background zooms to 1.3. The character buttons become
	/// interactable only at the end, about 0.85 s after the click (0.2 + 0.1 + 0.15 + 0.1 + 0.3),
	/// so a character cannot be picked while the menu is still leaving.
	/// </summary>
	IEnumerator CharEnable()
	{
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (Logo.gameObject, iTween.Hash( "y",520, "time",0.1f, "easeType", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo (more.gameObject, iTween.Hash( "x",30, "time",0.1f, "easeType", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo (rateUs.gameObject, iTween.Hash( "x",-30, "time",0.1f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo (more.gameObject, iTween.Hash( "x",-300, "time",0.3f, "easeType", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo (rateUs.gameObject, iTween.Hash( "x",300, "time",0.3f, "easeType", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo (Logo.gameObject, iTween.Hash( "y",550, "time",0.3f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.15f);
		iTween.MoveTo (play.gameObject, iTween.Hash( "y",30, "time",0.1f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo (play.gameObject, iTween.Hash( "y",-300, "time",0.3f, "easeType", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo (privacy.gameObject, iTween.Hash( "x",230, "time",0.3f, "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.3f);
		iTween.ScaleTo (BG.gameObject, iTween.Hash ("time",0.5f, "scale",Vector3.one * 1.3f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo (StoreButton.gameObject, iTween.Hash( "x",-500, "time",0.3f, "easeType", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo (Rays.gameObject, iTween.Hash( "x",-500, "time",0.3f, "easeType", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo (SelectCharText.gameObject, iTween.Hash( "y",220, "time",0.3f, "easeType", iTween.EaseType.linear,"islocal",true));
		Character1.GetComponent<Button> ().interactable = true;
		Character2.GetComponent<Button> ().interactable = true;
		Character3.GetComponent<Button> ().interactable = true;
	}
	/// <summary>
	/// CharacterNo comes from the button wiring and is expected to be 1, 2 or 3. Any other value is
	/// still stored and still loads the scene, only without a sound.
	/// </summary>
	public void CharacterClicked(int CharacterNo)
	{
		// Kept in a static field so the choice survives the scene load that follows.
		StaticVariables.CharacterSelect = CharacterNo;
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			if (CharacterNo == 1) {
				Char1Sound.GetComponent<AudioSource> ().Play ();
			} else if (CharacterNo == 2) {
				Char2Sound.GetComponent<AudioSource> ().Play ();
			} if (CharacterNo == 3) {
				Char3Sound.GetComponent<AudioSource> ().Play ();
			}
		}
		LoadingScreen.SetActive (true);
		StartCoroutine ("LoadSceneDelay");

	}
	/// <summary>
	/// The 1 s wait lets the loading screen and character sound show before LoadLevel replaces the
	/// scene. That load destroys this object along with its pending coroutines and invokes.
	/// </summary>
	IEnumerator LoadSceneDelay()
	{
		yield return new WaitForSeconds (1f);
		FlurryAnalyticsCheck.EndSessionFlurry ();
		Application.LoadLevel ("LevelSelection");
	}
	void LoadScene()
	{
		Application.LoadLevel ("LevelSelection");
	
	}
	public void MoreClicked()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			MGAndRate.GetComponent<AudioSource> ().Play ();
		}
		StartCoroutine ("MoreClickedDelay");
	}
	/// <summary>
	/// The 0.3 s delay gives the click sound time to start before OpenURL leaves the game for the
	/// browser or store. RateClickedDelay and PrivacyClickedDelay use the same timing.
	/// </summary>
	IEnumerator MoreClickedDelay()
	{
		yield return new WaitForSeconds (0.3f);
		Application.OpenURL (AdNetworkID_Android.MORE_APPS_URL);
	}
	public void RateUsClicked()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			MGAndRate.GetComponent<AudioSource> ().Play ();
		}
		StartCoroutine ("RateClickedDelay");
	}
	IEnumerator RateClickedDelay()
	{
		yield return new WaitForSeconds (0.3f);
		Application.OpenURL (AdNetworkID_Android.RateApp_URL);
	}

		public void PrivacyClicked()
		{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			MGAndRate.GetComponent<AudioSource> ().Play ();
		}
		StartCoroutine ("PrivacyClickedDelay");
		}
		IEnumerator PrivacyClickedDelay()
		{
			yield return new WaitForSeconds (0.3f);
			Application.OpenURL ("http://bellavo.com/privacy.html");
		}

	#region Inapp

	public void FridgeInAppClick()
	{
		// A missing key reads as 0, so an item is offered until PurchaseSuccessful has saved its
		// flag as 1. After that the click does nothing.
		if (PlayerPrefs.GetInt ("isPurchasedFridgeScene") == 0) {
			// Passes this object as the listener, so the result comes back through
			// PurchaseSuccessful.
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
			// The special offer is blocked only by its own flag, not by owning the individual
			// scenes.
			AndroidInAppPurchases.PurchaseItem ("com.syrinia.mommyprincess.littlehelper.special", this);
		}
	}

	//////////<summary>
	// Call back functions
	/// Called after a successfull purchase.
	/// </summary>
	/// <param name="SKU">The SKU of the purchased item</param>
	public void PurchaseSuccessful(string SKU)
	{
		print ("Successfull Inapp Purchase" + SKU);
		// An SKU must match exactly the string sent by its click handler. An unrecognised SKU is
		// only printed and nothing is saved.
		if (SKU == "com.syrinia.mommyprincess.littlehelper.fridge"){
			PlayerPrefs.SetInt ("isPurchasedFridgeScene", 1);
			FlurryAnalyticsCheck.StartFlurry ("FridgeCleanScreenPurchased");
		}
		else if (SKU == "com.syrinia.mommyprincess.littlehelper.baking"){
			PlayerPrefs.SetInt ("isPurchasedBakingScene", 1);
			FlurryAnalyticsCheck.StartFlurry ("BakingScreenPurchased");
		}
		else if (SKU == "com.syrinia.mommyprincess.littlehelper.dishes"){
			PlayerPrefs.SetInt ("isPurchasedDishesScene", 1);
			FlurryAnalyticsCheck.StartFlurry ("KitchenDishesCleanPurchased");
		}
		else if (SKU == "com.syrinia.mommyprincess.littlehelper.table"){
			PlayerPrefs.SetInt ("isPurchasedTableScene", 1);
			FlurryAnalyticsCheck.StartFlurry ("DinnerScreenPurchased");
		}
		else if (SKU == "com.syrinia.mommyprincess.littlehelper.iron"){
			PlayerPrefs.SetInt ("isPurchasedIronScene", 1);
			FlurryAnalyticsCheck.StartFlurry ("IronScreenPurchased");
		}
		else if (SKU == "com.syrinia.mommyprincess.littlehelper.special"){
			// Besides saving its own flag, the special offer unlocks all five scenes, so the
			// separate buy handlers stop offering them afterwards.
			PlayerPrefs.SetInt ("isPurchasedSpecialOffer", 1);
			PlayerPrefs.SetInt ("isPurchasedFridgeScene", 1);
			PlayerPrefs.SetInt ("isPurchasedBakingScene", 1);
			PlayerPrefs.SetInt ("isPurchasedDishesScene", 1);
			PlayerPrefs.SetInt ("isPurchasedTableScene", 1);
			PlayerPrefs.SetInt ("isPurchasedIronScene", 1);
			FlurryAnalyticsCheck.StartFlurry ("SpecialOfferPurchased");
		}
	}
    #endregion Inapp

}
