/*
 * Runs the kitchen dishes scene through KitchenCleanManage and an ItemsDrag on the canvas that
 * reports to the manager through ScriptObj. The tests assert each step of collecting, washing,
 * drying and basketing the thirteen dishes. Build wires every KitchenItemCollision, including each
 * dish's drops patch, to the same sink, basket, tools, hints and taps, so any box that registers a
 * hit acts on shared objects. Each dish follows SetUp, then WashToTap, Wipe and a drag to the
 * basket, and the out-of-order test asserts that skipped steps leave the dish where it was.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The kitchen dishes scene (KitchenCleanup, level 2), its lock, its path to the win and its rules.</summary>
public class KitchenTests
{
	/// <summary>
	/// Names[i] and DropNames[i] describe the same dish. The washed sprite is expected as
	/// kitchen_Clean_Screen/ plus the lower-cased name plus -clean, so Plate1 becomes
	/// kitchen_Clean_Screen/plate1-clean.
	/// </summary>
	static readonly string[] Names = { "Plate1", "Plate2", "Plate3", "Plate4", "Plate5", "Plate6", "Plate7", "Cup1", "Cup2", "CuttingBoard", "Pan", "Spoon1", "Spoon2" };
	static readonly string[] DropNames = { "p1Drops", "p2Drops", "p3Drops", "p4Drops", "p5Drops", "p6Drops", "p7Drops", "Cup1Drops", "Cup2Drops", "CuttingBDrops", "PanDrops", "Spoon1Drops", "Spoon2Drops" };
	/// <summary>
	/// The dishes product id the buy button must request and the lock test reports back.
	/// </summary>
	const string DishesSku = "com.syrinia.mommyprincess.littlehelper.dishes";

	KitchenCleanManage manager;
	ItemsDrag drag;
	Transform canvas;
	AudioSource effects;
	readonly GameObject[] items = new GameObject[13];
	GameObject dirtItems, leftSide, sink, sinkItem, plateOnSink, bubbles1, bubbles2, basket, basketItem, tools, dishWasher, scoth, cloth;
	GameObject blueTap, redTap, plateToSinkHint, sinkToBasket, waterTapHint, dishesBtn;

	public KitchenTests() { Play.Reset(); }

	GameObject Ui(string name, params Type[] types) { return Play.Obj(name, canvas, 0, 0, types); }

	/// <summary>
	/// Appends KitchenItemCollision to the requested components, and turns the box on or off so a
	/// zone that must not react yet starts disabled.
	/// </summary>
	GameObject Collision(string name, Transform parent, float x, float y, float size, bool on, params Type[] types)
	{
		GameObject go = Play.Box(name, parent, x, y, size, types.Append(typeof(KitchenItemCollision)).ToArray());
		go.GetComponent<BoxCollider2D>().enabled = on;
		return go;
	}

	/// <summary>
	/// Tools sit under the Tools object at y -175, tagged NotMove; the out-of-order test expects
	/// the Scoth back at (0, -175) after a stroke that changed nothing.
	/// </summary>
	GameObject Tool(string name, float x)
	{
		GameObject go = Play.Box(name, tools.transform, x, -175, 10, typeof(Image));
		go.tag = "NotMove";
		return go;
	}

	void Build()
	{
		effects = Play.SoundEffects().GetComponent<AudioSource>();
		Play.Obj("BackgroundMusic", null, 0, 0, typeof(AudioSource));
		canvas = Play.Obj("Canvas", null, 0, 0, typeof(ItemsDrag)).transform;
		drag = canvas.GetComponent<ItemsDrag>();
		var m = manager = Ui("KitchenManager", typeof(KitchenCleanManage)).GetComponent<KitchenCleanManage>();
		// ItemsDrag reports drops to the manager through this reference.
		drag.ScriptObj = m.gameObject;
		// The factory returns null for every field; the lines that follow assign the fields this
		// scene uses.
		Play.Wire(m, field => null);
		m.GarbageToShopperHint = Play.Hidden(Ui("GarbageToShopperHint"));
		m.FadeObj = Ui("FadeObj", typeof(EasyTween));
		m.TransBg = Ui("TransBg", typeof(Image));
		m.LockImage = Play.Hidden(Ui("LockImage", typeof(Image), typeof(Button)));
		m.CharacterParent = Ui("CharacterParent");
		m.Character = Enumerable.Range(1, 3).Select(n => Play.Obj("Character" + n, m.CharacterParent.transform, 886, -600, typeof(Animator))).ToArray();
		// Fields are set by name through reflection, so each string must match a public field of
		// KitchenCleanManage exactly. GetField returns null for a name that does not match, and
		// the SetValue call would then throw.
		foreach (string s in new[] { "TapSound", "HomeBtnSound", "PopupOpenSound", "PopupCloseSound", "PopupSound", "WinningSound" })
			typeof(KitchenCleanManage).GetField(s).SetValue(m, Ui(s, typeof(AudioSource)));
		foreach (string s in new[] { "homeBtn", "MusicBtn", "SoundBtn", "SettingBtn" })
			typeof(KitchenCleanManage).GetField(s).SetValue(m, Ui(s, typeof(Image), typeof(Button)));
		m.loadLevelObj = Play.Hidden(Ui("Loading"));
		m.StorePopup = Play.Hidden(Ui("StorePopup"));
		m.StorePopup.transform.localScale = Vector3.zero;
		// The popup's buy button, which the lock test clicks.
		dishesBtn = Play.Obj("DishesBtn", m.StorePopup.transform, 0, 0, typeof(Button));
		m.sinkParticles = Ui("SinkParticles", typeof(ParticleSystem));
		m.finalPar1 = Ui("FinalPar1", typeof(ParticleSystem));
		m.finalPar2 = Ui("FinalPar2", typeof(ParticleSystem));
		m.HomepPop = Play.Hidden(Ui("HomepPop"));
		m.AwesomePop = Play.Hidden(Play.Obj("AwesomePop", m.HomepPop.transform));
		m.GoodJobPopup = Play.Hidden(Play.Obj("GoodJobPopup", m.HomepPop.transform));
		plateToSinkHint = Play.Hidden(Ui("plateToSinkHint"));
		waterTapHint = m.waterTapHint = Play.Hidden(Ui("waterTapHint"));
		sinkToBasket = m.SinkToBucketHint = Play.Hidden(Ui("SinkToBasket"));
		blueTap = m.BlueTap = Ui("BlueTap", typeof(Image), typeof(Button));
		redTap = m.RedTap = Ui("RedTap", typeof(Image), typeof(Button));
		blueTap.tag = redTap.tag = "NotMove";

		// Only the left-side zone starts enabled; the sink, plate-on-sink, bubble and basket boxes
		// start off, and the first test expects collecting to be the first step.
		leftSide = Collision("LeftSideSinkColl", canvas, 600, -300, 20, true);
		sink = Collision("Sink", canvas, -600, 300, 20, false);
		sinkItem = m.SinkItem = Play.Obj("SinkItem", canvas, -600, 300);
		plateOnSink = Collision("PlateOnSinkColl", canvas, -300, 300, 20, false);
		bubbles1 = m.soapBubbles1 = Collision("soapBubbles1", canvas, -400, 100, 20, false, typeof(Image));
		bubbles2 = m.soapBubbles2 = Collision("soapBubbles2", canvas, -400, 200, 20, false, typeof(Image));
		bubbles1.GetComponent<Image>().enabled = bubbles2.GetComponent<Image>().enabled = false;
		// The basket starts far off at x -2000; once all thirteen dishes are collected it arrives
		// at -350.
		basket = m.BasketColl = Collision("basket", canvas, -2000, -300, 20, false);
		basketItem = Play.Obj("BasketItem", basket.transform);
		// Tools start at x 2000 and are expected at 0 after collecting.
		tools = Play.Obj("Tools", canvas, 2000, 0);
		dishWasher = Tool("DishWasher", -160);
		// The soap drop under the dishwasher starts with its Image off.
		Play.Obj("SoapDrop", dishWasher.transform, 42, 73, typeof(Image)).GetComponent<Image>().enabled = false;
		scoth = Tool("Scoth", 0);
		cloth = m.ClothCleaner = Tool("Cloth", 160);
		dirtItems = Play.Obj("DirtItems", canvas);
		for (int i = 0; i < 13; i++)
		{
			// Dishes line up along y -500 at x = -600 + 60i, so Plate1 is at -600 and Spoon2 (i =
			// 12) at 120.
			items[i] = Play.Box(Names[i], dirtItems.transform, -600 + 60 * i, -500, 8, typeof(Image));
			items[i].GetComponent<Image>().sprite = new Sprite { name = Names[i] };
			// Each dish's drops patch is its first child, which Drops relies on.
			GameObject drops = Collision(DropNames[i], items[i].transform, 0, 0, 8, false, typeof(Image));
			drops.GetComponent<Image>().enabled = false;
		}
		// Every collision component, including the thirteen drops patches, gets the same
		// references.
		foreach (KitchenItemCollision k in new[] { leftSide, sink, plateOnSink, bubbles1, bubbles2, basket }.Concat(items.Select(Drops)).Select(g => g.GetComponent<KitchenItemCollision>()))
		{
			k.SinkItem = sinkItem; k.BasketItem = basketItem; k.SpriteObj = m.gameObject; k.basket = basket; k.Tools = tools;
			k.DirtItems = dirtItems; k.Sink = sink; k.DishWahser = dishWasher; k.Scoth = scoth; k.PlateOnSinkColl = plateOnSink;
			k.plateToSinkHint = plateToSinkHint; k.waterTapHint = waterTapHint; k.SinkToBasket = sinkToBasket; k.BlueTap = blueTap; k.RedTap = redTap;
		}
	}

	static GameObject Drops(GameObject item) { return item.transform.GetChild(0).gameObject; }

	static float Alpha(GameObject go) { return go.GetComponent<Image>().canvasRenderer.GetAlpha(); }

	/// <summary>One drag of the tool over the points in turn, waiting on each.</summary>
	void Rub(GameObject tool, float wait, int times, params Vector3[] points)
	{
		// The drag begins once and visits all the points times times in a row, waiting wait
		// seconds at each, before it ends.
		var rect = (RectTransform)tool.transform;
		drag.BeginDrag(rect);
		for (int n = 0; n < times; n++)
			foreach (Vector3 p in points) { Input.mousePosition = p; drag.Drag(rect); Host.Run(wait); }
		drag.EndDrag(rect);
	}

	void Wipe(int i, int times)
	{
		// Each pass moves between the drops patch and a point 100 units to its right, one frame
		// per point. Five passes leave alpha 0.5 and ten bring it to 0 or below, so one pass
		// removes about 0.1.
		Vector3 at = Drops(items[i]).transform.position;
		Rub(cloth, Host.FrameTime, times, at, at + new Vector3(100, 0));
	}

	void Collect(params int[] order)
	{
		// A frame passes after each drop so every dish is handled before the next one arrives.
		foreach (int i in order) { Play.Drag(drag, items[i], leftSide); Host.Frame(); }
	}

	/// <summary>
	/// Waits out the 6 s intro, collects all thirteen dishes, then allows 0.9 s for the basket and
	/// tools to arrive.
	/// </summary>
	void SetUp()
	{
		Host.Run(6f);
		Collect(Enumerable.Range(0, 13).ToArray());
		Host.Run(0.9f);
	}

	void Tap(GameObject tap)
	{
		// Each tap is clicked through its own manager method, which is passed the tap object.
		if (tap == blueTap) Play.Click(tap, () => manager.BlueTapPressed(tap));
		else Play.Click(tap, () => manager.RedTapPressed(tap));
	}

	/// <summary>Into the sink, the soap on it, the Scoth over both patches, then a tap.</summary>
	void WashToTap(int i, GameObject tap)
	{
		// Waits 1.25 s for the dish to settle in the sink and 2.9 s after the soap lands. One
		// Scoth stroke then covers both bubble patches, 0.56 s each, before the tap.
		Play.Drag(drag, items[i], sink);
		Host.Run(1.25f);
		Play.Drag(drag, dishWasher, plateOnSink);
		Host.Run(2.9f);
		Rub(scoth, 0.56f, 1, bubbles1.transform.position, bubbles2.transform.position);
		Tap(tap);
	}

	[Fact]
	public void DishesAreCollectedWashedDriedAndBasketedToTheWin()
	{
		PlayerPrefs.SetInt("isPurchasedDishesScene", 1);
		Build();
		Host.Run(5.9f);
		Assert.True(manager.TransBg.activeSelf);
		Host.Run(0.1f);
		Assert.False(manager.TransBg.activeSelf);
		Assert.False(manager.LockImage.activeSelf);

		// Each dish is tagged NotMove as soon as it is collected. The basket and tools move only
		// during the 0.9 s wait, after which the first dish sits at (227, 56).
		Collect(Enumerable.Range(0, 13).ToArray());
		Assert.All(items, item => Assert.Equal("NotMove", item.tag));
		Assert.NotEqual(-350f, basket.transform.localPosition.x);
		Host.Run(0.9f);
		Assert.Equal(-350f, basket.transform.localPosition.x);
		Assert.Equal(0f, tools.transform.localPosition.x);
		Assert.Equal(new Vector3(227, 56), items[0].transform.localPosition);
		Assert.True(plateToSinkHint.activeSelf);
		Assert.Contains(effects.oneShots, c => c.name == "PlateSort");

		for (int i = 0; i < 13; i++)
		{
			// Even dishes use the blue tap and odd ones the red, showing either tap finishes a
			// wash.
			WashToTap(i, i % 2 == 0 ? blueTap : redTap);
			Assert.Same(sinkItem.transform, items[i].transform.parent);
			Assert.Equal("kitchen_Clean_Screen/" + Names[i].ToLower() + "-clean", items[i].GetComponent<Image>().sprite.name);
			Assert.True(Drops(items[i]).GetComponent<Image>().enabled);
			Assert.True(manager.sinkParticles.GetComponent<ParticleSystem>().isPlaying);
			// 5.2 s for the water to finish and the bubbles to clear before drying.
			Host.Run(5.2f);
			Assert.False(bubbles1.GetComponent<Image>().enabled);
			Wipe(i, 10);
			Assert.True(Alpha(Drops(items[i])) <= 0);
			Assert.True(sinkToBasket.activeSelf);
			Play.Drag(drag, items[i], basket);
			Assert.Same(basketItem.transform, items[i].transform.parent);
			Assert.False(sinkToBasket.activeSelf);
			Host.Run(0.3f);
			// After the thirteenth dish (i = 12) the sink hint stays off, since no dish is left to
			// bring.
			Assert.Equal(i < 12, plateToSinkHint.activeSelf);
		}
		Assert.Contains(effects.oneShots, c => c.name == "SpongeClip");
		Assert.Contains(effects.oneShots, c => c.name == "waterFallClip");
		Assert.True(manager.TransBg.activeSelf);
		// The win popup appears between 4.6 and 4.9 s after the last dish.
		Host.Run(4.6f);
		Assert.False(manager.HomepPop.activeSelf);
		Host.Run(0.3f);
		Assert.True(manager.HomepPop.activeSelf);
		Assert.True(manager.AwesomePop.activeSelf ^ manager.GoodJobPopup.activeSelf);
		Assert.True(manager.PopupSound.GetComponent<AudioSource>().isPlaying);
		Assert.True(manager.finalPar1.GetComponent<ParticleSystem>().isPlaying && manager.finalPar2.GetComponent<ParticleSystem>().isPlaying);
		Assert.True(manager.Character[2].GetComponent<Animator>().GetBool("CharBool"));
		// Both shared counters are back to 0 at the win.
		Assert.Equal(0, StaticVariables.KitchenItemCount);
		Assert.Equal(0, StaticVariables.itemOnSinkValue);
		Assert.Empty(ConsoliAds.Instance.interstitials);
		Host.Run(0.3f);
		Assert.True(manager.WinningSound.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(new[] { 2 }, ConsoliAds.Instance.interstitials);
		// All thirteen dishes end as children of BasketItem.
		Assert.Equal(13, basketItem.transform.childCount);
	}

	[Fact]
	public void LockShowsUntilAPurchaseIsReportedAndAnyPurchaseFlagOpensIt()
	{
		// With no purchase flag, the lock appears between 5.4 and 6.4 s with the transparent
		// background behind it.
		Build();
		Host.Run(5.4f);
		Assert.False(manager.LockImage.activeSelf);
		Host.Run(1f);
		Assert.True(manager.LockImage.activeSelf);
		Assert.True(manager.TransBg.activeSelf);
		Play.Click(manager.LockImage, manager.LockClicked);
		Host.Run(0.7f);
		Assert.True(manager.StorePopup.activeSelf);
		// Within 0.7 s the popup is active at full scale.
		Assert.Equal(Vector3.one, manager.StorePopup.transform.localScale);
		Play.Click(dishesBtn, manager.DishesInAppClick);
		Assert.Equal(new[] { DishesSku }, GSSAndroidInApp.AndroidInAppPurchases.Requests);
		Host.Run(1f);
		// A request alone unlocks nothing, even a second later.
		Assert.True(manager.LockImage.activeSelf && manager.TransBg.activeSelf);

		GSSAndroidInApp.AndroidInAppPurchases.ReportPurchase(DishesSku);
		Assert.Equal(1, PlayerPrefs.GetInt("isPurchasedDishesScene"));
		Assert.False(manager.LockImage.activeSelf);
		Assert.False(manager.TransBg.activeSelf);
		Host.Run(0.6f);
		Assert.False(manager.StorePopup.activeSelf);

		// Resets and rebuilds with only the special-offer flag set; the scene opens unlocked, on
		// the same timing as with the dishes flag.
		Play.Reset();
		PlayerPrefs.SetInt("isPurchasedSpecialOffer", 1);
		Build();
		Host.Run(5.9f);
		Assert.True(manager.TransBg.activeSelf);
		Host.Run(0.1f);
		Assert.False(manager.TransBg.activeSelf);
		Assert.False(manager.LockImage.activeSelf);
	}

	[Fact]
	public void StepsOutOfOrderDoNothing()
	{
		PlayerPrefs.SetInt("isPurchasedDishesScene", 1);
		Build();
		SetUp();
		// Dish 0 goes into the sink, but dish 1, dropped on the sink as well, stays among the dirt
		// items. Scrubbing and tapping without soap change nothing: the Scoth returns home, no
		// bubbles show, the sprite is still the dirty one and the sink particles stay off.
		Play.Drag(drag, items[0], sink);
		Host.Run(1.25f);
		Play.Drag(drag, items[1], sink);
		Rub(scoth, 0.56f, 1, bubbles1.transform.position, bubbles2.transform.position);
		Tap(blueTap);
		Host.Run(0.5f);
		Assert.Same(dirtItems.transform, items[1].transform.parent);
		Assert.Equal(new Vector3(0, -175), scoth.transform.localPosition);
		Assert.False(bubbles1.GetComponent<Image>().enabled || bubbles2.GetComponent<Image>().enabled);
		Assert.Equal("Plate1", items[0].GetComponent<Image>().sprite.name);
		Assert.False(manager.sinkParticles.GetComponent<ParticleSystem>().isPlaying);

		Play.Drag(drag, dishWasher, plateOnSink);
		Host.Run(2.9f);
		Rub(scoth, 0.56f, 1, bubbles1.transform.position, bubbles2.transform.position);
		// With soap on and scrubbing done but no tap yet, the basket refuses the dish.
		Play.Drag(drag, items[0], basket);
		Assert.Same(sinkItem.transform, items[0].transform.parent);
		Tap(redTap);
		Host.Run(5.2f);
		// Five passes leave alpha 0.5, so the dish is not dry. The basket still refuses it and the
		// hint stays off until five more passes finish the drying.
		Wipe(0, 5);
		Assert.Equal(0.5f, Alpha(Drops(items[0])), 3);
		Play.Drag(drag, items[0], basket);
		Host.Run(0.5f);
		Assert.Same(sinkItem.transform, items[0].transform.parent);
		Assert.False(sinkToBasket.activeSelf);

		Wipe(0, 5);
		Play.Drag(drag, items[0], basket);
		Assert.Same(basketItem.transform, items[0].transform.parent);
	}

	[Fact]
	public void AnItemStillMovingIsNotTaken()
	{
		PlayerPrefs.SetInt("isPurchasedDishesScene", 1);
		Build();
		Host.Run(6f);
		// The dish is dragged to (-900, 0), away from every box, and then at once onto the left
		// side with no time between. It is not taken: no tag and no sort sound.
		Play.Drag(drag, items[0], new Vector3(-900, 0));
		Play.Drag(drag, items[0], leftSide);
		Host.Run(0.5f);
		Assert.Equal("Untagged", items[0].tag);
		Assert.DoesNotContain(effects.oneShots, c => c.name == "PlateSort");
		// After 0.5 s to settle, the same drop collects it.
		Collect(0);
		Host.Run(0.4f);
		Assert.Equal("NotMove", items[0].tag);
		Assert.Equal(new Vector3(227, 56), items[0].transform.localPosition);
		Assert.Contains(effects.oneShots, c => c.name == "PlateSort");

		Collect(Enumerable.Range(1, 12).ToArray());
		Host.Run(0.9f);
		WashToTap(0, blueTap);
		// At 4.5 s after the tap, before the 5.2 s the main test waits, the cloth is still
		// untagged. Three passes then leave the drops at full alpha, so wiping this early has no
		// effect.
		Host.Run(4.5f);
		Assert.Equal("Untagged", cloth.tag);
		Wipe(0, 3);
		Host.Run(1f);
		Assert.Equal(1f, Alpha(Drops(items[0])));
		Wipe(0, 10);
		Assert.True(Alpha(Drops(items[0])) <= 0);
	}
}
