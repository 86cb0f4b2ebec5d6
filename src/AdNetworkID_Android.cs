/// <summary>
/// Store addresses that the title screen opens on Android.
/// </summary>
public class AdNetworkID_Android {

	// The store's page of apps whose ids share this publisher's prefix.
	public static string MORE_APPS_URL = "https://play.google.com/store/search?q=com.syrinia&c=apps";
	// The store page of this app; the in-app SKUs share its id.
	public static string RateApp_URL = "https://play.google.com/store/apps/details?id=com.syrinia.mommyprincess.littlehelper";
}
