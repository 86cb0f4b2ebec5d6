/*
 * Builds the fridge scene by hand and plays it through drag and click calls. The stages are
 * binning nine dirty items, spraying and then wiping eight dirt spots, restocking nine fresh items
 * onto their hints, closing the door, picking a letter and pressing done. The constructor does not
 * call Build, so a fact can set the purchase flag before the scene starts. GameManagerScript,
 * ItemsDrag and the collision scripts all share the objects registered in o. The stage helpers
 * must run in order, because each stage's tool appears only after the previous stage finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GSSAndroidInApp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The fridge scene (level 1), from its Start and lock to the win.</summary>
public class FridgeTests
{
	/// <summary>
	/// Product id expected in the recorded purchase requests.
	/// </summary>
	const string Sku = "com.syrinia.mommyprincess.littlehelper.fridge";
	/// <summary>
	/// A point away from every spot; moving the sponge here between contacts makes each return a
	/// new contact.
	/// </summary>
	static readonly Vector3 Away = new Vector3(0, 200, 0);
	readonly Dictionary<string, GameObject> o = new Dictionary<string, GameObject>();
	Transform canvas;
	GameManagerScript gm;
	ItemsDrag drag;
	GameObject[] dirty, spots, fresh, hints;
	AudioSource effects;

	/// <summary>
	/// Only resets; each fact calls Build itself once its PlayerPrefs are set.
	/// </summary>
	public FridgeTests() { Play.Reset(); }

	GameObject Add(string name, float x, float y, bool on, float box, params Type[] types)
	{
		// A positive box size builds the object with a collider of that size; zero builds a plain
		// object. Its active state is then set as asked.
		GameObject go = box > 0 ? Play.Box(name, canvas, x, y, box, types) : Play.Obj(name, canvas, x, y, types);
		go.SetActive(on);
		return o[name] = go;
	}

	GameObject Under(GameObject parent, string name, params Type[] types) { return o[name] = Play.Obj(name, parent.transform, 0, 0, types); }

	/// <summary>
	/// Calls make with 1 through n in order, so index i - 1 of the result holds object i.
	/// </summary>
	static GameObject[] Nine(int n, Func<int, GameObject> make) { return Enumerable.Range(1, n).Select(make).ToArray(); }

	static void SetHints(object script, GameObject[] dirtHints)
	{
		// Fills fields DirtHint1 to DirtHint8 by reflection; a script without one of those public
		// fields makes GetField return null and the call throw.
		for (int i = 1; i <= 8; i++) script.GetType().GetField("DirtHint" + i).SetValue(script, dirtHints[i - 1]);
	}

	/// <summary>"FridgeCleanup" as Unity loads it: a canvas at the origin, scale 1, so local is world.</summary>
	void Build()
	{
		effects = Play.SoundEffects().GetComponent<AudioSource>();
		Play.Obj("BackgroundMusic", null, 0, 0, typeof(AudioSource));
		canvas = Play.Obj("Canvas").transform;
		GameObject main = Add("GameObject", 0, 0, true, 0, typeof(GameManagerScript), typeof(ItemsDrag));
		gm = main.GetComponent<GameManagerScript>();
		drag = main.GetComponent<ItemsDrag>();
		foreach (string n in new[] { "TapSound", "HomeBtnSound", "PopupOpenSound", "PopupCloseSound", "PopupSound", "WinningSound" }) Add(n, 0, 0, true, 0, typeof(AudioSource));
		foreach (string n in new[] { "HomepPop", "AwesomePop", "GoodJobPopup", "loadLevelObj", "FridgeOpenHint", "FridgeCloseHint", "HintDirt1", "HintDirt2" }) Add(n, 0, 0, false, 0, typeof(Image));
		foreach (string n in new[] { "TransBg", "FadeObj", "homeBtn", "MusicBtn", "SoundBtn", "Shopper", "AlphabetParent", "Panel", "CharacterParent", "FridgeFront", "FridgeOpen" }) Add(n, 0, 0, true, 0, typeof(Image));
		foreach (string n in new[] { "finalPar1", "finalPar2", "Par1", "Par2" }) Add(n, 0, 0, true, 0, typeof(ParticleSystem));
		foreach (string n in new[] { "SettingBtn", "FridgeOpenTag", "OpenButton" }) Add(n, 0, 0, true, 0, typeof(Button));
		// Both door controls start tagged NotMove.
		o["FridgeOpenTag"].tag = o["OpenButton"].tag = "NotMove";
		Add("LockImage", 0, 0, false, 0, typeof(Image), typeof(Button));
		Add("StorePopup", 0, 0, false, 0, typeof(Image)).transform.localScale = Vector3.zero;
		Under(o["StorePopup"], "BuyFridge", typeof(Button));
		o["FadeObj"].AddComponent<EasyTween>();
		o["HintDirt1"].transform.localPosition = new Vector3(246, 73, 0);
		o["HintDirt2"].transform.localPosition = new Vector3(105, -208, 0);
		var front = o["FridgeFront"].AddComponent<TweenScale>();
		var inside = o["FridgeOpen"].AddComponent<TweenScale>();
		front.from = inside.to = Vector3.one;
		// The door is two opposing scale tweens: the front goes from 1 to a flat x scale of 0
		// while the inside goes the other way. The inside starts flat, and both tweens stay
		// disabled until the door is tapped.
		front.to = inside.from = o["FridgeOpen"].transform.localScale = new Vector3(0, 1, 1);
		front.enabled = inside.enabled = false;
		// Both bags wait off screen at x -900; during restocking ShopperBag slides in to -275 and
		// back.
		Add("ShopperBag", -900, -60, true, 0, typeof(Image));
		Add("ShopperBag1", -900, -60, true, 0, typeof(Image));
		GameObject bar = Add("AlphabetBarList", -850, 0, true, 0, typeof(Image));
		for (int i = 0; i < 3; i++) Under(bar, "Letter" + i, typeof(Button));
		Under(bar, "DoneBtn", typeof(Button));
		// Prefabs Alpha1 to Alpha3; AlphabetClicked(1) clones the second one, Alpha2.
		gm.Alphabets = Nine(3, i => Host.Prefab(Play.Obj("Alpha" + i, null, 0, 0, typeof(Image))));
		gm.Character = Nine(3, i => Under(o["CharacterParent"], "Character" + i, typeof(Animator)));
		foreach (GameObject c in gm.Character) c.transform.localPosition = new Vector3(200, -340, 0);
		gm.Sound_on = new Sprite { name = "Sound_on" };
		gm.Sound_off = new Sprite { name = "Sound_off" };
		gm.MusicOn = new Sprite { name = "MusicOn" };
		gm.MusicOff = new Sprite { name = "MusicOff" };

		// The bins start off screen; opening the fridge brings them to x -160 and -370, and
		// binning sends them back to -900.
		GameObject bin1 = Add("Garbage1", -900, -230, true, 40), bin2 = Add("Garbage2", -1000, -230, true, 40);
		// Nine dirty items, hidden and spread from x -400 to 400, each with its wobble tween
		// disabled.
		dirty = gm.DirtyObj = Nine(9, i => Add("DirtyObj" + i, -500 + 100 * i, 300, false, 20, typeof(Image), typeof(TweenRotation)));
		foreach (GameObject d in dirty) d.GetComponent<TweenRotation>().enabled = false;
		GameObject cleaner = Add("DirtCleaner", -900, -140, true, 20, typeof(Image));
		Under(cleaner, "Nozzle", typeof(Image));
		Under(cleaner, "SprayParticles", typeof(ParticleSystem));
		GameObject sponge = Add("Sponge", -900, -230, true, 20, typeof(Image));
		GameObject[] dirtHints = Nine(8, i => Add("DirtHint" + i, -500 + 100 * i, 130, false, 0, typeof(Image)));
		// Eight dirt spots, each of which gets a bubbles child that spraying grows and wiping
		// fades.
		spots = Nine(8, i => Add("FridgeDirt" + i, -500 + 100 * i, 100, true, 20, typeof(Image), typeof(DirtCollision)));
		foreach (GameObject spot in spots)
		{
			var bubbles = Under(spot, "Bubbles" + spot.name, typeof(Image), typeof(TweenScale)).GetComponent<TweenScale>();
			// The bubbles start at scale zero, and the spray stage expects them at scale 1.
			bubbles.from = bubbles.transform.localScale = Vector3.zero;
			bubbles.to = Vector3.one;
			bubbles.enabled = false;
			var dc = spot.GetComponent<DirtCollision>();
			// Every spot shares the same cleaner, sponge, particles and hint set.
			dc.DustCleaner = cleaner; dc.Sponge = sponge; dc.Par1 = o["Par1"]; dc.Par2 = o["Par2"];
			SetHints(dc, dirtHints);
		}
		foreach (GameObject bin in new[] { bin1, bin2 })
		{
			// Bins start with their colliders disabled.
			bin.GetComponent<BoxCollider2D>().enabled = false;
			var gc = bin.AddComponent<GarbageCollision>();
			gc.Garbage1 = bin1; gc.Garbage2 = bin2; gc.DustCleaner = cleaner; gc.Sponge = sponge;
			SetHints(gc, dirtHints);
		}

		GameObject hintParent = Add("FreshItemsHint", 0, 0, true, 0);
		// Nine hidden fresh-item targets; HintOf pairs fresh item i with hint i by index.
		hints = Nine(9, i => Play.Hidden(Play.Box("FreshHint" + i, hintParent.transform, -500 + 100 * i, -100, 20, typeof(Image), typeof(FreshItemCollision))));
		foreach (GameObject h in hints)
		{
			var fc = h.GetComponent<FreshItemCollision>();
			fc.ManageObj = main; fc.FreshItemsHint = hintParent; fc.OpenButton = o["OpenButton"];
			fc.ShopperBag = o["ShopperBag"]; fc.ShopperBag1 = o["ShopperBag1"]; fc.FrideCloseHint = o["FridgeCloseHint"];
		}
		// Fresh items wait hidden at (-270, -60); the one on offer is expected at y -30.
		fresh = gm.FreshItems = Nine(9, i => Add("FreshItem" + i, -270, -60, false, 20, typeof(Image)));
		gm.FreshPointHint = Nine(9, i => Add("FreshPointHint" + i, -270, 0, false, 0, typeof(Image)));

		// Four manager fields have objects under other names. Every other field must match an
		// object name exactly, or the lookup throws.
		var alias = new Dictionary<string, string> { { "DustBin1", "Garbage1" }, { "DustBin2", "Garbage2" }, { "hintObj2", "HintDirt1" }, { "hintObj7", "HintDirt2" } };
		Play.Wire(gm, field => o[alias.TryGetValue(field, out string a) ? a : field]);
		// The drag script's bin and manager fields are set directly, under the names it declares.
		drag.Gabage1 = bin1; drag.Gabage2 = bin2; drag.ScriptObj = main;
	}

	/// <summary>
	/// The cast throws if the object's transform is not a RectTransform.
	/// </summary>
	RectTransform R(string name) { return (RectTransform)o[name].transform; }

	void Over(RectTransform item, Vector3 at)
	{
		// Sets the pointer, drags the item to it and steps one frame, so collisions see the item
		// over that point.
		Input.mousePosition = at;
		drag.Drag(item);
		Host.Frame();
	}

	/// <summary>
	/// True if any one-shot clip with that name has played on the effects source.
	/// </summary>
	bool Played(string clip) { return effects.oneShots.Any(c => c.name == clip); }

	void Open()
	{
		Play.Click(o["FridgeOpenTag"], () => gm.FridgeTapButton(o["FridgeOpenTag"]));
		Host.Run(1.8f);
	}

	void Bin()
	{
		for (int i = 1; i <= 9; i++)
		{
			// Items 1, 4, 7 and 9 belong in Garbage1 and the rest in Garbage2; the wrong-bin fact
			// shows item 1 refused by Garbage2.
			Play.Drag(drag, dirty[i - 1], o[new[] { 1, 4, 7, 9 }.Contains(i) ? "Garbage1" : "Garbage2"]);
			Host.Run(0.7f);
		}
		// The extra wait covers the hand-over to the cleaner, which the main fact expects at x
		// -380 afterwards.
		Host.Run(2.4f);
	}

	void Spray(bool wait = true)
	{
		drag.BeginDrag(R("DirtCleaner"));
		// The 0.3 wait matters: the tool-timing fact shows that a spot ignores the cleaner if it
		// arrives right after the drag begins.
		if (wait) Host.Run(0.3f);
		// One drag visits every spot in turn.
		foreach (GameObject spot in spots) Over(R("DirtCleaner"), spot.transform.position);
		drag.EndDrag(R("DirtCleaner"));
		Host.Run(3.7f);
	}

	void Wipe()
	{
		drag.BeginDrag(R("Sponge"));
		foreach (GameObject spot in spots)
			for (int n = 0; n < 10; n++)
			{
				Over(R("Sponge"), spot.transform.position);
				Over(R("Sponge"), Away);
			}
		drag.EndDrag(R("Sponge"));
		Host.Run(3.9f);
	}

	/// <summary>
	/// Single throws unless exactly one fresh item is both shown and not yet placed.
	/// </summary>
	GameObject Offered() { return fresh.Single(f => f.activeSelf && f.tag != "NotMove"); }

	GameObject HintOf(GameObject item) { return hints[Array.IndexOf(fresh, item)]; }

	[Fact]
	public void FridgeIsEmptiedSprayedWipedRestockedClosedAndWon()
	{
		PlayerPrefs.SetInt("isPurchasedFridgeScene", 1);
		Build();
		// After 5.5 the fade is gone and the girl has started; the open hint appears by 5.9.
		Host.Run(5.5f);
		Assert.False(o["FadeObj"].activeSelf);
		Assert.True(gm.Character[2].GetComponent<Animator>().GetBool("StartAnim"));
		Assert.False(o["LockImage"].activeSelf);
		Assert.False(o["TransBg"].activeSelf);
		Host.Run(0.4f);
		Assert.True(o["FridgeOpenHint"].activeSelf);

		Open();
		Assert.True(Played("FrideDoorOpen"));
		Assert.False(o["FridgeOpenHint"].activeSelf);
		Assert.Equal(Vector3.one, o["FridgeOpen"].transform.localScale);
		Assert.All(dirty, d => Assert.True(d.activeSelf));
		// Opening shows every dirty item and brings both bins on screen.
		Assert.Equal(new Vector3(-160, -230, 0), o["Garbage1"].transform.localPosition);
		Assert.Equal(new Vector3(-370, -230, 0), o["Garbage2"].transform.localPosition);

		Bin();
		Assert.True(Played("GarbageInBin"));
		// Binned items shrink to scale zero and lose their colliders.
		Assert.All(dirty, d => Assert.Equal(Vector3.zero, d.transform.localScale));
		Assert.All(dirty, d => Assert.Null(d.GetComponent<BoxCollider2D>()));
		Assert.Equal(-900, o["Garbage1"].transform.localPosition.x);
		Assert.Equal(-900, o["Garbage2"].transform.localPosition.x);
		Assert.Equal(-380, o["DirtCleaner"].transform.localPosition.x);
		Assert.True(o["DirtHint1"].activeSelf && o["DirtHint8"].activeSelf);

		Spray();
		Assert.True(Played("CleanerSpray"));
		Assert.True(o["SprayParticles"].GetComponent<ParticleSystem>().isPlaying);
		Assert.All(spots, s => Assert.Equal(Vector3.one, s.transform.GetChild(0).localScale));
		Assert.Equal(-900, o["DirtCleaner"].transform.localPosition.x);
		Assert.Equal(-380, o["Sponge"].transform.localPosition.x);
		Assert.True(o["DirtHint1"].activeSelf && o["DirtHint8"].activeSelf);

		Wipe();
		// Wiping fades every spot and its bubbles to invisible.
		Assert.All(spots, s => Assert.True(s.GetComponent<Image>().canvasRenderer.GetAlpha() < 1e-4f));
		Assert.All(spots, s => Assert.True(s.transform.GetChild(0).GetComponent<Image>().canvasRenderer.GetAlpha() < 1e-4f));
		Assert.True(o["Par1"].GetComponent<ParticleSystem>().isPlaying && o["Par2"].GetComponent<ParticleSystem>().isPlaying);
		Assert.False(o["DirtHint4"].activeSelf);
		Assert.Equal(-900, o["Sponge"].transform.localPosition.x);
		Assert.All(hints, h => Assert.True(h.activeSelf));
		Assert.Equal(-275, o["ShopperBag"].transform.localPosition.x);

		// Nine rounds, one per fresh item; each placed item is reparented under FreshItemsHint at
		// its hint's position.
		for (int n = 0; n < 9; n++)
		{
			GameObject item = Offered(), hint = HintOf(item);
			Assert.Equal(-30, item.transform.localPosition.y);
			Play.Drag(drag, item, hint);
			Host.Run(1.2f);
			Assert.Same(o["FreshItemsHint"].transform, item.transform.parent);
			Assert.Equal(hint.transform.localPosition, item.transform.localPosition);
		}
		Host.Run(0.5f);
		Assert.True(o["FridgeCloseHint"].activeSelf);
		Assert.Equal(-900, o["ShopperBag"].transform.localPosition.x);

		// Closing goes through the inner OpenButton, not the tag used to open.
		Play.Click(o["OpenButton"], () => gm.FridgeOpenTapButton(o["OpenButton"]));
		Host.Run(1.2f);
		Assert.True(Played("FrideDoorClose"));
		Assert.False(o["FridgeCloseHint"].activeSelf);
		Assert.Equal(new Vector3(0, 1, 1), o["FridgeOpen"].transform.localScale);
		Assert.Equal(Vector3.one, o["FridgeFront"].transform.localScale);
		Assert.Equal(-480, o["AlphabetBarList"].transform.localPosition.x);

		Play.Click(o["Letter1"], () => gm.AlphabetClicked(1));
		Host.Run(0.5f);
		Assert.Equal(1, o["AlphabetParent"].transform.childCount);
		Transform letter = o["AlphabetParent"].transform.GetChild(0);
		Assert.Equal("Alpha2(Clone)", letter.name);
		// The cloned letter is placed at (270, -50).
		Assert.Equal(new Vector3(270, -50, 0), letter.localPosition);

		Play.Click(o["DoneBtn"], () => gm.DoneButton(o["DoneBtn"]));
		// Done disables its own button before any time passes.
		Assert.False(o["DoneBtn"].GetComponent<Button>().interactable);
		Host.Run(0.2f);
		Assert.True(o["TransBg"].activeSelf);
		// HomepPop appears between 4.7 and 5.4 after Done, and exactly one of AwesomePop and
		// GoodJobPopup shows with it.
		Host.Run(4.5f);
		Assert.False(o["HomepPop"].activeSelf);
		Host.Run(0.7f);
		Assert.True(o["HomepPop"].activeSelf);
		Assert.True(o["AwesomePop"].activeSelf ^ o["GoodJobPopup"].activeSelf);
		Assert.True(gm.Character[2].GetComponent<Animator>().GetBool("CharBool"));
		Assert.True(o["finalPar1"].GetComponent<ParticleSystem>().isPlaying && o["finalPar2"].GetComponent<ParticleSystem>().isPlaying);
		Assert.True(o["PopupSound"].GetComponent<AudioSource>().isPlaying && o["WinningSound"].GetComponent<AudioSource>().isPlaying);
		Assert.Equal(new[] { 2 }, ConsoliAds.Instance.interstitials);
		// All four stage counters must be back to zero after the win.
		Assert.Equal(0, StaticVariables.GarbageCount + StaticVariables.SoapBubblesCount + StaticVariables.DirtCount + StaticVariables.FreshItemsCount);
	}

	[Fact]
	public void LockShowsAfterTheIntroUntilTheFridgeIsReportedBought()
	{
		Build();
		// With no purchase, the lock and blocker show by 6.2.
		Host.Run(6.2f);
		Assert.True(o["LockImage"].activeSelf);
		Assert.True(o["TransBg"].activeSelf);

		Play.Click(o["LockImage"], gm.LockClicked);
		Host.Run(0.7f);
		Assert.True(o["StorePopup"].activeSelf);
		Assert.Equal(Vector3.one, o["StorePopup"].transform.localScale);
		// A buy click records the request but stores no purchase and leaves everything open.
		Play.Click(o["BuyFridge"], gm.FridgeInAppClick);
		Host.Run(0.5f);
		Assert.Equal(new[] { Sku }, AndroidInAppPurchases.Requests);
		Assert.Equal(0, PlayerPrefs.GetInt("isPurchasedFridgeScene"));
		Assert.True(o["LockImage"].activeSelf && o["TransBg"].activeSelf && o["StorePopup"].activeSelf);

		// The report alone unlocks the scene; a later buy click adds no second request.
		AndroidInAppPurchases.ReportPurchase(Sku);
		Assert.Equal(1, PlayerPrefs.GetInt("isPurchasedFridgeScene"));
		Assert.False(o["LockImage"].activeSelf);
		Assert.False(o["TransBg"].activeSelf);
		Host.Run(0.7f);
		Assert.False(o["StorePopup"].activeSelf);
		Play.Click(o["BuyFridge"], gm.FridgeInAppClick);
		Assert.Single(AndroidInAppPurchases.Requests);
	}

	[Fact]
	public void DirtyItemOnTheWrongBinIsRefusedAndGoesHome()
	{
		PlayerPrefs.SetInt("isPurchasedFridgeScene", 1);
		Build();
		Host.Run(6f);
		Open();
		GameObject item = dirty[0];
		Vector3 home = item.transform.localPosition;
		// A wrong bin leaves the item untagged, at home and full size, with no bin sound.
		Play.Drag(drag, item, o["Garbage2"]);
		Host.Run(0.4f);
		Assert.Equal("Untagged", item.tag);
		Assert.Equal(home, item.transform.localPosition);
		Assert.Equal(Vector3.one, item.transform.localScale);
		Assert.False(Played("GarbageInBin"));

		// The same item is accepted by its own bin.
		Play.Drag(drag, item, o["Garbage1"]);
		Host.Run(1f);
		Assert.Equal("NotMove", item.tag);
		Assert.Equal(Vector3.zero, item.transform.localScale);
		Assert.True(Played("GarbageInBin"));
	}

	[Fact]
	public void ToolsActOnlyAtRestAndTheSpongeFadesASpotOneStepPerContact()
	{
		PlayerPrefs.SetInt("isPurchasedFridgeScene", 1);
		Build();
		Host.Run(6f);
		Open();
		Bin();
		RectTransform cleaner = R("DirtCleaner");
		drag.BeginDrag(cleaner);
		// A contact right after BeginDrag does nothing; a contact after a 0.3 rest sprays that
		// spot and hides its hint.
		Over(cleaner, spots[0].transform.position);
		Host.Frame();
		Assert.True(spots[0].GetComponent<BoxCollider2D>().enabled);
		Assert.True(o["DirtHint1"].activeSelf);
		Assert.False(Played("CleanerSpray"));
		Over(cleaner, Away);
		Host.Run(0.3f);
		Over(cleaner, spots[0].transform.position);
		Assert.False(spots[0].GetComponent<BoxCollider2D>().enabled);
		Assert.False(o["DirtHint1"].activeSelf);
		drag.EndDrag(cleaner);
		Host.Run(0.4f);
		Spray();

		Image spot = spots[0].GetComponent<Image>();
		RectTransform sponge = R("Sponge");
		drag.BeginDrag(sponge);
		Over(sponge, spots[0].transform.position);
		Host.Run(0.3f);
		// Each sponge contact lowers both the spot and its bubbles by 0.1, and the hint stays up
		// while the spot is still visible.
		Assert.Equal(0.9f, spot.canvasRenderer.GetAlpha(), 4);
		Over(sponge, Away);
		Over(sponge, spots[0].transform.position);
		Assert.Equal(0.8f, spot.canvasRenderer.GetAlpha(), 4);
		Assert.Equal(0.8f, spots[0].transform.GetChild(0).GetComponent<Image>().canvasRenderer.GetAlpha(), 4);
		Assert.True(o["DirtHint1"].activeSelf);
	}

	[Fact]
	public void FreshItemDroppedOffItsHintGoesBackToTheBag()
	{
		PlayerPrefs.SetInt("isPurchasedFridgeScene", 1);
		Build();
		Host.Run(6f);
		Open();
		Bin();
		Spray();
		Wipe();
		GameObject item = Offered(), right = HintOf(item), wrong = hints.First(h => h != right);
		// A drop on the wrong hint and a drop on empty space both send the item back to (-270,
		// -30) under the canvas. The wrong hint stays open, and Shopper is moved to the last
		// sibling.
		foreach (Vector3 drop in new[] { wrong.transform.position, Away })
		{
			Play.Drag(drag, item, drop);
			Host.Run(0.6f);
			Assert.Equal(new Vector3(-270, -30, 0), item.transform.localPosition);
			Assert.Same(canvas, item.transform.parent);
			Assert.Equal("Untagged", item.tag);
			Assert.True(wrong.GetComponent<BoxCollider2D>().enabled);
			Assert.Equal(canvas.childCount - 1, o["Shopper"].transform.GetSiblingIndex());
		}
		// The matching hint accepts the item, tags it NotMove and places it at the hint's
		// position.
		Play.Drag(drag, item, right);
		Host.Run(0.5f);
		Assert.Equal("NotMove", item.tag);
		Assert.Equal(right.transform.localPosition, item.transform.localPosition);
	}
}
