// ConsoliAds, plain stand-in for the ad service: it records each request and shows nothing.
using System.Collections.Generic;

public class ConsoliAds
{
	public static ConsoliAds Instance { get; internal set; } = new ConsoliAds();

	public readonly List<int> interstitials = new List<int>();
	public readonly List<int> rewardedVideos = new List<int>();
	public readonly List<string> screens = new List<string>();

	public void ShowInterstitial(int sceneIndex) { interstitials.Add(sceneIndex); }
	public void ShowRewardedVideo(int sceneIndex) { rewardedVideos.Add(sceneIndex); }
	public void LogScreen(string screenName) { screens.Add(screenName); }
}
