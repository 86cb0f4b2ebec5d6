/*
 * Tests the title screen and the level menu. Each is built with Screen, which creates an object
 * for every GameObject field, and Title or Menu then adds the components the scripts use. Clicks
 * and time are driven through Play and Host. Scene changes are read from Host.LevelRequested, and
 * a scene registered with Host.RegisterScene is expected to be built when requested. Store tests
 * read AndroidInAppPurchases.Requests and the PlayerPrefs flags, and Items links each flag,
 * product suffix and buy method in the popup's button order.
 */
using System;
using System.Linq;
using GSSAndroidInApp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The title screen, the level menu, the store and purchases.</summary>
public class MenuTests
{
	/// <summary>
	/// Each full product id is this prefix plus the suffix from Items.
	/// </summary>
	const string Sku = "com.syrinia.mommyprincess.littlehelper.";
	/// <summary>
	/// Level n opens Levels[n - 1]; level 3, for example, opens RoomCleanup.
	/// </summary>
	static readonly string[] Levels = { "FridgeCleanup", "KitchenCleanup", "RoomCleanup", "ToiletCleanup", "IronScene", "DinnerCleanup", "CookingScene" };
	/// <summary>
	/// Order matters. Store adds Close first and then one Buy_ button per entry, so popup child i +
	/// 1 belongs to Items[i], and the special offer is index 5.
	/// </summary>
	static readonly (string flag, string sku, Action<LevelSelection> buy)[] Items = {
		("isPurchasedFridgeScene", "fridge", m => m.FridgeInAppClick()),
		("isPurchasedBakingScene", "baking", m => m.BakingInAppClick()),
		("isPurchasedDishesScene", "dishes", m => m.DishesInAppClick()),
		("isPurchasedTableScene", "table", m => m.TableInAppClick()),
		("isPurchasedIronScene", "iron", m => m.IronInAppClick()),
		("isPurchasedSpecialOffer", "special", m => m.SpecialOfferInAppClick()) };

	public MenuTests() { Play.Reset(); }

	/// <summary>The script under a canvas, each GameObject field an object of its name; sound objects have an AudioSource.</summary>
	static T Screen<T>() where T : MonoBehaviour
	{
		Transform canvas = Play.Obj("Canvas").transform;
		T script = Play.Obj(typeof(T).Name, canvas, 0, 0, typeof(T)).GetComponent<T>();
		// Fields whose names end in Sound, plus MGAndRate, get an AudioSource so Playing can read
		// them.
		Play.Wire(script, field => Play.Obj(field, canvas, 0, 0, field.EndsWith("Sound") || field == "MGAndRate" ? new[] { typeof(AudioSource) } : new Type[0]));
		return script;
	}

	/// <summary>TransBG and the popup hidden, the popup at scale 0 with its Close button and the six buy buttons.</summary>
	static void Store(GameObject transBG, GameObject popup)
	{
		Play.Hidden(transBG);
		// Scale zero is the closed state; the store test expects the popup back at scale zero
		// after closing.
		Play.Hidden(popup).transform.localScale = Vector3.zero;
		Play.Obj("Close", popup.transform, 0, 0, typeof(Button));
		foreach (var item in Items) Play.Obj("Buy_" + item.sku, popup.transform, 0, 0, typeof(Button));
	}

	static GameObject Child(GameObject go, int i) { return go.transform.GetChild(i).gameObject; }

	static SplashScript Title()
	{
		SplashScript s = Screen<SplashScript>();
		s.FAdeObj.AddComponent<EasyTween>();
		s.Logo.AddComponent<TweenPosition>();
		s.play.AddComponent<Animator>();
		foreach (GameObject b in new[] { s.more, s.rateUs, s.play, s.privacy, s.StoreButton }) b.AddComponent<Button>();
		foreach (GameObject c in Characters(s))
		{
			// Characters start with animators and buttons off; the title test expects both on once
			// Play has been clicked.
			c.AddComponent<Animator>().enabled = false;
			c.AddComponent<Button>().interactable = false;
		}
		Play.Hidden(s.LoadingScreen);
		Store(s.TransBG, s.StorePopup);
		return s;
	}

	static GameObject[] Characters(SplashScript s) { return new[] { s.Character1, s.Character2, s.Character3 }; }

	static LevelSelection Menu()
	{
		LevelSelection m = Screen<LevelSelection>();
		Transform canvas = m.transform.parent;
		m.FadeObj.AddComponent<EasyTween>();
		// The slider is moved under its own Slider object without keeping world position; the
		// slide test expects that parent to shrink to scale zero.
		m.SliderObj.transform.SetParent(Play.Obj("Slider", canvas).transform, false);
		m.Girl.AddComponent<Animator>();
		// The girl starts off screen at x -1500; the slide test expects her at x 0.
		m.Girl.transform.localPosition = new Vector3(-1500, 0, 0);
		m.StarParticles.AddComponent<ParticleSystem>().Play();
		m.Buttons = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			m.Buttons[i] = Play.Obj("Level" + (i + 1), canvas, 0, 0, typeof(Button), typeof(Animator));
			m.Buttons[i].GetComponent<Animator>().enabled = false;
			// Level buttons start at scale zero with animators off, and are expected at scale one
			// with animators on after the intro.
			m.Buttons[i].transform.localScale = Vector3.zero;
		}
		Play.Hidden(m.loadLevelObj);
		Store(m.TransBG, m.StorePopup);
		return m;
	}

	static bool Playing(GameObject go) { return go.GetComponent<AudioSource>().isPlaying; }

	[Fact]
	public void TitleShowsTheCharactersAfterPlayAndTheChosenOneOpensTheLevelMenu()
	{
		Host.RegisterScene("LevelSelection", 2, () => Menu());
		SplashScript s = Title();
		Host.Frame();
		// The first frame requests an interstitial with argument 0.
		Assert.Equal(new[] { 0 }, ConsoliAds.Instance.interstitials);
		Host.Run(0.6f);
		Assert.All(Characters(s), c => Assert.True(c.GetComponent<Animator>().enabled));
		Assert.False(s.FAdeObj.activeSelf);
		// A character clicked before Play does nothing; the loading screen stays hidden.
		Play.Click(s.Character1, () => s.CharacterClicked(1));
		Assert.False(s.LoadingScreen.activeSelf);

		Play.Click(s.play, s.playClicked);
		// Play plays its sound and records a rewarded video request with argument 1.
		Assert.True(Playing(s.PlaySound));
		Assert.Equal(new[] { 1 }, ConsoliAds.Instance.rewardedVideos);
		Host.Run(1.2f);
		Assert.False(s.play.GetComponent<Animator>().enabled);
		Assert.Equal(550, s.Logo.transform.localPosition.y, 2);
		Assert.Equal(-300, s.more.transform.localPosition.x, 2);
		Assert.Equal(300, s.rateUs.transform.localPosition.x, 2);
		Assert.Equal(-300, s.play.transform.localPosition.y, 2);
		Assert.Equal(-500, s.StoreButton.transform.localPosition.x, 2);
		Assert.All(Characters(s), c => Assert.True(c.GetComponent<Button>().interactable));

		Play.Click(s.Character2, () => s.CharacterClicked(2));
		Assert.Equal(2, StaticVariables.CharacterSelect);
		Assert.True(Playing(s.Char2Sound));
		Assert.True(s.LoadingScreen.activeSelf);
		// The level request comes after 0.98 s but within the next frame, about one second after
		// the click. The title's object is then gone and the menu's object exists.
		Host.Run(0.98f);
		Assert.Null(Host.LevelRequested);
		Host.Frame();
		Assert.Equal("LevelSelection", Host.LevelRequested);
		Assert.Null(GameObject.Find("SplashScript"));
		Assert.NotNull(GameObject.Find("LevelSelection"));
	}

	[Fact]
	public void CharactersRepeatTheirAnimationEachAtItsOwnRate()
	{
		SplashScript s = Title();
		Host.Frame();
		// Each row lists the AnimStartAgain flags of characters 1 to 3 at that absolute time, with
		// T meaning true; at 4.5 s, for example, the first two are set and the third is not.
		foreach (var (time, on) in new[] { (3.5f, "FFT"), (4.5f, "TTF"), (5.3f, "FFF"), (6.5f, "FFT"), (7.7f, "FTF") })
		{
			// Runs only the time remaining up to the absolute moment in the row.
			Host.Run(time - Time.time);
			for (int c = 0; c < 3; c++)
				Assert.Equal(on[c] == 'T', Characters(s)[c].GetComponent<Animator>().GetBool("AnimStartAgain"));
		}
	}

	[Fact]
	public void EachCharacterIsChosenWithItsVoiceOnlyWhileSoundIsOn()
	{
		// A Sound pref of 0 means sound is on: PlaySound and the chosen character's voice play
		// only then, and no other voice ever does.
		foreach (int sound in new[] { 0, 1 })
			for (int n = 1; n <= 3; n++)
			{
				// The host is reset on every pass so each of the six runs starts from a fresh
				// title.
				Host.Reset();
				PlayerPrefs.SetInt("Sound", sound);
				SplashScript s = Title();
				Host.Frame();
				Play.Click(s.play, s.playClicked);
				Assert.Equal(sound == 0, Playing(s.PlaySound));
				Host.Run(1f);
				Play.Click(Characters(s)[n - 1], () => s.CharacterClicked(n));
				Assert.Equal(n, StaticVariables.CharacterSelect);
				GameObject[] voices = { s.Char1Sound, s.Char2Sound, s.Char3Sound };
				for (int v = 1; v <= 3; v++) Assert.Equal(sound == 0 && v == n, Playing(voices[v - 1]));
				Assert.True(s.LoadingScreen.activeSelf);
				Host.Run(1f);
				Assert.Equal("LevelSelection", Host.LevelRequested);
			}
	}

	[Fact]
	public void MoreRateAndPrivacyOpenTheirAddressesAfterAThirdOfASecond()
	{
		SplashScript s = Title();
		Host.Frame();
		Play.Click(s.more, s.MoreClicked);
		Play.Click(s.rateUs, s.RateUsClicked);
		Play.Click(s.privacy, s.PrivacyClicked);
		// All three buttons share the MGAndRate sound. Their addresses open in click order, and
		// only after 0.28 s plus one frame.
		Assert.True(Playing(s.MGAndRate));
		Host.Run(0.28f);
		Assert.Empty(Host.OpenedUrls);
		Host.Frame();
		Assert.Equal(new[] { AdNetworkID_Android.MORE_APPS_URL, AdNetworkID_Android.RateApp_URL, "http://bellavo.com/privacy.html" }, Host.OpenedUrls);
	}

	[Fact]
	public void LevelMenuSlidesInAndTheChosenLevelOpensAfterOneSecond()
	{
		LevelSelection m = Menu();
		Host.Frame();
		Transform slider = m.SliderObj.transform;
		// The first page arrives at 2.2 s and each later page one second after the last, 1024
		// units per page, so page 6 is at -6144.
		for (int page = 1; page <= 6; page++)
		{
			Host.Run(page == 1 ? 2.2f : 1f);
			Assert.Equal(-1024 * page, slider.localPosition.x, 2);
		}
		Host.Run(1f);
		// One more second shrinks the slider's parent to zero and brings the girl to x 0; the
		// buttons pop in during the next 2.2 s.
		Assert.Equal(Vector3.zero, slider.parent.localScale);
		Assert.Equal(0, m.Girl.transform.localPosition.x, 2);
		Assert.All(m.Buttons, b => Assert.Equal(Vector3.zero, b.transform.localScale));
		Host.Run(2.2f);
		Assert.All(m.Buttons, b => Assert.Equal(Vector3.one, b.transform.localScale));
		Assert.All(m.Buttons, b => Assert.True(b.GetComponent<Animator>().enabled));

		ParticleSystem stars = m.StarParticles.GetComponent<ParticleSystem>();
		Play.Click(m.Buttons[2], () => m.levelSelect(3));
		Assert.Equal(3, StaticVariables.LevelSelect);
		Assert.True(Playing(m.SelectionTapSound));
		Assert.True(m.loadLevelObj.activeSelf);
		Host.Run(0.98f);
		Assert.Null(Host.LevelRequested);
		Host.Frame();
		Assert.Equal("RoomCleanup", Host.LevelRequested);
		// Choosing a level stops the star particles.
		Assert.False(stars.isPlaying);
	}

	[Fact]
	public void GirlAnimationCyclesEveryFourSeconds()
	{
		LevelSelection m = Menu();
		Host.Frame();
		Animator girl = m.Girl.GetComponent<Animator>();
		// The flags cycle 2, 3, 1, 2 with one change every 4 s, and only the current flag is true.
		foreach (string anim in new[] { "Anim2Start", "Anim3Start", "Anim1Start", "Anim2Start" })
		{
			Host.Run(3.98f);
			Assert.False(girl.GetBool(anim));
			Host.Frame();
			foreach (string a in new[] { "Anim1Start", "Anim2Start", "Anim3Start" }) Assert.Equal(a == anim, girl.GetBool(a));
		}
	}

	[Fact]
	public void EachLevelButtonOpensItsSceneAfterOneSecond()
	{
		for (int n = 7; n >= 1; n--)
		{
			Host.Reset();
			LevelSelection m = Menu();
			ParticleSystem stars = m.StarParticles.GetComponent<ParticleSystem>();
			// 10.5 s covers the whole intro, which the slide test shows takes 2.2 + 5 + 1 + 2.2 =
			// 10.4 s.
			Host.Run(10.5f);
			Play.Click(m.Buttons[n - 1], () => m.levelSelect(n));
			Assert.Equal(n, StaticVariables.LevelSelect);
			Assert.True(m.loadLevelObj.activeSelf);
			Host.Run(0.98f);
			Assert.Null(Host.LevelRequested);
			Host.Frame();
			Assert.Equal(Levels[n - 1], Host.LevelRequested);
			Assert.False(stars.isPlaying);
		}
	}

	[Fact]
	public void LoadGamePlayOpensTheCurrentLevelAtOnceAndBackOpensTheTitleAfterHalfASecond()
	{
		LevelSelection m = Menu();
		Host.Run(10.5f);
		Play.Click(m.Buttons[3], () => m.levelSelect(4));
		// LoadGamePlay requests the current level, 4, at once with no wait.
		m.LoadGamePlay();
		Assert.Equal("ToiletCleanup", Host.LevelRequested);

		Host.Reset();
		Host.RegisterScene("SplashScreen", 1, () => Title());
		m = Menu();
		GameObject back = Play.Obj("Back", m.transform.parent, 0, 0, typeof(Button));
		Host.Frame();
		Play.Click(back, () => m.BackButton((RectTransform)back.transform));
		Assert.True(Playing(m.HomeBtnSound));
		Assert.True(m.loadLevelObj.activeSelf);
		// Back requests SplashScreen after 0.48 s but within the next frame. One frame later the
		// menu is gone and the new title has requested its interstitial with argument 0.
		Host.Run(0.48f);
		Assert.Null(Host.LevelRequested);
		Host.Frame();
		Assert.Equal("SplashScreen", Host.LevelRequested);
		Host.Frame();
		Assert.Null(GameObject.Find("LevelSelection"));
		Assert.Equal(new[] { 0 }, ConsoliAds.Instance.interstitials);
	}

	[Fact]
	public void StoreOpensAtFullSizeAndClosesHiddenAtScaleZero()
	{
		SplashScript s = Title();
		Host.Frame();
		Play.Click(s.StoreButton, s.StoreClicked);
		Assert.True(Playing(s.PopupOpenSound));
		// At 0.08 s the popup is not active yet; by 0.78 s it and TransBG are shown at full scale.
		Host.Run(0.08f);
		Assert.False(s.StorePopup.activeSelf);
		Host.Run(0.7f);
		Assert.True(s.TransBG.activeSelf);
		Assert.True(s.StorePopup.activeSelf);
		Assert.Equal(Vector3.one, s.StorePopup.transform.localScale);

		// Child 0 is Close. The popup stays up through 0.58 s, and on the next frame it and
		// TransBG are hidden and the scale is back to zero.
		Play.Click(Child(s.StorePopup, 0), s.StoreCloseClicked);
		Assert.True(Playing(s.PopupCloseSound));
		Host.Run(0.58f);
		Assert.True(s.StorePopup.activeSelf);
		Host.Frame();
		Assert.False(s.TransBG.activeSelf);
		Assert.False(s.StorePopup.activeSelf);
		Assert.Equal(Vector3.zero, s.StorePopup.transform.localScale);
	}

	[Fact]
	public void BuyButtonsAskForTheirSkuOnlyWhileUnboughtAndUnpaidUnlocksNothing()
	{
		LevelSelection m = Menu();
		Host.Frame();
		m.StoreClicked();
		Host.Run(0.7f);
		// Child i + 1 is Items[i]'s buy button. All six request their products in order, and
		// without a reported purchase no flag changes.
		for (int i = 0; i < 6; i++) Play.Click(Child(m.StorePopup, i + 1), () => Items[i].buy(m));
		Assert.Equal(Items.Select(it => Sku + it.sku), AndroidInAppPurchases.Requests);
		Host.Run(1f);
		Assert.All(Items, it => Assert.Equal(0, PlayerPrefs.GetInt(it.flag)));

		// With every flag set, the same six clicks add no request, so the count stays at 6.
		foreach (var it in Items) PlayerPrefs.SetInt(it.flag, 1);
		for (int i = 0; i < 6; i++) Play.Click(Child(m.StorePopup, i + 1), () => Items[i].buy(m));
		Assert.Equal(6, AndroidInAppPurchases.Requests.Count);
	}

	[Fact]
	public void AReportedPurchaseSetsItsFlagAndTheSpecialOfferSetsAllSix()
	{
		for (int i = 0; i < 6; i++)
		{
			Host.Reset();
			LevelSelection m = Menu();
			Host.Frame();
			m.StoreClicked();
			Host.Run(0.7f);
			Play.Click(Child(m.StorePopup, i + 1), () => Items[i].buy(m));
			AndroidInAppPurchases.ReportPurchase(Sku + Items[i].sku);
			// Index 5 is the special offer, which sets all six flags; any other purchase sets only
			// its own flag.
			for (int j = 0; j < 6; j++) Assert.Equal(i == 5 || j == i ? 1 : 0, PlayerPrefs.GetInt(Items[j].flag));
		}
	}
}
