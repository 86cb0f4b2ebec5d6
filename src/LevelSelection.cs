/*
 * Runs a menu scene with a timed intro: after 1.6 s a slider steps left by 1024 units six times,
 * then its parent shrinks away, the character moves to the centre, and seven buttons pop in one
 * after another. Meanwhile a 4-second timer rotates the character through three animator states.
 * Level and back buttons play a sound only when the "Sound" preference is 0, show a loading
 * object, and load a scene after a short delay, using the level number stored in
 * StaticVariables.LevelSelect. A store popup is scaled in and out by paired coroutines. Purchase
 * buttons request an item only while its PlayerPrefs flag is 0, and PurchaseSuccessful sets those
 * flags to 1 when the purchase callback arrives.
 */
using UnityEngine;
using System.Collections;
using GSSAndroidInApp;

/// <summary>
/// Implements IinAppPurchaseEvents so this instance can be handed to
/// AndroidInAppPurchases.PurchaseItem; PurchaseSuccessful is the handler that records a completed
/// purchase.
/// </summary>
public class LevelSelection : MonoBehaviour,IinAppPurchaseEvents
{
	public GameObject FadeObj;
		 
	/// <summary>
	/// ButtonsAnimation reads indexes 0 to 6, so the array needs at least seven entries, each
	/// carrying an Animator.
	/// </summary>
	public GameObject[] Buttons;

	public GameObject SliderObj;

	public GameObject Girl;

	/// <summary>
	/// While the cycle runs, exactly one of these flags is true. If all three were false,
	/// GirlAnimationChange would match no branch, would not reschedule itself, and the cycle would
	/// stop.
	/// </summary>
	bool Anim1 = false, Anim2 = false, Anim3 = false;

	public GameObject HomeBtnSound;

	public GameObject StarParticles;

	public GameObject SelectionTapSound;

	public GameObject loadLevelObj;

	public GameObject FAdeObj;

	public GameObject PopupOpenSound, PopupCloseSound;

	public GameObject TransBG;

	public GameObject StorePopup;
		  
	// Use this for initialization
	void Start ()
	{
		// Set before the first Invoke so that the first GirlAnimationChange call has a state to
		// advance from.
		Anim1 = true;
		FlurryAnalyticsCheck.StartFlurry ("SelectionScreen");
		FadeObj.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
		StartCoroutine ("SlidingAnimation");

		Invoke ("GirlAnimationChange", 4);
	}

	/// <summary>
	/// Each call clears the current animator bool, sets the next one, and re-invokes itself 4 s
	/// later. Starting from Start: at 4 s it switches to Anim2Start, at 8 s to Anim3Start, and at
	/// 12 s back to Anim1Start, then repeats.
	/// </summary>
	void GirlAnimationChange ()
	{
		if (Anim1) {
			Anim1 = false;
			Anim2 = true;
			Girl.GetComponent<Animator> ().SetBool ("Anim1Start", false);
			Girl.GetComponent<Animator> ().SetBool ("Anim2Start", true);
			Invoke ("GirlAnimationChange", 4);
		} else if (Anim2) {
			Anim2 = false;
			Anim3 = true;
			Girl.GetComponent<Animator> ().SetBool ("Anim2Start", false);
			Girl.GetComponent<Animator> ().SetBool ("Anim3Start", true);
			Invoke ("GirlAnimationChange", 4);
		} else if (Anim3) {
			Anim3 = false;
			Anim1 = true;
			Girl.GetComponent<Animator> ().SetBool ("Anim3Start", false);
			Girl.GetComponent<Animator> ().SetBool ("Anim1Start", true);
			Invoke ("GirlAnimationChange", 4);
		}
		
	}

  
			 
	/// <summary>
	/// The RectTransform argument is not read. The sound plays only when the "Sound" preference is
	/// 0, the same check every sound in this class uses.
	/// </summary>
	public void BackButton (RectTransform image)
	{ 
		  if (PlayerPrefs.GetInt("Sound") == 0)
		{
			 HomeBtnSound.GetComponent<AudioSource> ().Play ();  
			}
		
		loadLevelObj.SetActive (true); 

		StartCoroutine ("LoadSplashScreen"); 

	} 

	/// <summary>
	/// Waits 0.5 s, ends the analytics session, then changes scene.
	/// </summary>
	IEnumerator LoadSplashScreen()
	{

		yield return new WaitForSeconds (0.5f);

		FlurryAnalyticsCheck.EndSessionFlurry ();
		Application.LoadLevel ("SplashScreen");

	}


	/// <summary>
	/// Each step moves the slider's local x to the next multiple of -1024 over 0.5 s, then waits 1
	/// s. Timing: the first move starts at 1.6 s and the sixth ends at x = -6144; the last wait
	/// ends at 7.6 s. The container then shrinks and the character slides in. After one more
	/// second, at 8.6 s, the buttons begin.
	/// </summary>
	IEnumerator SlidingAnimation ()
	{
		yield return new WaitForSeconds (1.6f);

		iTween.MoveTo (SliderObj.gameObject, iTween.Hash ("x", -1024, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds (1f);
		
		iTween.MoveTo (SliderObj.gameObject, iTween.Hash ("x", -2048, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds (1f);
		
		iTween.MoveTo (SliderObj.gameObject, iTween.Hash ("x", -3072, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds (1f);
		
		iTween.MoveTo (SliderObj.gameObject, iTween.Hash ("x", -4096, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds (1f);
		
		iTween.MoveTo (SliderObj.gameObject, iTween.Hash ("x", -5120, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds (1f);
		
		iTween.MoveTo (SliderObj.gameObject, iTween.Hash ("x", -6144, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds (1f);

		// Scales the slider's parent, not the slider, to zero, so the whole container disappears
		// in 0.2 s.
		iTween.ScaleTo (SliderObj.transform.parent.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.linear));

		// Local x 0 places the character at its parent's origin, reached in 0.3 s.
		iTween.MoveTo (Girl.gameObject, iTween.Hash ("x", 0, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));

		yield return new WaitForSeconds (1f);

		StartCoroutine ("ButtonsAnimation");

	}

	/// <summary>
	/// Buttons appear in the fixed order 0, 4, 6, 2, 5, 3, 1, one every 0.2 s, so the sequence
	/// takes about 0.1 + 7 × 0.2 = 1.5 s. Each button scales to one while spinning on z from -180
	/// to -360.
	/// </summary>
	IEnumerator ButtonsAnimation ()
	{
		yield return new WaitForSeconds (0.1f);

		iTween.ScaleTo (Buttons[0], iTween.Hash ("time", 0.2f, "scale", Vector3.one, "easeType", iTween.EaseType.linear));
		
		
		// The same pattern repeats for every button: add a TweenRotation, set it, wait 0.2 s,
		// destroy it, then enable the Animator. The Animator is switched on only after the spin
		// component has been removed.
		Buttons[0].AddComponent<TweenRotation>();
		Buttons[0].GetComponent<TweenRotation>().from = new Vector3(0,0,-180);
		Buttons[0].GetComponent<TweenRotation>().to = new Vector3(0,0,-360);
		Buttons[0].GetComponent<TweenRotation>().duration = 0.2f;
		
		yield return new WaitForSeconds (0.2f);

		Destroy (Buttons[0].GetComponent<TweenRotation>());
		Buttons[0].GetComponent<Animator>().enabled = true;

		iTween.ScaleTo (Buttons[4], iTween.Hash ("time", 0.2f, "scale", Vector3.one, "easeType", iTween.EaseType.linear));
		
		
		Buttons[4].AddComponent<TweenRotation>();
		Buttons[4].GetComponent<TweenRotation>().from = new Vector3(0,0,-180);
		Buttons[4].GetComponent<TweenRotation>().to = new Vector3(0,0,-360);
		Buttons[4].GetComponent<TweenRotation>().duration = 0.2f;
		
		yield return new WaitForSeconds (0.2f);

		Destroy (Buttons[4].GetComponent<TweenRotation>());
		Buttons[4].GetComponent<Animator>().enabled = true;

		iTween.ScaleTo (Buttons[6], iTween.Hash ("time", 0.2f, "scale", Vector3.one, "easeType", iTween.EaseType.linear));
		
		
		Buttons[6].AddComponent<TweenRotation>();
		Buttons[6].GetComponent<TweenRotation>().from = new Vector3(0,0,-180);
		Buttons[6].GetComponent<TweenRotation>().to = new Vector3(0,0,-360);
		Buttons[6].GetComponent<TweenRotation>().duration = 0.2f;
		
		yield return new WaitForSeconds (0.2f);

		Destroy (Buttons[6].GetComponent<TweenRotation>());
		Buttons[6].GetComponent<Animator>().enabled = true;

		iTween.ScaleTo (Buttons[2], iTween.Hash ("time", 0.2f, "scale", Vector3.one, "easeType", iTween.EaseType.linear));
		
		
		Buttons[2].AddComponent<TweenRotation>();
		Buttons[2].GetComponent<TweenRotation>().from = new Vector3(0,0,-180);
		Buttons[2].GetComponent<TweenRotation>().to = new Vector3(0,0,-360);
		Buttons[2].GetComponent<TweenRotation>().duration = 0.2f;
		
		yield return new WaitForSeconds (0.2f);

		Destroy (Buttons[2].GetComponent<TweenRotation>());
		Buttons[2].GetComponent<Animator>().enabled = true;

		iTween.ScaleTo (Buttons[5], iTween.Hash ("time", 0.2f, "scale", Vector3.one, "easeType", iTween.EaseType.linear));
		
		
		Buttons[5].AddComponent<TweenRotation>();
		Buttons[5].GetComponent<TweenRotation>().from = new Vector3(0,0,-180);
		Buttons[5].GetComponent<TweenRotation>().to = new Vector3(0,0,-360);
		Buttons[5].GetComponent<TweenRotation>().duration = 0.2f;
		
		yield return new WaitForSeconds (0.2f);

		Destroy (Buttons[5].GetComponent<TweenRotation>());
		Buttons[5].GetComponent<Animator>().enabled = true;

		iTween.ScaleTo (Buttons[3], iTween.Hash ("time", 0.2f, "scale", Vector3.one, "easeType", iTween.EaseType.linear));
		
		
		Buttons[3].AddComponent<TweenRotation>();
		Buttons[3].GetComponent<TweenRotation>().from = new Vector3(0,0,-180);
		Buttons[3].GetComponent<TweenRotation>().to = new Vector3(0,0,-360);
		Buttons[3].GetComponent<TweenRotation>().duration = 0.2f;
		
		yield return new WaitForSeconds (0.2f);

		Destroy (Buttons[3].GetComponent<TweenRotation>());
		Buttons[3].GetComponent<Animator>().enabled = true;

		iTween.ScaleTo (Buttons[1], iTween.Hash ("time", 0.2f, "scale", Vector3.one, "easeType", iTween.EaseType.linear));
		
		
		Buttons[1].AddComponent<TweenRotation>();
		Buttons[1].GetComponent<TweenRotation>().from = new Vector3(0,0,-180);
		Buttons[1].GetComponent<TweenRotation>().to = new Vector3(0,0,-360);
		Buttons[1].GetComponent<TweenRotation>().duration = 0.2f;
		
		yield return new WaitForSeconds (0.2f);

		Destroy (Buttons[1].GetComponent<TweenRotation>());
		Buttons[1].GetComponent<Animator>().enabled = true;
	}

	void Update ()
	{ 
	
	}

	/// <summary>
	/// Stores the chosen number in the static field before loading starts; LoadLevel reads it back
	/// after its 1 s delay.
	/// </summary>
	public void levelSelect (int levelStart)
	{ 
		
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			SelectionTapSound.GetComponent<AudioSource> ().Play (); 
		} 
		 
		StaticVariables.LevelSelect = levelStart;
		 
		loadLevelObj.SetActive (true);

		StartCoroutine ("LoadLevel");

	}

	/// <summary>
	/// The 1 s wait gives the tap sound and loading object time before the scene changes.
	/// </summary>
	IEnumerator LoadLevel()
	{

		yield return new WaitForSeconds (1f);

		FlurryAnalyticsCheck.EndSessionFlurry ();
				
		
		// Maps 1 to 7 onto scene names; for example, levelSelect(5) loads "IronScene". Any other
		// value matches no branch, so no scene is loaded.
		if (StaticVariables.LevelSelect == 1) {
						Application.LoadLevel ("FridgeCleanup"); } 
		else if (StaticVariables.LevelSelect == 2) {
						Application.LoadLevel ("KitchenCleanup"); } 
	
		else if (StaticVariables.LevelSelect == 3) {
						Application.LoadLevel ("RoomCleanup"); }
	
		else if (	StaticVariables.LevelSelect == 4) {
						Application.LoadLevel ("ToiletCleanup"); } 
	
		else if (StaticVariables.LevelSelect == 5) {
						Application.LoadLevel ("IronScene");	} 
	
		
	
		else if ( StaticVariables.LevelSelect == 6) {
						Application.LoadLevel ("DinnerCleanup");		}
	
		else if (StaticVariables.LevelSelect == 7) {
						Application.LoadLevel ("CookingScene");	}

		StarParticles.GetComponent<ParticleSystem>().Stop();


	}



	/// <summary>
	/// Uses the same mapping as LoadLevel but runs immediately, with no sound, delay or analytics
	/// call. It uses whatever StaticVariables.LevelSelect already holds.
	/// </summary>
	public  void LoadGamePlay ()
	{
		   
		if (StaticVariables.LevelSelect == 1) {
			Application.LoadLevel ("FridgeCleanup"); } 
		else if (StaticVariables.LevelSelect == 2) {
			Application.LoadLevel ("KitchenCleanup"); } 
	
		else if (StaticVariables.LevelSelect == 3) {
			Application.LoadLevel ("RoomCleanup"); }
	
		else if (	StaticVariables.LevelSelect == 4) {
			Application.LoadLevel ("ToiletCleanup"); } 
	
		else if (StaticVariables.LevelSelect == 5) {
			Application.LoadLevel ("IronScene");	} 
	
		
	
		else if ( StaticVariables.LevelSelect == 6) {
			Application.LoadLevel ("DinnerCleanup");		}
	
		else if (StaticVariables.LevelSelect == 7) {
			Application.LoadLevel ("CookingScene");	}
	}
	 
	/// <summary>
	/// Plays the open sound, reports the popup, and defers the opening animation to StoreDelay.
	/// </summary>
	public void StoreClicked ()
	{
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			PopupOpenSound.GetComponent<AudioSource>().Play();
		}

		FlurryAnalyticsCheck.StartFlurry ("StorePopup");

		StartCoroutine ("StoreDelay");
	}

	/// <summary>
	/// After 0.1 s, activates the backdrop and popup, grows the popup to 1.1 over 0.3 s, then
	/// settles it to 1 over 0.2 s. The grow assumes the popup starts at scale zero, which
	/// StoreCloseDelay leaves it at.
	/// </summary>
	IEnumerator StoreDelay ()
	{
		yield return new WaitForSeconds (0.1f);

		TransBG.SetActive (true);
		StorePopup.SetActive (true);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", 0.3f, "scale", Vector3.one * 1.1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.one * 1f, "easeType", iTween.EaseType.linear));
	}

	public void StoreCloseClicked ()
	{
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			PopupCloseSound.GetComponent<AudioSource>().Play();
		}

		FlurryAnalyticsCheck.EndSessionFlurry ();

		StartCoroutine ("StoreCloseDelay");
	}

	/// <summary>
	/// Reverses the opening: swells to 1.1 in 0.2 s, shrinks to zero in 0.3 s, then hides the
	/// backdrop and popup after the full 0.6 s.
	/// </summary>
	IEnumerator StoreCloseDelay ()
	{
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.one * 1.1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (StorePopup.gameObject, iTween.Hash ("time", 0.3f, "scale", Vector3.zero, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);

		TransBG.SetActive (false);
		StorePopup.SetActive (false);
		// Forces the scale to exactly zero so the next StoreDelay grows the popup from nothing.
		StorePopup.transform.localScale = new Vector3(0,0,0);
	}




	/// <summary>
	/// GetInt returns 0 for a key never set, so the item can be requested until PurchaseSuccessful
	/// stores 1. After that, this click does nothing. The other purchase methods below follow the
	/// same rule with their own key and item id.
	/// </summary>
	public void FridgeInAppClick ()
	{
		if (PlayerPrefs.GetInt("isPurchasedFridgeScene") == 0)
		{
			AndroidInAppPurchases.PurchaseItem("com.syrinia.mommyprincess.littlehelper.fridge", this);
		}
	}

	public void BakingInAppClick ()
	{
		if (PlayerPrefs.GetInt("isPurchasedBakingScene") == 0)
		{
			AndroidInAppPurchases.PurchaseItem("com.syrinia.mommyprincess.littlehelper.baking", this);
		}
	}

	public void DishesInAppClick ()
	{
		if (PlayerPrefs.GetInt("isPurchasedDishesScene") == 0)
		{
			AndroidInAppPurchases.PurchaseItem("com.syrinia.mommyprincess.littlehelper.dishes", this);
		}
	}

	public void TableInAppClick ()
	{
		if (PlayerPrefs.GetInt("isPurchasedTableScene") == 0)
		{
			AndroidInAppPurchases.PurchaseItem("com.syrinia.mommyprincess.littlehelper.table", this);
		}

	}

	public void IronInAppClick ()
	{
		if (PlayerPrefs.GetInt("isPurchasedIronScene") == 0)
		{
			AndroidInAppPurchases.PurchaseItem("com.syrinia.mommyprincess.littlehelper.iron", this);
		}

	}

	/// <summary>
	/// Requests the bundle item; its success handler unlocks all five single items as well.
	/// </summary>
	public void SpecialOfferInAppClick ()
	{
		if (PlayerPrefs.GetInt("isPurchasedSpecialOffer") == 0)
		{
			AndroidInAppPurchases.PurchaseItem("com.syrinia.mommyprincess.littlehelper.special", this);
		}
	}

	/// <summary>
	/// Compares the SKU against the same strings the purchase methods send. On a match it stores 1
	/// under the paired key, which the click methods check, and reports an event. A SKU that
	/// matches nothing is only printed. The special SKU sets its own flag and all five scene flags.
	/// </summary>
	public void PurchaseSuccessful (string SKU)
	{
		print ("Successfull Inapp Purchase" + SKU);
		if (SKU == "com.syrinia.mommyprincess.littlehelper.fridge") {
			PlayerPrefs.SetInt ("isPurchasedFridgeScene", 1);
			FlurryAnalyticsCheck.StartFlurry ("FridgeCleanScreenPurchased");
		} else if (SKU == "com.syrinia.mommyprincess.littlehelper.baking") {
			PlayerPrefs.SetInt ("isPurchasedBakingScene", 1);
			FlurryAnalyticsCheck.StartFlurry ("BakingScreenPurchased");
		} else if (SKU == "com.syrinia.mommyprincess.littlehelper.dishes") {
			PlayerPrefs.SetInt ("isPurchasedDishesScene", 1);
			FlurryAnalyticsCheck.StartFlurry ("KitchenDishesCleanPurchased");
		} else if (SKU == "com.syrinia.mommyprincess.littlehelper.table") {
			PlayerPrefs.SetInt ("isPurchasedTableScene", 1);
			FlurryAnalyticsCheck.StartFlurry ("DinnerScreenPurchased");
		} else if (SKU == "com.syrinia.mommyprincess.littlehelper.iron") {
			PlayerPrefs.SetInt ("isPurchasedIronScene", 1);
			FlurryAnalyticsCheck.StartFlurry ("IronScreenPurchased");
		} else if (SKU == "com.syrinia.mommyprincess.littlehelper.special") {
			PlayerPrefs.SetInt ("isPurchasedSpecialOffer", 1);
			PlayerPrefs.SetInt ("isPurchasedFridgeScene", 1);
			PlayerPrefs.SetInt ("isPurchasedBakingScene", 1);
			PlayerPrefs.SetInt ("isPurchasedDishesScene", 1);
			PlayerPrefs.SetInt ("isPurchasedTableScene", 1);
			PlayerPrefs.SetInt ("isPurchasedIronScene", 1);
			FlurryAnalyticsCheck.StartFlurry ("SpecialOfferPurchased");
		}
	} 
}
