/*
 * Forwards an event or screen name to the LogScreen method of a third-party SDK singleton only on
 * Android and iPhone players, so editor and desktop runs log nothing.
 */
using UnityEngine;

public class FlurryAnalyticsCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static void StartFlurry(string EventsName){
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) { 
			ConsoliAds.Instance.LogScreen(EventsName);
		}
	}
	
	public static void EndSessionFlurry(){
		if (Application.platform == RuntimePlatform.Android) {
		}else if(Application.platform == RuntimePlatform.IPhonePlayer){
		}
	}
}
