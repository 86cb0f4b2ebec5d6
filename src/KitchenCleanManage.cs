/*
 * Runs a kitchen cleaning screen. On load it fades in, moves the selected character in and out,
 * then shows or hides a lock overlay based on saved purchase flags, and finally loops a drag hint
 * until stopItemRepeat cancels it. Sound and music toggles are stored in PlayerPrefs, where 0
 * means on and 1 means off. Tap handlers start water particles and, three seconds later, re-enable
 * the sink item's collider so cleaning can continue. Purchase requests go to the in-app plugin,
 * which calls back PurchaseSuccessful to write unlock flags and close the store popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Implements the plugin's purchase-event interface so the component can pass itself as the
/// listener to PurchaseItem and receive PurchaseSuccessful.
/// </summary>
public class KitchenCleanManage : MonoBehaviour, GSSAndroidInApp.IinAppPurchaseEvents{
	public GameObject GarbageToShopperHint;
	public GameObject FadeObj;
	public GameObject TransBg;
	public GameObject LockImage;
	public GameObject CharacterParent;
	public GameObject[] Character;
	/// <summary>
	/// Looked up by object name in Start. GameObject.Find returns null when no such object exists,
	/// which would make the later tap sounds throw.
	/// </summary>
	private PlayEffects MSState;
	/// <summary>
	/// Captured once before the hint loop starts. It is used to put the hint back after every cycle
	/// and when the hint is stopped.
	/// </summary>
	private Vector3 ItemPos;
	public Sprite Sound_on,Sound_off,MusicOn,MusicOff;
	public GameObject TapSound,homeBtn,MusicBtn,SoundBtn,SettingBtn,HomeBtnSound,loadLevelObj,PopupOpenSound,PopupCloseSound;
	public GameObject StorePopup,sinkParticles,soapBubbles1,soapBubbles2,SinkItem,BasketColl,ClothCleaner,waterTapHint,SinkToBucketHint,BlueTap,RedTap;
	public GameObject AwesomePop,GoodJobPopup,HomepPop,PopupSound,WinningSound,finalPar1,finalPar2;
	/// <summary>
	/// True while the home, music and sound buttons are gathered at x = -60. SettingButtonPressed
	/// flips it each time it runs.
	/// </summary>
	bool settingClick=true;
	void Start () {
		FlurryAnalyticsCheck.StartFlurry ("KitchenCleanScreen");
		FadeObj.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		MSState=GameObject.Find("SoundEffects").GetComponent<PlayEffects>();
		StartCoroutine("CharacterAnimation");
		// GetInt returns 0 for a missing key, so a first launch shows music on. A stored value
		// other than 0 or 1 leaves the sprite set in the editor.
		if(PlayerPrefs.GetInt("Music")==0){
			MusicBtn.GetComponent<Image>().sprite=MusicOn;
		}else if(PlayerPrefs.GetInt("Music")==1){
			MusicBtn.GetComponent<Image>().sprite=MusicOff;
		}
		if(PlayerPrefs.GetInt("Sound")==0){
			SoundBtn.GetComponent<Image>().sprite=Sound_on;
		}else if(PlayerPrefs.GetInt("Sound")==1){
			SoundBtn.GetComponent<Image>().sprite=Sound_off;
		}
	}
	public void SoundButton(RectTransform image){
		// Reads the flag before toggling it. Turning sound off therefore still plays this tap,
		// while turning it back on is silent.
		if(PlayerPrefs.GetInt("Sound") == 0)
			TapSound.GetComponent<AudioSource>().Play();
		if(PlayerPrefs.GetInt("Sound")==0){
			image.gameObject.GetComponent<Image>().sprite=Sound_off;
			PlayerPrefs.SetInt("Sound",1);
		}else{
			image.gameObject.GetComponent<Image>().sprite=Sound_on;
			PlayerPrefs.SetInt("Sound",0);
		}
	}
	public void musicButton(RectTransform image){
		// The click sound follows the Sound setting, not the Music one.
		if(PlayerPrefs.GetInt("Sound") == 0)
			TapSound.GetComponent<AudioSource>().Play();
		if(PlayerPrefs.GetInt("Music")==0){
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Pause();
			image.gameObject.GetComponent<Image>().sprite=MusicOff;
			PlayerPrefs.SetInt("Music",1);
		}else{
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play();
			image.gameObject.GetComponent<Image>().sprite=MusicOn;
			PlayerPrefs.SetInt("Music",0);
		}
	}
	public void settingBtnClick(GameObject obj){
		if(PlayerPrefs.GetInt("Sound") == 0)
			TapSound.GetComponent<AudioSource>().Play();
		// The button stays disabled until the coroutine re-enables it, about 0.6 s later (0.1 +
		// 0.1 + 0.1 + 0.3). This keeps a second tap from starting a clashing animation.
		obj.GetComponent<Button>().interactable=false;
		StartCoroutine("SettingButtonPressed",obj.gameObject);
	}
	IEnumerator SettingButtonPressed(GameObject obj){
		yield return new WaitForSeconds(0.1f);
		if(settingClick){
			settingClick=false;
			// Buttons slide out one after another, 0.1 s apart, and end 70 units apart: home at
			// -140, music at -210, sound at -280.
			iTween.MoveTo(homeBtn.gameObject, iTween.Hash ("x",-140,"time",0.1f,"easeType",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds(0.1f);
			iTween.MoveTo(MusicBtn.gameObject, iTween.Hash ("x",-210,"time",0.1f,"easeType",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds(0.1f);
			iTween.MoveTo(SoundBtn.gameObject, iTween.Hash ("x",-280,"time",0.1f,"easeType",iTween.EaseType.linear,"islocal",true));
		}else if(!settingClick){
			settingClick=true;
			// Collapsing sends all three buttons back to the shared local x of -60, in the same
			// staggered order.
			iTween.MoveTo(homeBtn.gameObject, iTween.Hash ("x",-60,"time",0.1f,"easeType",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds(0.1f);
			iTween.MoveTo(MusicBtn.gameObject, iTween.Hash ("x",-60,"time",0.1f,"easeType",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds(0.1f);
			iTween.MoveTo(SoundBtn.gameObject, iTween.Hash ("x",-60,"time",0.1f,"easeType",iTween.EaseType.linear,"islocal",true));
		}
		yield return new WaitForSeconds(0.3f);
		obj.GetComponent<Button>().interactable=true;
	}
	public void HomeButtonClick(RectTransform image){
		if(PlayerPrefs.GetInt("Sound") == 0)
			HomeBtnSound.GetComponent<AudioSource>().Play();
		// Shared static state is reset here, before the delayed scene load, so the next level
		// starts clean.
		StaticVariables.resetAllVariables();
		loadLevelObj.SetActive(true);
		finalPar1.SetActive(false);
		finalPar2.SetActive(false);
		StartCoroutine("HomeBtnDelay");
	}
	IEnumerator HomeBtnDelay(){
		// The 1.2 s wait gives the loading object and the home sound time to show before the scene
		// switch.
		yield return new WaitForSeconds(1.2f);
		FlurryAnalyticsCheck.EndSessionFlurry();
		Application.LoadLevel("LevelSelection");
	}
	/// <summary>
	/// Loads the selection scene at once, without resetting variables or ending the analytics
	/// session.
	/// </summary>
	public void LoadSelectionScene () {
		Application.LoadLevel("LevelSelection");
	}
	IEnumerator CharacterAnimation(){		
		yield return new WaitForSeconds (1.5f);
		// CharacterSelect is used 1-based. A value of 0, or one larger than the array length,
		// throws an index error.
		Character[StaticVariables.CharacterSelect-1].GetComponent<Animator>().SetBool ("StartAnim",true);
		// The motion is: rise to (200, -300) in 0.3 s, settle to (200, -340), hold 3.5 s, lift
		// back to -300, then leave toward (886, -600).
		iTween.MoveTo(Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(200f,-300f,0f),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo(Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(200f,-340f,0f),"time",0.15f,"easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (3.5f);
		iTween.MoveTo(Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(200f,-300f,0f),"time",0.15f,"easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.15f);
		iTween.MoveTo(Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(886f,-600f,0f),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
		// The dishes unlock and the special-offer unlock each hide the lock on their own.
		if(PlayerPrefs.GetInt("isPurchasedDishesScene")==1||PlayerPrefs.GetInt("isPurchasedSpecialOffer")==1){
			LockImage.SetActive(false);
		}else{
			LockImage.SetActive(true);
			iTween.ScaleTo(LockImage.gameObject,iTween.Hash("time",0.2f,"scale",Vector3.one*1.1f,"easeType",iTween.EaseType.linear));
			yield return new WaitForSeconds(0.3f);
			iTween.ScaleTo(LockImage.gameObject,iTween.Hash("time",0.1f,"scale",Vector3.one*1f,"easeType",iTween.EaseType.linear));
			// Moves the character's parent to sibling index 8. UI elements later in the sibling
			// order draw over earlier ones.
			CharacterParent.transform.SetSiblingIndex(8);
		}
		yield return new WaitForSeconds(0.5f);
		// When locked, TransBg stays active and only a purchase callback turns it off.
		if(PlayerPrefs.GetInt("isPurchasedDishesScene")==1||PlayerPrefs.GetInt("isPurchasedSpecialOffer")==1){
			TransBg.SetActive(false);
		}
		// The hint loop starts only after the entrance finishes: roughly 1.5 + 0.3 + 3.5 + 0.15 +
		// 0.5 s, plus 0.3 s when the lock pulses.
		StartCoroutine("StartRepeatHint");
	}
	public void LockClicked(){
		if(PlayerPrefs.GetInt("Sound") == 0)
			PopupOpenSound.GetComponent<AudioSource>().Play();
		FlurryAnalyticsCheck.StartFlurry("StorePopup");
		StartCoroutine("StoreDelay");
	}
	/// <summary>
	/// The popup grows to 1.1 and then settles to 1. This relies on it starting at zero scale,
	/// which StoreCloseDelay leaves behind.
	/// </summary>
	IEnumerator StoreDelay(){
		yield return new WaitForSeconds(0.1f);
		StorePopup.SetActive(true);
		iTween.ScaleTo(StorePopup.gameObject,iTween.Hash("time",0.3f,"scale",Vector3.one*1.1f,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		iTween.ScaleTo(StorePopup.gameObject,iTween.Hash("time",0.2f,"scale",Vector3.one*1f,"easeType",iTween.EaseType.linear));

	}
	public void StoreCloseClicked(){
		if(PlayerPrefs.GetInt("Sound") == 0)
			PopupCloseSound.GetComponent<AudioSource>().Play();
		// Ends the analytics session that LockClicked started for the store popup.
		FlurryAnalyticsCheck.EndSessionFlurry();
		StartCoroutine("StoreCloseDelay");
	}
	IEnumerator StoreCloseDelay(){
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo(StorePopup.gameObject,iTween.Hash("time",0.2f,"scale",Vector3.one*1.1f,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.2f);
		iTween.ScaleTo(StorePopup.gameObject,iTween.Hash("time",0.3f,"scale",Vector3.zero,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		StorePopup.SetActive(false);
		// Forcing the scale to zero makes the next StoreDelay animate up from nothing.
		StorePopup.transform.localScale=new Vector3(0,0,0);
	}
	void Update () {
	
	}
	IEnumerator StartRepeatHint(){
		yield return new WaitForSeconds(0.5f);
		// The rest position is read 0.5 s into this coroutine, before the first hint move.
		ItemPos=GarbageToShopperHint.transform.localPosition;
		// The first hint plays after 1 s and then every 3 s. Each MoveAnim cycle lasts 0.8 + 0.3 =
		// 1.1 s, so cycles never overlap.
		InvokeRepeating("repeatHint",1f,3);
	}
	void repeatHint () {
		GarbageToShopperHint.SetActive (true);
		iTween.MoveTo(GarbageToShopperHint,iTween.Hash ("position",new Vector3(250f,50f,0f),"time",0.8f,"easeType",iTween.EaseType.linear,"islocal",true));
		// Started by name so that stopItemRepeat can stop it with StopCoroutine("MoveAnim").
		StartCoroutine("MoveAnim");
	}
	IEnumerator MoveAnim() {
		yield return new WaitForSeconds(0.8f);
		// Waits out the 0.8 s move above, then dips 15 units down before hiding the hint and
		// resetting it to ItemPos.
		iTween.MoveTo(GarbageToShopperHint,iTween.Hash ("position",new Vector3(250f, 35f, 0f),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.3f);
		GarbageToShopperHint.SetActive (false);
		GarbageToShopperHint.transform.localPosition = ItemPos;
	}
	/// <summary>
	/// Cancelling the invoke stops repeatHint from turning the hint back on. Stopping the tween and
	/// coroutine keeps an in-flight cycle from moving it again after the reset.
	/// </summary>
	public void stopItemRepeat(){
		GarbageToShopperHint.SetActive (false);
		iTween.Stop(GarbageToShopperHint);
		GarbageToShopperHint.transform.localPosition = ItemPos;
		CancelInvoke("repeatHint");
		StopCoroutine("MoveAnim");
	}
	public void BlueTapPressed(GameObject obj){
		// The "NotMove" tag works as a lock. Both taps receive it, so a second press of either tap
		// is ignored.
		if(obj.tag!="NotMove"){
			MSState.audioClipSound(11,0);
			obj.tag = "NotMove";
			RedTap.tag="NotMove";
			waterTapHint.SetActive(false);
			// Blue turns to -30 degrees and red to +30. ButtonTapMoveBack returns either one to 0.
			iTween.RotateTo(obj.gameObject,iTween.Hash("time",0.3f,"z",-30,"easeType",iTween.EaseType.linear));
			sinkParticles.GetComponent<ParticleSystem>().Play();
			StartCoroutine("ButtonTapMoveBack",obj.gameObject);
		}
	}
	public void RedTapPressed(GameObject obj){
		if(obj.tag!="NotMove"){
			obj.tag="NotMove";
			MSState.audioClipSound(11,0);
			BlueTap.tag="NotMove";
			waterTapHint.SetActive(false);
			iTween.RotateTo(obj.gameObject,iTween.Hash("time",0.3f,"z",30,"easeType",iTween.EaseType.linear));
			sinkParticles.GetComponent<ParticleSystem>().Play();
			StartCoroutine("ButtonTapMoveBack",obj.gameObject);
		}
	}
	IEnumerator ButtonTapMoveBack(GameObject obj){
		// Water runs for 3 s before the tap turns back.
		yield return new WaitForSeconds(3f);
		iTween.RotateTo(obj.gameObject,iTween.Hash("time",0.3f,"z",0,"easeType",iTween.EaseType.linear));
		// The rest of the routine runs only when the sink holds at least one item.
		if(SinkItem.transform.childCount>0){
			// Clears the ScothUsed flag and removes the bubbles. Each bubble shrinks to zero, its
			// Image is hidden, and its scale is set back to 1 so it appears at full size next
			// time.
			if(StaticVariables.ScothUsed==true){
				StaticVariables.ScothUsed=false;
				yield return new WaitForSeconds(0.3f);
				iTween.ScaleTo(soapBubbles1,iTween.Hash("time",0.2f,"scale",Vector3.one*0f,"easeType",iTween.EaseType.linear));
				yield return new WaitForSeconds(0.3f);
				iTween.ScaleTo(soapBubbles2,iTween.Hash("time",0.2f,"scale",Vector3.one*0f,"easeType",iTween.EaseType.linear));
				yield return new WaitForSeconds(0.3f);
				soapBubbles1.GetComponent<Image>().enabled=false;
				soapBubbles2.GetComponent<Image>().enabled=false;
				soapBubbles1.transform.localScale=new Vector2(1f,1f);
				soapBubbles2.transform.localScale=new Vector2(1f,1f);
			}
			ClothCleaner.tag="Untagged";
			// Re-enables the collider on the first child of the sink's first child. It throws if
			// that child or its BoxCollider2D is missing.
			SinkItem.transform.GetChild(0).GetChild(0).GetComponent<BoxCollider2D>().enabled=true;
			yield return new WaitForSeconds(0.2f);
			// The cloth pulses between 1 and 1.1 in a ping-pong loop for 1 s, then the tween is
			// stopped and its scale reset to 1.
			iTween.ScaleTo(ClothCleaner.gameObject,iTween.Hash("time",0.2f,"scale",Vector3.one*1.1f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
			yield return new WaitForSeconds(1f);
			iTween.Stop(ClothCleaner);
			ClothCleaner.transform.localScale=new Vector3(1f,1f,1f);
			ClothCleaner.tag="Untagged";
		}
	}
	/// <summary>
	/// Repeats the entrance motion, this time driven by the "CharBool" animator flag. It then
	/// resets shared variables, shows a random praise popup with particles and sound, and requests
	/// an interstitial.
	/// </summary>
	IEnumerator CharacterSmilingAnimation(){
		TransBg.SetActive(true);
		yield return new WaitForSeconds (0.5f);
		Character[StaticVariables.CharacterSelect-1].GetComponent<Animator>().SetBool ("CharBool",true);	
		iTween.MoveTo(Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(200f,-300f,0f),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo(Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(200f,-340f,0f),"time",0.15f,"easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (3.5f);
		iTween.MoveTo(Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(200f,-300f,0f),"time",0.15f,"easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.15f);
		iTween.MoveTo(Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(886f,-600f,0f),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
		StaticVariables.resetAllVariables();
		yield return new WaitForSeconds(0.3f);
		HomepPop.SetActive(true);
		// Unity's integer Random.Range excludes its upper bound, so this returns 1 or 2. Each
		// value picks one popup.
		int RandomPop=Random.Range(1,3);
		PopupSound.GetComponent<AudioSource>().Play();
		finalPar1.GetComponent<ParticleSystem>().Play();
		finalPar2.GetComponent<ParticleSystem>().Play();
		if(RandomPop==1){
			AwesomePop.SetActive(true);
			iTween.ScaleTo(AwesomePop.gameObject,iTween.Hash("time",0.3f,"scale",Vector3.one*1.3f,"easeType",iTween.EaseType.linear));
			yield return new WaitForSeconds(0.3f);
			iTween.ScaleTo(AwesomePop.gameObject,iTween.Hash("time",0.1f,"scale",Vector3.one*1f,"easeType",iTween.EaseType.linear));
		  WinningSound.GetComponent<AudioSource>().Play();
		}else if(RandomPop==2){
			GoodJobPopup.SetActive(true);
			iTween.ScaleTo(GoodJobPopup.gameObject,iTween.Hash("time",0.3f,"scale",Vector3.one*1.3f,"easeType",iTween.EaseType.linear));
			yield return new WaitForSeconds(0.3f);
			iTween.ScaleTo(GoodJobPopup.gameObject,iTween.Hash("time",0.1f,"scale",Vector3.one*1f,"easeType",iTween.EaseType.linear));
		    WinningSound.GetComponent<AudioSource>().Play();
		}
		ConsoliAds.Instance.ShowInterstitial(2);
	}
	public void FridgeInAppClick(){
		// A purchase is requested only while the matching flag is still 0. Once bought, the click
		// does nothing.
		if(PlayerPrefs.GetInt("isPurchasedFridgeScene")==0){
			GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem("com.syrinia.mommyprincess.littlehelper.fridge",this);
		}
	}
	public void BakingInAppClick(){
		if(PlayerPrefs.GetInt("isPurchasedBakingScene")==0){
			GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem("com.syrinia.mommyprincess.littlehelper.baking",this);
		}
	}
	public void DishesInAppClick(){
		if(PlayerPrefs.GetInt("isPurchasedDishesScene")==0){
			GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem("com.syrinia.mommyprincess.littlehelper.dishes",this);
		}
	}
	public void TableInAppClick(){
		if(PlayerPrefs.GetInt("isPurchasedTableScene")==0){
			GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem("com.syrinia.mommyprincess.littlehelper.table",this);
		}
	}
	public void IronInAppClick(){
		if(PlayerPrefs.GetInt("isPurchasedIronScene")==0){
			GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem("com.syrinia.mommyprincess.littlehelper.iron",this);
		}
	}
	public void SpecialOfferInAppClick(){
		if(PlayerPrefs.GetInt("isPurchasedSpecialOffer")==0){
			GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem("com.syrinia.mommyprincess.littlehelper.special",this);
		}
	}
	/// <summary>
	/// Called by the plugin with the product string. Each known product saves its unlock flag as 1,
	/// hides the lock and overlay, animates the store closed and logs an analytics event. An
	/// unknown string is only printed.
	/// </summary>
	public void PurchaseSuccessful(string SKU)
    {
        print("Successfull Inapp Purchase" + SKU);
		if(SKU == "com.syrinia.mommyprincess.littlehelper.fridge"){
			PlayerPrefs.SetInt("isPurchasedFridgeScene",1);
			LockImage.SetActive(false);
			TransBg.SetActive(false);
			StartCoroutine("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry ("FridgeCleanScreenPurchased");
		}else if(SKU == "com.syrinia.mommyprincess.littlehelper.baking"){
			PlayerPrefs.SetInt("isPurchasedBakingScene",1);
			LockImage.SetActive(false);
			TransBg.SetActive(false);
			StartCoroutine("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry ("BakingScreenPurchased");
		}else if(SKU == "com.syrinia.mommyprincess.littlehelper.dishes"){
			PlayerPrefs.SetInt("isPurchasedDishesScene",1);	
			LockImage.SetActive(false);	
			TransBg.SetActive(false);
			StartCoroutine("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry ("KitchenDishesCleanPurchased");
		}else if(SKU == "com.syrinia.mommyprincess.littlehelper.table"){
			PlayerPrefs.SetInt("isPurchasedTableScene",1);
			LockImage.SetActive(false);
			TransBg.SetActive(false);
			StartCoroutine("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry ("DinnerScreenPurchased");
		}else if(SKU == "com.syrinia.mommyprincess.littlehelper.iron"){
			PlayerPrefs.SetInt("isPurchasedIronScene",1);
			TransBg.SetActive(false);
			LockImage.SetActive(false);
			StartCoroutine("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry ("IronScreenPurchased");
		}else if(SKU == "com.syrinia.mommyprincess.littlehelper.special"){
			// The special offer sets every scene flag to 1, so each individual check in this class
			// treats all scenes as unlocked.
			PlayerPrefs.SetInt("isPurchasedSpecialOffer",1);
			PlayerPrefs.SetInt("isPurchasedFridgeScene",1);
			PlayerPrefs.SetInt("isPurchasedBakingScene",1);
			PlayerPrefs.SetInt("isPurchasedDishesScene",1);
			PlayerPrefs.SetInt("isPurchasedTableScene",1);
			PlayerPrefs.SetInt("isPurchasedIronScene",1);
			LockImage.SetActive(false);
			TransBg.SetActive(false);
			StartCoroutine("StoreCloseDelay");
			FlurryAnalyticsCheck.StartFlurry ("SpecialOfferPurchased");
		}		
	}
}
