/*
 * Plays one of a fixed set of sound effects, picked by an integer code, after a delay in seconds.
 * audioClipSound stores the code in the shared number field and schedules audioplaysound by name
 * through Invoke. When it fires, playback happens only if the saved Sound preference is 0. It then
 * plays the matching clip on this object's AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class PlayEffects : MonoBehaviour {
	public AudioClip ColorPowder,milkClip,BakingClip,EggClip,Mixing,OvenOpen,OvenClose,OvenRunning,JugJuice,PlateSort,SpongeClip,waterFallClip,
	FrideDoorOpen,FrideDoorClose,GarbageInBin,CleanerSpray,ToiletTissue,ToiletPump,ToiletDrain,TableColl,VacumeCleaner,MopClip,GarbageDustbin,
	SequeezeTowel,ToolPick,ToolBack;
	/// <summary>
	/// Holds one pending clip code; it is read when the delayed call fires, not when it is
	/// scheduled.
	/// </summary>
	int number;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The string passed to Invoke must match the audioplaysound method name exactly, or nothing
	/// plays.
	/// </summary>
	public void audioClipSound(int no,float delay)
	{
		number = no;
		Invoke ("audioplaysound", delay);
	}
	public void audioplaysound()
	{
		// PlayerPrefs.GetInt returns 0 when the Sound key is absent, so sound is on by default and
		// any nonzero value mutes it.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			// Codes map in order, for example 5 plays OvenOpen and 24 plays ToolBack; codes
			// outside 0–24 play nothing. An AudioSource component is needed on this same object.
			if (number == 0) {
				// PlayOneShot lets each clip overlap any sound already playing instead of
				// replacing it.
				gameObject.GetComponent<AudioSource> ().PlayOneShot (ColorPowder);
			} else if (number == 1) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (milkClip);
			} else if (number == 2) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (BakingClip);
			} else if (number == 3) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (EggClip);
			} else if (number == 4) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (Mixing);
			} else if (number == 5) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (OvenOpen);
			} else if (number == 6) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (OvenClose);
			} else if (number == 7) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (OvenRunning);
			} else if (number == 8) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (JugJuice);
			} else if (number == 9) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (PlateSort);
			} else if (number == 10) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (SpongeClip);
			} else if (number == 11) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (waterFallClip);
			} else if (number == 12) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (FrideDoorOpen);
			} else if (number == 13) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (FrideDoorClose);
			} else if (number == 14) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (GarbageInBin);
			} else if (number == 15) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (CleanerSpray);
			} else if (number == 16) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (ToiletTissue);
			} else if (number == 17) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (ToiletPump);
			} else if (number == 18) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (ToiletDrain);
			} else if (number == 19) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (TableColl);
			} else if (number == 20) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (MopClip);
			} else if (number == 21) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (GarbageDustbin);
			} else if (number == 22) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (SequeezeTowel);
			} else if (number == 23) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (ToolPick);
			} else if (number == 24) {
				gameObject.GetComponent<AudioSource> ().PlayOneShot (ToolBack);
			}
		}
	}
}
