/*
 * Plays the baking level end to end on the stub engine. Each test builds the scene's objects by
 * hand and links the scene scripts' public fields to them by name. It then advances game time in
 * fixed frames and checks hints, tags, positions, sprites and sounds after each step. Build has to
 * come before any Host.Run or Host.Frame, because scripts get Start on the first frame. PlayToOven
 * walks the five ingredients in Ingredients order, and the other tests cover the purchase lock,
 * the pouring order and the oven's on, off and open order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GSSAndroidInApp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The baking scene (level 7), "CookingScene", from Start to the win.</summary>
public class CookingTests
{
	/// <summary>
	/// The product id the store popup must request; reporting a purchase with it unlocks the level
	/// in the lock test.
	/// </summary>
	const string BakingSku = "com.syrinia.mommyprincess.littlehelper.baking";
	/// <summary>
	/// For each table item, in pour order: its object name, the sprite folder of its pour frames,
	/// the number of its last frame, and the seconds to run after the pour. For example, milk must
	/// end on "Cooking/Animations/Milk/13" after 3.9 s.
	/// </summary>
	static readonly (string item, string frames, int last, float time)[] Ingredients = {
		("TableColorPowder", "Color Powder", 9, 2.6f), ("TableMilk", "Milk", 13, 3.9f), ("TableBakingPowder", "Baking powder", 9, 2.6f),
		("TableEgg", "Egg", 12, 2.4f), ("TableOilBottle", "Oil", 10, 5.7f) };
	/// <summary>
	/// Maps the scene scripts' field names to the objects Build makes, so a field named Milk is
	/// linked to TableMilk; unlisted names are used as they are.
	/// </summary>
	static readonly Dictionary<string, string> Alias = new Dictionary<string, string> {
		{ "ColorPowder", "TableColorPowder" }, { "Milk", "TableMilk" }, { "BakingPowder", "TableBakingPowder" }, { "Egg", "TableEgg" },
		{ "Oil", "TableOilBottle" }, { "CookedCake", "BakingCake" }, { "HandsTable", "HandTable" } };

	/// <summary>
	/// Every object made through Ui, keyed by name; a later object of the same name replaces the
	/// entry.
	/// </summary>
	readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
	Transform canvas;
	CookingSceneManage manage;
	ItemsDrag drag;
	AudioSource effects;

	public CookingTests() { Play.Reset(); }

	GameObject O(string name) { return named[name]; }

	GameObject Ui(string name, Transform parent, float x, float y, params Type[] components)
	{
		return named[name] = Play.Obj(name, parent, x, y, components);
	}

	/// <summary>
	/// The Image starts enabled or disabled as on says, and Shown reads that flag, so the
	/// ingredients' child frames start out unseen.
	/// </summary>
	GameObject Img(string name, Transform parent, float x = 0, float y = 0, bool on = true, string tag = "Untagged")
	{
		GameObject go = Ui(name, parent, x, y, typeof(Image));
		go.GetComponent<Image>().enabled = on;
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// A 10 by 10 box collider lets the stub's overlap check register drops onto this object.
	/// </summary>
	GameObject Spot(GameObject go)
	{
		go.AddComponent<BoxCollider2D>().size = new Vector2(10, 10);
		return go;
	}

	GameObject Button(string name, Transform parent, bool interactable)
	{
		GameObject go = Ui(name, parent, 0, 0, typeof(Image), typeof(Button));
		go.GetComponent<Button>().interactable = interactable;
		return go;
	}

	/// <summary>Public fields by name; hints and other plain objects are made hidden on first use.</summary>
	void Wire(MonoBehaviour script)
	{
		Play.Wire(script, field =>
		{
			string n = Alias.TryGetValue(field, out string a) ? a : field;
			// A field with no built object gets a new hidden object under the canvas, which is how
			// the hint objects come to exist; later lookups return that same object.
			if (!named.ContainsKey(n)) Play.Hidden(Ui(n, canvas, 0, 0));
			return named[n];
		});
	}

	void Build()
	{
		effects = Play.SoundEffects().GetComponent<AudioSource>();
		canvas = Play.Obj("Canvas").transform;
		// The manager and the drag script share one object.
		GameObject spriteObj = Ui("SpriteObj", canvas, 0, 0, typeof(CookingSceneManage), typeof(ItemsDrag));
		manage = spriteObj.GetComponent<CookingSceneManage>();
		drag = spriteObj.GetComponent<ItemsDrag>();
		Transform chars = Ui("CharacterParent", canvas, 0, 0).transform;
		manage.Character = Enumerable.Range(1, 3).Select(i => Ui("Character" + i, chars, 886, -600, typeof(Animator))).ToArray();
		Ui("FadeObj", canvas, 0, 0, typeof(Image), typeof(EasyTween));
		Img("TransBg", canvas);
		foreach (string n in new[] { "LockImage", "StorePopup", "loadLevelObj", "AwesomePop", "GoodJobPopup", "HomepPop" }) Play.Hidden(Img(n, canvas));
		O("StorePopup").transform.localScale = Vector3.zero;
		foreach (string n in new[] { "homeBtn", "MusicBtn", "SoundBtn", "SettingBtn" }) Button(n, canvas, true);
		foreach (string n in new[] { "TapSound", "HomeBtnSound", "PopupOpenSound", "PopupCloseSound", "PopupSound", "WinningSound" })
			Ui(n, canvas, 0, 0, typeof(AudioSource));
		Ui("finalPar1", canvas, 0, 0, typeof(ParticleSystem));
		Ui("finalPar2", canvas, 0, 0, typeof(ParticleSystem));

		// Start positions of the five ingredients as x,y pairs in Ingredients order; milk is at
		// (394, 167), the spot the order test checks it returns to after a refused pour.
		float[] home = { -366, 167, 394, 167, 230, 130, -250, 84, -470, 120 };
		for (int i = 0; i < 5; i++)
		{
			var (item, _, _, _) = Ingredients[i];
			// Only the first ingredient starts Untagged; the others stay NotMove until the one
			// before has poured. Color powder and baking powder get two hidden child images and
			// the rest get three; child 0 is the held art and child 1 shows the pour frames.
			Transform t = Spot(Img(item, canvas, home[2 * i], home[2 * i + 1], true, i == 0 ? "Untagged" : "NotMove")).transform;
			for (int c = 0; c < (i == 0 || i == 2 ? 2 : 3); c++) Img(item + c, t, 0, 0, false);
		}
		Spot(Img("Beater", canvas, 900, -250));
		Img("BeaterWhisk", O("Beater").transform, 0, 0, false);
		Spot(Ui("BowlColl", canvas, 100, -100, typeof(CookingItemCollision)));
		Transform bowl = Spot(Img("BowlMove", canvas, 100, 20, false, "NotMove")).transform;
		Img("Bowl", bowl);
		Transform layers = Ui("BowelItems", bowl, 0, 0).transform;
		// Six hidden bowl layers: the pour at index i turns on child i, and mixing leaves its last
		// frame on the sixth.
		for (int i = 1; i <= 6; i++) Play.Hidden(Img("BowlLayer" + i, layers));
		for (int i = 1; i <= 3; i++) Play.Hidden(Img("GrinderCream" + i, canvas));

		Transform table = Ui("tableObj", canvas, 0, -600).transform;
		GameObject pan = Spot(Img("SteelPan", table, 900, 0, true, "NotMove"));
		pan.AddComponent<CookingItemCollision>();
		// PanMove, a hidden child of the pan that holds the mixture image, is what gets dragged
		// into the oven once the bowl has been poured out.
		Img("PanMixture", Play.Hidden(Spot(Ui("PanMove", pan.transform, 0, 0))).transform);
		Img("CakePlate", table, 600, 234);
		Play.Hidden(Img("FinalCake", table, 0, 234));

		Transform oven = Spot(Ui("Oven", canvas, -500, 300, typeof(CookingItemCollision))).transform;
		Img("OvenDoorOpen", oven);
		Ui("MeterNib", oven, 0, 60);
		// Both oven buttons start non-interactable; PlayToOven checks that the on button becomes
		// interactable once the pan is in.
		Button("OvenOnButton", oven, false);
		// CookedCake is the "BakingCake" trigger: the cake the hands are dropped on once it is on the table.
		Play.Hidden(Spot(Img("BakingCake", oven, -18, 28, true, "NotMove"))).AddComponent<CookingItemCollision>();
		Img("OvenDoorClose", oven, 0, 0, false);
		Button("OvenOffButton", oven, false);

		// The hands start at x -900; the win test expects them at -350 once the cake is on the
		// table.
		Img("HandCake", Spot(Ui("HandTable", canvas, -900, 400)).transform);

		// Wiring comes last so that every built object already exists and only truly unmatched
		// fields get new hidden objects.
		Wire(manage);
		foreach (string n in new[] { "BowlColl", "SteelPan", "Oven", "BakingCake" }) Wire(O(n).GetComponent<CookingItemCollision>());
	}

	static bool Shown(GameObject go) { return go.GetComponent<Image>().enabled; }

	static float Alpha(GameObject go) { return go.GetComponent<Image>().canvasRenderer.GetAlpha(); }

	List<string> Clips() { return effects.oneShots.Select(c => c.name).ToList(); }

	/// <summary>An ingredient's drag: pointer down (the held art), then the drag onto the spot.</summary>
	void Pour(GameObject item, GameObject spot)
	{
		drag.BeginCookingItems((RectTransform)item.transform);
		Play.Drag(drag, item, spot);
	}

	/// <summary>Plays from the end of the intro until the pan is in the oven and the oven can be switched on.</summary>
	void PlayToOven()
	{
		for (int i = 0; i < 5; i++)
		{
			var (name, frames, last, time) = Ingredients[i];
			GameObject item = O(name);
			Pour(item, O("BowlColl"));
			Assert.Equal("NotMove", item.tag);
			Assert.False(Shown(item));
			Assert.True(Shown(item.transform.GetChild(0).gameObject));
			Host.Run(time);
			Assert.Equal("Cooking/Animations/" + frames + "/" + last, item.transform.GetChild(1).GetComponent<Image>().sprite.name);
			Assert.True(O("BowelItems").transform.GetChild(i).gameObject.activeSelf);
			if (i < 4) Assert.Equal("Untagged", O(Ingredients[i + 1].item).tag);
		}
		// ToolPick clips are dropped and repeats collapsed, so this checks only the order of the
		// pour sounds; oil adds no clip of its own here.
		Assert.Equal(new[] { "ColorPowder", "milkClip", "BakingClip", "EggClip" }, Clips().Where(c => c != "ToolPick").Distinct());
		Assert.Equal(-900, O("TableOilBottle").transform.localPosition.x);
		Assert.Equal(new Vector3(340, -250, 0), O("Beater").transform.localPosition);
		Assert.True(O("BeaterHint").activeSelf);

		Play.Drag(drag, O("Beater"), O("BowlColl"));
		Host.Run(5.6f);
		Assert.Contains("Mixing", Clips());
		Assert.Equal("Cooking/Beater-animation/6", O("BowlLayer6").GetComponent<Image>().sprite.name);
		Assert.Equal("Cooking/GrinderCreamAnim/7", O("GrinderCream3").GetComponent<Image>().sprite.name);
		Assert.Equal(300, O("SteelPan").transform.localPosition.x);
		Assert.Equal("Untagged", O("BowlMove").tag);
		Assert.True(O("BowlToPanHint").activeSelf);

		Play.Drag(drag, O("BowlMove"), O("SteelPan"));
		Host.Run(2.8f);
		Assert.Equal("Cooking/Bowl-Animation/9", O("BowlMove").GetComponent<Image>().sprite.name);
		for (int i = 0; i < 6; i++) Assert.False(O("BowelItems").transform.GetChild(i).gameObject.activeSelf);
		Assert.Equal(-900, O("BowlMove").transform.localPosition.x);
		Assert.True(O("PanMove").activeSelf);
		Assert.False(Shown(O("SteelPan")));
		Assert.True(O("PanToOvenHint").activeSelf);

		Play.Drag(drag, O("PanMove"), O("Oven"));
		Host.Run(1.1f);
		Assert.Same(O("Oven").transform, O("PanMove").transform.parent);
		// The oven's children are DoorOpen, MeterNib, OnButton, BakingCake, DoorClose and
		// OffButton, so index 3 places the pan after the on button and before the cake and the
		// closed door.
		Assert.Equal(3, O("PanMove").transform.GetSiblingIndex());
		Assert.Equal(Vector3.one * 0.5f, O("PanMove").transform.localScale);
		Assert.True(O("OvenOnButton").GetComponent<Button>().interactable);
		Assert.True(Shown(O("OvenDoorClose")) && !Shown(O("OvenDoorOpen")));
		Assert.True(O("OvenOnHint").activeSelf);
		Assert.Equal("OvenClose", Clips().Last());
	}

	/// <summary>
	/// Clicks the named object through Play.Click, passing the object to the manager method that
	/// the click should run.
	/// </summary>
	void Press(string button, Action<GameObject> action) { Play.Click(O(button), () => action(O(button))); }

	[Fact]
	public void BakingPlaysFromStartToTheWin()
	{
		// Setting the purchase flag before the scene starts keeps the lock from showing.
		PlayerPrefs.SetInt("isPurchasedBakingScene", 1);
		Build();
		// The intro ends between 5.9 s and 6.0 s: TransBg is still on at 5.9 s and off at 6.0 s,
		// when the first hint appears.
		Host.Run(5.9f);
		Assert.True(O("TransBg").activeSelf);
		Host.Run(0.1f);
		Assert.False(O("LockImage").activeSelf);
		Assert.False(O("TransBg").activeSelf);
		Assert.True(O("ColorPowderHint").activeSelf);
		PlayToOven();

		Press("OvenOnButton", manage.OvenOnBtnPressed);
		Assert.False(O("OvenOnButton").GetComponent<Button>().interactable);
		Host.Run(5.4f);
		Assert.Contains("OvenRunning", Clips());
		Assert.True(O("BakingCake").activeSelf);
		Assert.Equal(1, Alpha(O("BakingCake")));
		Assert.Equal(0, Alpha(O("PanMixture")));
		Assert.Equal(0, O("CakePlate").transform.localPosition.x);
		Assert.True(O("OvenOffHint").activeSelf);

		Press("OvenOffButton", manage.OvenOffBtnPressed);
		Host.Frame();
		Assert.Equal("OvenOpen", Clips().Last());
		Assert.True(Shown(O("OvenDoorOpen")) && !Shown(O("OvenDoorClose")));
		Assert.True(O("OventoPlateHint").activeSelf);

		// Tapping the opened oven's cake moves it to the table at (0, 234) within 1.4 s.
		Press("BakingCake", manage.CakeMoveOutFromOVen);
		Host.Run(1.4f);
		Assert.Same(O("tableObj").transform, O("BakingCake").transform.parent);
		Assert.Equal(new Vector3(0, 234, 0), O("BakingCake").transform.localPosition);
		Assert.Equal(-350, O("HandTable").transform.localPosition.x);
		Assert.True(O("HandToCakeHint").activeSelf);

		// The hands drop needs no frames to take effect: the hands object hides at once, and the
		// pan, now carrying HandCake as its first child, moves to the cake's spot.
		Play.Drag(drag, O("HandTable"), O("BakingCake"));
		Assert.False(O("HandTable").activeSelf);
		Assert.Same(O("HandCake").transform, O("SteelPan").transform.GetChild(0));
		Assert.Equal(new Vector3(0, 234, 0), O("SteelPan").transform.localPosition);
		Assert.Equal("Untagged", O("SteelPan").tag);
		Assert.True(O("PanOutHint").activeSelf);

		Press("SteelPan", manage.SteelPanPointerDown);
		Host.Run(1.5f);
		Assert.True(O("FinalCake").activeSelf);
		Assert.Equal(0, Alpha(O("BakingCake")));
		Assert.Equal(900, O("SteelPan").transform.localPosition.x);
		// The home popup is still off 5.7 s after the pan tap (1.5 + 4.2) and on at 5.8 s.
		Host.Run(4.2f);
		Assert.False(O("HomepPop").activeSelf);
		Host.Run(0.1f);
		Assert.True(O("HomepPop").activeSelf);
		Assert.True(O("TransBg").activeSelf);
		Assert.True(manage.Character[2].GetComponent<Animator>().GetBool("CharBool"));
		Assert.True(O("PopupSound").GetComponent<AudioSource>().isPlaying);
		Assert.True(O("finalPar1").GetComponent<ParticleSystem>().isPlaying && O("finalPar2").GetComponent<ParticleSystem>().isPlaying);
		// Exactly one of the two praise popups shows.
		Assert.True(O("AwesomePop").activeSelf ^ O("GoodJobPopup").activeSelf);
		Assert.Empty(ConsoliAds.Instance.interstitials);
		// The interstitial with argument 2 is requested only 0.3 s later, together with the
		// winning sound.
		Host.Run(0.3f);
		Assert.True(O("WinningSound").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(new[] { 2 }, ConsoliAds.Instance.interstitials);
	}

	[Fact]
	public void LockShowsUntilTheBakingPurchaseIsReported()
	{
		Build();
		// Without the purchase flag, the lock and its dim background stay on past the intro's 6.0
		// s.
		Host.Run(6.3f);
		Assert.True(O("LockImage").activeSelf);
		Assert.True(O("TransBg").activeSelf);

		manage.LockClicked();
		Host.Run(0.5f);
		Assert.True(O("StorePopup").activeSelf);
		manage.BakingInAppClick();
		Host.Run(1);
		// The store click only records a request; the lock stays on until the purchase is
		// reported.
		Assert.Equal(new[] { BakingSku }, AndroidInAppPurchases.Requests);
		Assert.True(O("LockImage").activeSelf && O("TransBg").activeSelf);

		// The report unlocks at once, with no frame run, and saves the flag; the store popup is
		// gone within 0.7 s.
		AndroidInAppPurchases.ReportPurchase(BakingSku);
		Assert.Equal(1, PlayerPrefs.GetInt("isPurchasedBakingScene"));
		Assert.False(O("LockImage").activeSelf);
		Assert.False(O("TransBg").activeSelf);
		Host.Run(0.7f);
		Assert.False(O("StorePopup").activeSelf);
	}

	[Fact]
	public void AnIngredientIsTakenOnlyOnceTheOneBeforeHasPoured()
	{
		PlayerPrefs.SetInt("isPurchasedBakingScene", 1);
		Build();
		Host.Run(6);
		GameObject powder = O("TableColorPowder"), milk = O("TableMilk"), oil = O("TableOilBottle");
		// Oil is tried out of turn and milk while the powder is still pouring; both are refused,
		// keep their start spots and colliders, and milk's sound never plays.
		Pour(oil, O("BowlColl"));
		Pour(powder, O("BowlColl"));
		Host.Run(1);
		Pour(milk, O("BowlColl"));
		Host.Run(1.4f);
		foreach (GameObject item in new[] { milk, oil })
		{
			Assert.Equal("NotMove", item.tag);
			Assert.True(Shown(item) && !Shown(item.transform.GetChild(0).gameObject));
			Assert.NotNull(item.GetComponent<BoxCollider2D>());
		}
		Assert.Equal(new Vector3(394, 167, 0), milk.transform.localPosition);
		Assert.Equal(new Vector3(-470, 120, 0), oil.transform.localPosition);
		Assert.False(O("BowelItems").transform.GetChild(1).gameObject.activeSelf);
		Assert.DoesNotContain("milkClip", Clips());

		// Milk becomes takeable 2.5 s after the powder pour (1 + 1.4 + 0.1).
		Host.Run(0.1f);
		Assert.Equal("Untagged", milk.tag);
		Assert.True(O("MilkHint").activeSelf);
		Pour(milk, O("BowlColl"));
		// An accepted pour removes the item's collider right away.
		Assert.Null(milk.GetComponent<BoxCollider2D>());
		Host.Run(3.9f);
		Assert.True(O("BowelItems").transform.GetChild(1).gameObject.activeSelf);
		Assert.Equal("NotMove", oil.tag);
	}

	[Fact]
	public void CakeComesOutOnlyAfterTheOvenIsSwitchedOffAndOpened()
	{
		PlayerPrefs.SetInt("isPurchasedBakingScene", 1);
		Build();
		Host.Run(6);
		// Pressing on before the pan is in bakes nothing.
		Press("OvenOnButton", manage.OvenOnBtnPressed);
		Host.Frame();
		Assert.False(O("BakingCake").activeSelf);
		PlayToOven();

		// Off before on is ignored. An off press 2.5 s into the bake leaves the door shut, so the
		// cake taps around it are refused. The off press at 898, after about 6.6 s of baking,
		// opens the door and lets the cake out.
		Press("OvenOffButton", manage.OvenOffBtnPressed);
		Press("OvenOnButton", manage.OvenOnBtnPressed);
		Host.Run(2.5f);
		Press("BakingCake", manage.CakeMoveOutFromOVen);
		Press("OvenOffButton", manage.OvenOffBtnPressed);
		Host.Run(2.6f);
		Assert.True(Shown(O("OvenDoorClose")));
		Press("BakingCake", manage.CakeMoveOutFromOVen);
		Host.Run(1.5f);
		Assert.Same(O("Oven").transform, O("BakingCake").transform.parent);
		Assert.Equal(-900, O("HandTable").transform.localPosition.x);
		Assert.False(O("HandToCakeHint").activeSelf);

		Press("OvenOffButton", manage.OvenOffBtnPressed);
		Press("BakingCake", manage.CakeMoveOutFromOVen);
		Host.Run(1.4f);
		Assert.Same(O("tableObj").transform, O("BakingCake").transform.parent);
		Assert.Equal(-350, O("HandTable").transform.localPosition.x);
	}
}
