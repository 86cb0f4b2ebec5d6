/*
 * Drives one cleaning scene: it restores the music and sound toggles from PlayerPrefs, plays timed
 * entrance and exit tweens for the chosen character, and loops a drag hint until stopItemRepeat
 * ends it. Each cleaning step is a coroutine that slides its tool in and then enables the hints or
 * colliders that the next interaction uses. The PlayerPrefs keys "Music" and "Sound" hold 0 for on
 * and 1 for off, so an unset key reads as 0 and both start on. CharacterSelect is read as a
 * 1-based index into Character, and static state is reset both when leaving home and at the
 * scene's finish.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;


public class RoomCleanManage : MonoBehaviour {

	public GameObject GarbageToShopperHint,FadeObj,TransBg,TableBackHint,LockImage,CharacterParent;
	public GameObject[]Character;
	 /// <summary>
	 /// Looked up by name in Start, so Start must run before Mop2Pressed uses it.
	 /// </summary>
	 PlayEffects MSState;
	 /// <summary>
	 /// Resting local position of GarbageToShopperHint, captured once before the hint loop starts
	 /// so that every cycle and stopItemRepeat return it there.
	 /// </summary>
	 Vector3 ItemPos;
	public Sprite Sound_on,Sound_off,MusicOn,MusicOff;
	public GameObject TapSound,homeBtn,MusicBtn,SoundBtn,SettingBtn,HomeBtnSound,loadLevelObj;
	public GameObject ShopperClose,ShopperOpen,DustBin;
	public GameObject CleaningCloth;
	public GameObject CleaningMachine;
	public GameObject Bucket,mop;
	public GameObject ShopperDropHint,DirtHint1,DirtHint2,DirtHint3,DirtHint4,TableDirtHint,MopToBucketHint,mopStand,pressMobHint,moptoStandHint;
	public GameObject Bucket1,Bucket2,MopStand,Table,TableCollider2;
	public GameObject AwesomePop,GoodJobPopup,HomepPop,PopupSound,WinningSound;
	public GameObject finalPar1,finalPar2;
	/// <summary>
	/// True while the home, music and sound buttons sit collapsed at x -60; SettingButtonPressed
	/// flips it on each press.
	/// </summary>
	bool settingClick=true;
	
	void Start()  {
		FlurryAnalyticsCheck.StartFlurry ("RoomCleanScreen");
		MSState = GameObject.Find ("SoundEffects").GetComponent<PlayEffects>();
		FadeObj.GetComponent<EasyTween>().OpenCloseObjectAnimation();

		// Started by name so it runs alongside the rest of Start; it ends by starting the garbage
		// hint loop.
		StartCoroutine ("CharacterAnimation");

		// Only 0 and 1 are handled, so any other stored value leaves the sprite as set in the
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


	/// <summary>
	/// The tap plays before the toggle, so turning sound off still clicks once and turning it on
	/// stays silent.
	/// </summary>
	public void SoundButton(RectTransform image){
		
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			image.gameObject.GetComponent<Image>().sprite=Sound_off;
			PlayerPrefs.SetInt("Sound",1);
		}
		else
		{
			image.gameObject.GetComponent<Image>().sprite=Sound_on;
			PlayerPrefs.SetInt("Sound",0);
		}
	}
	
	public void musicButton(RectTransform image){
		// The click is gated on the Sound setting, not Music; the background source is found by
		// name on every call.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource>().Play();
		}
		if (PlayerPrefs.GetInt ("Music") == 0) {
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Pause ();
			image.gameObject.GetComponent<Image>().sprite=MusicOff;
			PlayerPrefs.SetInt("Music",1);
		}
		else
		{
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Play ();
			image.gameObject.GetComponent<Image>().sprite=MusicOn;
			PlayerPrefs.SetInt("Music",0);
		}
	}

	public void settingBtnClick(GameObject obj){

		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		// Disabled here and re-enabled at the end of SettingButtonPressed after 0.1 + 0.1 + 0.1 +
		// 0.3 = 0.6s of waits, so a second press can't start an overlapping toggle that flips
		// settingClick mid-animation.
		obj.GetComponent<Button>().interactable=false;
		StartCoroutine ("SettingButtonPressed", obj.gameObject);
	}

	IEnumerator SettingButtonPressed(GameObject obj)
	{
		yield return new WaitForSeconds (0.1f);
		
		// Expanding staggers the three buttons 0.1s apart to x -140, -210 and -280; collapsing
		// sends all three back to -60 with the same stagger.
		if (settingClick) {
			settingClick=false;
			iTween.MoveTo (homeBtn.gameObject, iTween.Hash ("x", -140, "time", 0.1f,  "easeType", iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (MusicBtn.gameObject, iTween.Hash ("x", -210, "time", 0.1f,  "easeType", iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (SoundBtn.gameObject, iTween.Hash ("x", -280, "time", 0.1f,  "easeType", iTween.EaseType.linear,"islocal",true));
			
		}
		else if (!settingClick) {
			settingClick=true;
			iTween.MoveTo (homeBtn.gameObject, iTween.Hash ("x", -60, "time", 0.1f,  "easeType", iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (MusicBtn.gameObject, iTween.Hash ("x", -60, "time", 0.1f,  "easeType", iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (SoundBtn.gameObject, iTween.Hash ("x", -60, "time", 0.1f,  "easeType", iTween.EaseType.linear,"islocal",true));		
			
		}
		yield return new WaitForSeconds (0.3f);
		obj.GetComponent<Button>().interactable=true;
	
	}
	
	/// <summary>
	/// Resets shared static state at once, shows the loading object and hides the final particles;
	/// HomeBtnDelay then waits 1.2s before ending the analytics session and loading LevelSelection.
	/// </summary>
	public void HomeButtonClick(RectTransform image){
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			HomeBtnSound.GetComponent<AudioSource>().Play();
		}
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
		Application.LoadLevel ("LevelSelection");
	}
	/// <summary>
	/// Loads LevelSelection immediately, without the static reset or analytics session end that
	/// HomeButtonClick performs.
	/// </summary>
	public void LoadSelectionScene()
	{
		Application.LoadLevel ("LevelSelection");
	}
	IEnumerator CharacterAnimation()
	{
		
		yield return new WaitForSeconds (1.5f);
		// CharacterSelect is 1-based, so a selection of 1 uses Character[0].
		Character[StaticVariables.CharacterSelect-1].GetComponent<Animator>().SetBool("StartAnim",true);
		// Drops to y -300 in 0.3s, settles at -340 in 0.15s, holds 3.5s, rises back to -300 and
		// then leaves toward (886, -600).
		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(200, -300, 0), "time", 0.3f,  "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(200, -340, 0), "time", 0.15f,  "easeType", iTween.EaseType.linear,"islocal",true));
		
		yield return new WaitForSeconds (3.5f);
		
		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(200, -300, 0), "time", 0.15f,  "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.15f);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(886, -600, 0), "time", 0.3f,  "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.5f);
		// TransBg is turned off only 0.5s after the exit tween starts, and the garbage hint loop
		// begins from here.
		TransBg.SetActive (false);
		StartCoroutine ("StartRepeatHint");
	}

	IEnumerator StartRepeatHint()
	{
		yield return new WaitForSeconds(0.5f);
		// Recorded after a 0.5s wait but before the first repeat, so no hint tween has moved it
		// yet.
		ItemPos = GarbageToShopperHint.transform.localPosition;
		// First cycle after 1s, then every 3s; one cycle takes 0.8 + 0.3 = 1.1s, so each finishes
		// before the next begins.
		InvokeRepeating ("repeatHint",1,3);
	}
	void repeatHint()
	{
		GarbageToShopperHint.SetActive (true);
		iTween.MoveTo(GarbageToShopperHint, iTween.Hash("position", new Vector3(240,-50,0), "time",0.8f,"easeType", iTween.EaseType.linear,"islocal",true));
		StartCoroutine ("MoveAnim");
	}
	/// <summary>
	/// Waits out the 0.8s move started in repeatHint, dips to y -101 over 0.3s, then hides the hint
	/// and snaps it back to ItemPos for the next cycle.
	/// </summary>
	IEnumerator MoveAnim() {
		yield return new WaitForSeconds(0.8f);
		iTween.MoveTo(GarbageToShopperHint, iTween.Hash("position", new Vector3(240,-101,0), "time",0.3f,"easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.3f);
		GarbageToShopperHint.SetActive (false);		
		GarbageToShopperHint.transform.localPosition = ItemPos;
	}
	
	/// <summary>
	/// All four stops are needed: without CancelInvoke the loop restarts within 3s, and a running
	/// MoveAnim would still move and reset the hint. StopCoroutine by name works here because
	/// MoveAnim was started by name.
	/// </summary>
	public void stopItemRepeat()
	{
		GarbageToShopperHint.SetActive (false);
		iTween.Stop (GarbageToShopperHint);
		GarbageToShopperHint.transform.localPosition = ItemPos;
		CancelInvoke("repeatHint");
		StopCoroutine ("MoveAnim");
	}

	/// <summary>
	/// Plays the open shopper's particles, shrinks it to 0.9, fades it out while the closed shopper
	/// fades in over 0.5s, then deactivates the open one and slides the dustbin in.
	/// </summary>
	IEnumerator ShopperCloseAndDustbinFunction()
	{
		yield return new WaitForSeconds(0.8f);
		
		ShopperOpen.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.8f);
		iTween.ScaleTo (ShopperOpen.gameObject, iTween.Hash("time", 0.2f, "scale",Vector3.one*0.9f,"easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.2f);
		ShopperOpen.GetComponent<Image>().CrossFadeAlpha (0,0.2f,true);
		yield return new WaitForSeconds(0.2f);
		ShopperClose.SetActive (true);
		ShopperClose.GetComponent<Image>().CrossFadeAlpha (1,0.5f,true);
		yield return new WaitForSeconds(0.2f);
		ShopperOpen.SetActive (false);
		yield return new WaitForSeconds(0.1f);
		// Overshoots to x -450 in 0.3s, then settles at -400 in 0.05s; the cloth and the machine
		// slide in the same way.
		iTween.MoveTo (DustBin.gameObject, iTween.Hash ("x", -450, "time", 0.3f,  "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.35f);
		iTween.MoveTo (DustBin.gameObject, iTween.Hash ("x", -400, "time", 0.05f,  "easeType", iTween.EaseType.linear,"islocal",true));

		// Shown only once the dustbin has settled.
		ShopperDropHint.SetActive (true);
	}

	/// <summary>
	/// Slides the cloth in, then shows all four dirt hints and the table dirt hint together.
	/// </summary>
	IEnumerator DirtCleaningClothCall()
	{
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo (CleaningCloth.gameObject, iTween.Hash ("x", -450, "time", 0.3f,  "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.35f);
		iTween.MoveTo (CleaningCloth.gameObject, iTween.Hash ("x", -400, "time", 0.05f,  "easeType", iTween.EaseType.linear,"islocal",true));
		DirtHint1.SetActive (true);
		DirtHint2.SetActive (true);
		DirtHint3.SetActive (true);
		DirtHint4.SetActive (true);
		TableDirtHint.SetActive (true);

	}

	IEnumerator CleaningMachineCall()
	{
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo (CleaningMachine.gameObject, iTween.Hash ("x", -450, "time", 0.3f,  "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.35f);
		iTween.MoveTo (CleaningMachine.gameObject, iTween.Hash ("x", -400, "time", 0.05f,  "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.1f);
		// pingPong keeps scaling between the current scale and 0.98 with nothing here stopping it,
		// giving a continuous pulse.
		iTween.ScaleTo (CleaningMachine.gameObject, iTween.Hash("time", 0.2f, "scale",Vector3.one*0.98f,"looptype",iTween.LoopType.pingPong,"easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		// Enabled about 1s after the slide ends, so the collider stays off while the machine is
		// still moving in.
		CleaningMachine.GetComponent<BoxCollider2D>().enabled = true;
	}

	IEnumerator BucketCall()
	{
		yield return new WaitForSeconds(0.1f);
		// Overshoots to x -20, then settles at 0, the same pattern as the other tools.
		iTween.MoveTo (Bucket.gameObject, iTween.Hash ("x", -20, "time", 0.3f,  "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.35f);
		iTween.MoveTo (Bucket.gameObject, iTween.Hash ("x", 0, "time", 0.05f,  "easeType", iTween.EaseType.linear,"islocal",true));
		MopToBucketHint.SetActive (true);
	}

	/// <summary>
	/// Swaps the press hint for the mop-to-stand hint, plays the child particles and a dip to y -20
	/// with a return delayed by 0.32s, then clears the tag and turns on the stand's collider for
	/// the next step.
	/// </summary>
	public void Mop2Pressed(GameObject obj)
	{
		 MSState.audioClipSound(22,0f);
		pressMobHint.SetActive (false);
		obj.GetComponent<Button>().interactable=false;
		moptoStandHint.SetActive (true);
		obj.gameObject.transform.GetChild (0).GetComponent<ParticleSystem>().Play();
		iTween.ScaleTo (obj.gameObject, iTween.Hash("time", 0.2f, "scale",Vector3.one*1,"easeType", iTween.EaseType.linear));
		iTween.MoveTo (obj.gameObject, iTween.Hash ("y",-20, "time", 0.2f,  "easeType", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo (obj.gameObject, iTween.Hash 	("delay",0.32f, "y",0, "time", 0.1f,  "easeType", iTween.EaseType.linear,"islocal",true));
		obj.GetComponent<Button>().interactable =false;
		obj.tag = "Untagged";
		mopStand.GetComponent<BoxCollider2D>().enabled = true;
		print ("MopHint");
	}
	/// <summary>
	/// Slides both buckets off to x -900 and the mop stand to x 700, then untags the table and
	/// enables both its colliders along with the table hint.
	/// </summary>
	IEnumerator Mop2Done()
	{
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo (Bucket1.gameObject, iTween.Hash ("x", -900, "time", 0.3f,  "easeType", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo (Bucket2.gameObject, iTween.Hash ("x", -900, "time", 0.3f,  "easeType", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo (MopStand.gameObject, iTween.Hash ("x", 700, "time", 0.3f,  "easeType", iTween.EaseType.linear,"islocal",true));
		Table.tag = "Untagged";
		Table.GetComponent<BoxCollider2D>().enabled = true;
		TableCollider2.GetComponent<BoxCollider2D>().enabled = true;
		TableBackHint.SetActive (true);
	}


	void Update () {
		

	}

	/// <summary>
	/// Closing sequence: reactivates TransBg, replays the character's drop-in and exit with the
	/// CharBool flag, resets static state, then shows HomepPop, the particles and one of two praise
	/// popups before requesting an interstitial.
	/// </summary>
	IEnumerator CharacterSmilingAnimation()
	{
		TransBg.SetActive (true);
		yield return new WaitForSeconds(0.5f);

		Character[StaticVariables.CharacterSelect-1].GetComponent<Animator>().SetBool("CharBool",true);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(200, -300, 0), "time", 0.3f,  "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(200, -340, 0), "time", 0.15f,  "easeType", iTween.EaseType.linear,"islocal",true));
		
		yield return new WaitForSeconds(3.5f);
		
		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(200, -300, 0), "time", 0.15f,  "easeType", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.15f);
		iTween.MoveTo (Character[StaticVariables.CharacterSelect-1].gameObject, iTween.Hash ("position",new Vector3(886, -600, 0), "time", 0.3f,  "easeType", iTween.EaseType.linear,"islocal",true));
		// Comes after the last use of CharacterSelect in this coroutine; moving it earlier could
		// change which Character entry the exit tween targets.
		StaticVariables.resetAllVariables ();
		yield return new WaitForSeconds(0.3f);
		HomepPop.SetActive (true);
		// The int overload excludes the upper bound, so this yields 1 or 2 with equal chance and
		// one of the two branches always runs.
		int RandomPop=UnityEngine.Random.Range(1,3);
		
		
		PopupSound.GetComponent<AudioSource>().Play();
		finalPar1.GetComponent<ParticleSystem>().Play();
		finalPar2.GetComponent<ParticleSystem>().Play();
		
		
		if(RandomPop==1){
			AwesomePop.SetActive(true);
			iTween.ScaleTo (AwesomePop.gameObject, iTween.Hash("time", 0.3f, "scale",Vector3.one*1.3f,"easeType", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.3f);
			iTween.ScaleTo (AwesomePop.gameObject, iTween.Hash("time", 0.1f, "scale",Vector3.one*1f,"easeType", iTween.EaseType.linear));
			WinningSound.GetComponent<AudioSource>().Play();
		}
		else if(RandomPop==2){
			GoodJobPopup.SetActive(true);
			iTween.ScaleTo (GoodJobPopup.gameObject, iTween.Hash("time", 0.3f, "scale",Vector3.one*1.3f,"easeType", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.3f);
			iTween.ScaleTo (GoodJobPopup.gameObject, iTween.Hash("time", 0.1f, "scale",Vector3.one*1f,"easeType", iTween.EaseType.linear));
			WinningSound.GetComponent<AudioSource>().Play();
		}
		// Reached 0.3s after the popup appears, while its 0.1s settle tween is still running.
		ConsoliAds.Instance.ShowInterstitial(2);
	}
}
