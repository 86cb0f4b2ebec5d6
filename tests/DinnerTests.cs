/*
 * Plays the dinner-table level through a scene graph built by hand. The constructor creates every
 * named object and stores it in o by name. It then wires the public fields of DinnerCleanManage
 * and of each DinnerItemCollision to those objects. The step helpers Open, SetTable, ServeDishes,
 * LayPlates, LayGlasses, LayForks and Pour must run in that order, because each ends by asserting
 * the state the next one starts from, such as the first drop spot of the next kind becoming
 * active. The facts chain these steps to check the win, the lock and store path, refusal of
 * wrong-kind drops and pouring seat by seat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The dinner table (level 6) from Start to the win, and the rules it rests on.</summary>
public class DinnerTests
{
	/// <summary>
	/// Product id the store request must carry; the lock fact compares it with the recorded
	/// requests and passes it to ReportPurchase.
	/// </summary>
	const string Sku = "com.syrinia.mommyprincess.littlehelper.table";
	/// <summary>
	/// Y positions of the five items in each side bar, top to bottom; item n sits at Slots[n - 1],
	/// so Plate1 and Fork1 start at y 360, which is the home position the refusal fact expects them
	/// back at.
	/// </summary>
	static readonly float[] Slots = { 360, 255, 150, 45, -50 };
	/// <summary>
	/// Table positions where plate copies should land, indexed by seat minus one; Copy matches on
	/// exact equality, so these must be the very values the manager writes.
	/// </summary>
	static readonly Vector3[] PlateSeats = { new Vector3(-180, 151), new Vector3(180, 151), new Vector3(220, -10), new Vector3(-220, -10) };
	/// <summary>
	/// Filled maps a glass back to its seat by looking up its position here, so a glass standing
	/// anywhere else counts as seat 0.
	/// </summary>
	static readonly Vector3[] GlassSeats = { new Vector3(-135, 140), new Vector3(135, 140), new Vector3(-150, 50), new Vector3(150, 50) };
	/// <summary>
	/// LayForks also expects the copies at even indexes to keep x scale 1 and the others to be
	/// mirrored to -1.
	/// </summary>
	static readonly Vector3[] ForkSeats = { new Vector3(-170, 190), new Vector3(170, 190), new Vector3(-235, -50), new Vector3(235, -50) };
	/// <summary>
	/// Every named object by name; a second object registered under the same name replaces the
	/// first, and Wire resolves manager fields only through this map.
	/// </summary>
	readonly Dictionary<string, GameObject> o = new Dictionary<string, GameObject>();
	readonly DinnerCleanManage mgr;
	readonly ItemsDrag drag;
	readonly AudioSource effects;
	/// <summary>
	/// Third character; the win is checked through its Animator's CharBool.
	/// </summary>
	readonly GameObject girl;

	public DinnerTests()
	{
		Play.Reset();
		effects = Play.SoundEffects().GetComponent<AudioSource>();
		Transform canvas = Play.Obj("Canvas").transform, table = N("Table", canvas).transform;
		Transform glassItems = N("GlassItems", canvas).transform;
		// The two glass rows; glass k is read at row k / 2, child k % 2, so seats 1 and 2 land in
		// UpperSeats and seats 3 and 4 in LowerSeats.
		Play.Obj("UpperSeats", glassItems);
		Play.Obj("LowerSeats", glassItems);
		for (int i = 1; i <= 4; i++)
		{
			// Chairs start at (100 * i, -500) tagged NotMove; Open expects the tag to stay through
			// 5.9 of run time and to be cleared by 6.0.
			GameObject chair = N("Chair" + i, canvas, i * 100, -500, typeof(Image), typeof(Button));
			chair.tag = "NotMove";
			// Only Chair2 and Chair4 get a CanvasGroup; SetTable checks that Chair4's stops
			// blocking raycasts once the chairs are placed.
			if (i % 2 == 0) chair.AddComponent<CanvasGroup>();
		}
		Play.Hidden(N("ChairHint", canvas, -295, -150, typeof(Image)));
		N("FadeObj", canvas, 0, 0, typeof(Image), typeof(EasyTween));
		N("TransBg", canvas, 0, 0, typeof(Image));
		Play.Hidden(N("LockImage", canvas, 0, 0, typeof(Image), typeof(Button)));
		// The store popup starts hidden and at scale zero; the lock fact expects LockClicked to
		// bring it up.
		Play.Hidden(N("StorePopup", canvas, 0, 0, typeof(Image))).transform.localScale = Vector3.zero;
		Transform characters = N("CharacterParent", canvas).transform;
		for (int i = 1; i <= 3; i++) Play.Obj("Character" + i, characters, 886, -600, typeof(Image), typeof(Animator));
		girl = characters.GetChild(2).gameObject;
		foreach (string s in new[] { "PopupOpenSound", "PopupCloseSound", "TapSound", "HomeBtnSound", "PopupSound", "WinningSound" })
			N(s, canvas, 0, 0, typeof(AudioSource));
		foreach (string s in new[] { "homeBtn", "MusicBtn", "SoundBtn", "SettingBtn" }) N(s, canvas, -60, 300, typeof(Image), typeof(Button));
		Play.Hidden(N("loadLevelObj", canvas, 0, 0, typeof(Image)));
		N("ChadarParent", table);
		N("Panel", canvas);
		Play.Hidden(N("ChadarDoneBtn", canvas, 0, -300, typeof(Image), typeof(Button)));
		N("StarPar", canvas, 0, 0, typeof(ParticleSystem));
		foreach (string s in new[] { "AwesomePop", "GoodJobPopup", "HomepPop" }) Play.Hidden(N(s, canvas, 0, 0, typeof(Image)));
		N("finalPar1", canvas, 0, 0, typeof(ParticleSystem));
		N("finalPar2", canvas, 0, 0, typeof(ParticleSystem));
		N("ChadarSideBar", canvas, -150, -10000);
		string[] dishes = { "Candle1", "Candle2", "Noodles", "Soup", "Jug" };
		// Dishes stack 200 apart from y -8000, so the Jug, at index 4, sits at -8000 - 800 =
		// -8800, the position the refusal fact expects it to return to.
		for (int i = 0; i < dishes.Length; i++) Item(dishes[i], canvas, -150, -8000 - 200 * i);
		// Each candle's first child is its flame; the win checks that both flames end inactive.
		Play.Obj("Flame", o["Candle1"].transform, 0, 40, typeof(Image));
		Play.Obj("Flame", o["Candle2"].transform, 0, 40, typeof(Image));
		// JugArt is the Jug's first child; EachPourFillsTheGlassAtItsOwnSeat reads the fill sprite
		// jugFill1 to jugFill4 from it.
		Play.Obj("JugArt", o["Jug"].transform, 0, 0, typeof(Image));
		Play.Obj("JugShine", o["Jug"].transform, 0, 0, typeof(Image));
		Play.Obj("JugPour", o["Jug"].transform, -40, 0, typeof(ParticleSystem));
		string[] kinds = { "Plate", "Glass", "Fork" };
		for (int s = 0; s < 3; s++)
		{
			// Side bars go to x -150 and y -2000, -4000 and -6000 for Plate, Glass and Fork, so no
			// two share a position.
			Transform bar = N(kinds[s] + "SideBar", canvas, -150, -2000 * (s + 1)).transform;
			for (int n = 1; n <= 5; n++) Item(kinds[s] + n, bar, 0, Slots[n - 1]);
			// The Pref objects have no parent and are registered as prefabs below; their copies
			// are found on the table by the "(Clone)" suffix.
			N(kinds[s] + "Pref", null, 0, 0, typeof(Image));
		}
		// The juice child starts with its Image off; Filled counts a glass as poured only once
		// that Image is enabled.
		Play.Obj("Juice", o["GlassPref"].transform, 0, 0, typeof(Image)).GetComponent<Image>().enabled = false;
		foreach (string s in new[] { "ChadarClothes", "PlatePref", "GlassPref", "ForkPref" })
			Host.Prefab(s == "ChadarClothes" ? N(s, null, 0, 0, typeof(Image)) : o[s]);
		// Drop spots use "ForkKnife" where the items use "Fork"; Wire bridges the two spellings.
		var spots = new List<string> { "TransCandle1", "TransCandle2", "TransNoodles", "TransSoup" };
		foreach (string kind in new[] { "Plate", "Glass", "ForkKnife", "Jug" })
			for (int n = 1; n <= 4; n++) spots.Add("Trans" + kind + n);
		for (int i = 0; i < spots.Count; i++)
		{
			// Spots form a row 200 apart at y 3000, so no two boxes overlap. Each carries
			// DinnerItemCollision and starts hidden, and the steps expect the game to reveal each
			// kind's spots in turn.
			GameObject spot = o[spots[i]] = Play.Box(spots[i], table, -3000 + 200 * i, 3000, 10, typeof(DinnerItemCollision));
			// Only the glass spots get an Image; the refusal fact reads it to see that a spot is
			// still open.
			if (spots[i].StartsWith("TransGlass")) spot.AddComponent<Image>();
			Play.Hidden(spot);
		}
		mgr = N("SpriteObj", canvas, 0, 0, typeof(DinnerCleanManage)).GetComponent<DinnerCleanManage>();
		drag = Play.Obj("ItemsDrag", canvas, 0, 0, typeof(ItemsDrag)).GetComponent<ItemsDrag>();
		Wire(mgr);
		// Set after wiring, in child order, so Character[2] is the girl.
		mgr.Character = Enumerable.Range(0, 3).Select(i => characters.GetChild(i).gameObject).ToArray();
		// Each collision script is wired only after every spot exists, since its fields may name
		// any spot.
		foreach (string s in spots) Wire(o[s].GetComponent<DinnerItemCollision>());
	}

	GameObject N(string name, Transform parent, float x = 0, float y = 0, params Type[] components)
	{
		return o[name] = Play.Obj(name, parent, x, y, components);
	}

	void Item(string name, Transform parent, float x, float y) { o[name] = Play.Box(name, parent, x, y, 10, typeof(Image)); }

	/// <summary>Each public GameObject field gets the object of its name; each Sprite a blank one.</summary>
	void Wire(MonoBehaviour script)
	{
		// "jug" resolves to the Jug object, and TransFork plus a number resolves to TransForkKnife
		// plus that number. Any other field name must match a key in o exactly, or the lookup
		// throws.
		Play.Wire(script, field => o[field == "jug" ? "Jug" : field.Replace("TransFork", "TransForkKnife")]);
	}

	/// <summary>
	/// Yields the direct children of t in sibling order.
	/// </summary>
	static IEnumerable<Transform> Kids(Transform t) { return Enumerable.Range(0, t.childCount).Select(t.GetChild); }

	/// <summary>
	/// Returns null when the Image has no sprite, so a sprite comparison then fails rather than
	/// throws.
	/// </summary>
	static string SpriteOf(Component c) { return c.GetComponent<Image>().sprite?.name; }

	Transform Copy(string prefab, Vector3 seat)
	{
		// Single throws unless exactly one clone of the prefab stands at that seat, so a duplicate
		// copy fails the step as well.
		return Kids(o["Table"].transform).Single(t => t.name == prefab + "(Clone)" && t.localPosition == seat);
	}

	void Open()
	{
		// The purchase flag is set before any time passes, so the intro ends unlocked.
		PlayerPrefs.SetInt("isPurchasedTableScene", 1);
		// These two runs bracket the end of the intro: chairs are still tagged NotMove after 5.9
		// and free after 6.0.
		Host.Run(5.9f);
		Assert.Equal("NotMove", o["Chair1"].tag);
		Host.Run(0.1f);
		Assert.Equal("Untagged", o["Chair4"].tag);
		Assert.False(o["LockImage"].activeSelf);
		Assert.False(o["TransBg"].activeSelf);
	}

	void SetTable()
	{
		for (int i = 1; i <= 4; i++)
		{
			GameObject chair = o["Chair" + i];
			// Each chair is clicked through its Button with the manager's handler.
			Play.Click(chair, () => mgr.ChairButton(chair));
		}
		Host.Run(1f);
		Assert.Equal(new Vector3(-295, -77), o["Chair1"].transform.localPosition);
		Assert.False(o["Chair4"].GetComponent<CanvasGroup>().blocksRaycasts);
		Assert.Equal(100, o["ChadarSideBar"].transform.localPosition.x);

		// Two cloths are chosen one after the other; Assert.Single then shows that only the last
		// choice, cloth 5, remains.
		mgr.ChadarClicked(3);
		Host.Run(0.5f);
		mgr.ChadarClicked(5);
		Host.Run(0.5f);
		Transform cloth = Assert.Single(Kids(o["ChadarParent"].transform));
		Assert.Equal("Dinner_clean_Screen/chadar-5", SpriteOf(cloth));
		Assert.True(o["StarPar"].GetComponent<ParticleSystem>().isPlaying);
		GameObject done = o["ChadarDoneBtn"];
		Assert.True(done.activeSelf);
		// Done disables its own button, slides the cloth bar back to x -150 and brings the dish
		// bar in to x 100.
		Play.Click(done, () => mgr.ChadarDoneButton(done));
		Host.Run(1f);
		Assert.False(done.GetComponent<Button>().interactable);
		Assert.Equal(-150, o["ChadarSideBar"].transform.localPosition.x);
		Assert.Equal(100, o["Candle1"].transform.localPosition.x);
	}

	void ServeDishes()
	{
		// The waits between drags vary from 0.6 to 1.2 and are at least as long as each placement
		// takes before the next drag.
		Play.Drag(drag, o["Candle1"], o["TransCandle1"]);
		Host.Run(1f);
		Play.Drag(drag, o["Candle2"], o["TransCandle2"]);
		Host.Run(1.2f);
		Play.Drag(drag, o["Noodles"], o["TransNoodles"]);
		Host.Run(1.2f);
		Play.Drag(drag, o["Soup"], o["TransSoup"]);
		Host.Run(0.6f);
		Transform table = o["Table"].transform;
		// Each served dish is reparented under the table at a fixed position.
		foreach (var (dish, at) in new[] { ("Candle1", new Vector3(-200, 100)), ("Candle2", new Vector3(200, 100)), ("Noodles", new Vector3(0, 150)), ("Soup", new Vector3(0, 65)) })
		{
			Assert.Same(table, o[dish].transform.parent);
			Assert.Equal(at, o[dish].transform.localPosition);
		}
		// The plate spots open only once all four dishes are on the table.
		Assert.True(o["TransPlate4"].activeSelf);
	}

	/// <summary>Item n+1 of the kind onto spot n of each seat.</summary>
	void Lay(string item, string spot)
	{
		// Item 1 of each kind stays in its bar, where the refusal fact later uses Plate1, Glass1
		// and Fork1.
		for (int n = 1; n <= 4; n++) Play.Drag(drag, o[item + (n + 1)], o[spot + n]);
		Host.Run(1.4f);
		for (int n = 2; n <= 5; n++) Assert.True(o[item + n].GetComponent<Image>().enabled);
	}

	void LayPlates()
	{
		Lay("Plate", "TransPlate");
		// Seat k + 1 gets the sprite of item k + 2, so seat 1 shows plate-2.
		for (int k = 0; k < 4; k++) Assert.Equal("Dinner_clean_Screen/plate-" + (k + 2), SpriteOf(Copy("PlatePref", PlateSeats[k])));
		Assert.True(o["TransGlass4"].activeSelf);
	}

	void LayGlasses()
	{
		Lay("Glass", "TransGlass");
		for (int k = 0; k < 4; k++)
		{
			Transform glass = o["GlassItems"].transform.GetChild(k / 2).GetChild(k % 2);
			Assert.Equal(GlassSeats[k], glass.localPosition);
			Assert.Equal("Dinner_clean_Screen/Glass-" + (k + 2), SpriteOf(glass));
			// A laid glass shows no juice until it is poured.
			Assert.False(glass.GetChild(0).GetComponent<Image>().enabled);
		}
		Assert.True(o["TransForkKnife4"].activeSelf);
	}

	void LayForks()
	{
		Lay("Fork", "TransForkKnife");
		for (int k = 0; k < 4; k++)
		{
			Transform fork = Copy("ForkPref", ForkSeats[k]);
			Assert.Equal("Dinner_clean_Screen/Fork-Knife-" + (k + 2), SpriteOf(fork));
			// Seats 1 and 3 keep scale 1, while seats 2 and 4 are mirrored.
			Assert.Equal(k % 2 == 0 ? 1 : -1, fork.localScale.x);
		}
		Assert.True(o["TransJug4"].activeSelf);
	}

	void Pour(int seat)
	{
		Play.Drag(drag, o["Jug"], o["TransJug" + seat]);
		// Each pour is given 3.2 of run time to finish before the next drag.
		Host.Run(3.2f);
	}

	/// <summary>The seats whose glass shows juice, found by where the glass stands.</summary>
	int[] Filled()
	{
		// A glass whose position is not in GlassSeats gets IndexOf -1, which becomes seat 0; the
		// result is sorted, so pour order does not matter.
		return (from row in Kids(o["GlassItems"].transform)
				from glass in Kids(row)
				where glass.GetChild(0).GetComponent<Image>().enabled
				select Array.IndexOf(GlassSeats, glass.localPosition) + 1).OrderBy(s => s).ToArray();
	}

	[Fact]
	public void BoughtTableIsLaidServedAndPouredToTheWin()
	{
		Open();
		SetTable();
		ServeDishes();
		LayPlates();
		LayGlasses();
		LayForks();
		// Seats are poured in order 1 to 4 here; the last fact pours them out of order.
		for (int seat = 1; seat <= 4; seat++) Pour(seat);
		Assert.Equal(new[] { 1, 2, 3, 4 }, Filled());
		Assert.True(o["TransBg"].activeSelf);
		// Right after the last pour, Candle2's flame is already out, while Candle1's is checked
		// only after the popup.
		Assert.False(o["Candle2"].transform.GetChild(0).gameObject.activeSelf);
		// HomepPop appears between 4.5 and 4.7 after the last pour, and exactly one of AwesomePop
		// and GoodJobPopup shows with it.
		Host.Run(4.5f);
		Assert.True(girl.GetComponent<Animator>().GetBool("CharBool"));
		Assert.False(o["HomepPop"].activeSelf);
		Host.Run(0.2f);
		Assert.True(o["HomepPop"].activeSelf);
		Assert.False(o["Candle1"].transform.GetChild(0).gameObject.activeSelf);
		Assert.True(o["PopupSound"].GetComponent<AudioSource>().isPlaying);
		Assert.True(o["finalPar1"].GetComponent<ParticleSystem>().isPlaying && o["finalPar2"].GetComponent<ParticleSystem>().isPlaying);
		Assert.NotEqual(o["AwesomePop"].activeSelf, o["GoodJobPopup"].activeSelf);
		// The interstitial is requested only 0.3 after the popup, with the value 2.
		Assert.Empty(ConsoliAds.Instance.interstitials);
		Host.Run(0.3f);
		Assert.True(o["WinningSound"].GetComponent<AudioSource>().isPlaying);
		Assert.Equal(new[] { 2 }, ConsoliAds.Instance.interstitials);
		// All four table counters must be back to zero after the win.
		Assert.Equal(0, StaticVariables.PlateOnTableCount + StaticVariables.GlassOnTableCount + StaticVariables.ForkOnTableCount + StaticVariables.JuiceJugCount);
	}

	[Fact]
	public void LockShowsAndStaysUntilTheTableIsBoughtThenHidesAndClosesTheStore()
	{
		// Without a purchase, the lock and the blocker show after the intro.
		Host.Run(7f);
		Assert.True(o["LockImage"].activeSelf);
		Assert.True(o["TransBg"].activeSelf);
		mgr.LockClicked();
		Host.Run(0.5f);
		Assert.True(o["StorePopup"].activeSelf);
		mgr.TableInAppClick();
		// Requesting the purchase records the id but leaves the scene locked.
		Assert.Equal(new[] { Sku }, GSSAndroidInApp.AndroidInAppPurchases.Requests);
		Host.Run(1f);
		Assert.True(o["LockImage"].activeSelf);
		Assert.True(o["TransBg"].activeSelf);

		// Only the reported purchase stores the flag and hides the lock and blocker at once; the
		// store popup closes within 0.7.
		GSSAndroidInApp.AndroidInAppPurchases.ReportPurchase(Sku);
		Assert.Equal(1, PlayerPrefs.GetInt("isPurchasedTableScene"));
		Assert.False(o["LockImage"].activeSelf);
		Assert.False(o["TransBg"].activeSelf);
		Host.Run(0.7f);
		Assert.False(o["StorePopup"].activeSelf);
	}

	[Fact]
	public void SpecialOfferAloneHidesLockAndBlockerAfterTheIntro()
	{
		// The special-offer flag alone unlocks this scene.
		PlayerPrefs.SetInt("isPurchasedSpecialOffer", 1);
		Host.Run(7f);
		Assert.False(o["LockImage"].activeSelf);
		Assert.False(o["TransBg"].activeSelf);
	}

	[Fact]
	public void ItemDroppedOnASpotOfAnotherKindIsNotTaken()
	{
		Open();
		SetTable();
		ServeDishes();
		LayPlates();
		// Three wrong-kind drops on glass spots: a plate, a fork and the jug.
		Play.Drag(drag, o["Plate1"], o["TransGlass1"]);
		Play.Drag(drag, o["Fork1"], o["TransGlass2"]);
		Play.Drag(drag, o["Jug"], o["TransGlass3"]);
		Host.Run(1f);
		for (int n = 1; n <= 3; n++)
		{
			GameObject spot = o["TransGlass" + n];
			// Every refused spot keeps its Image and collider enabled, so it can still take a
			// glass.
			Assert.True(spot.GetComponent<Image>().enabled && spot.GetComponent<BoxCollider2D>().enabled);
		}
		Assert.All(Kids(o["GlassItems"].transform), row => Assert.Equal(0, row.childCount));
		foreach (string item in new[] { "Plate1", "Fork1" })
		{
			Assert.True(o[item].GetComponent<Image>().enabled);
			Assert.Equal("Untagged", o[item].tag);
			// Refused items return untagged to their slot at y 360, and the Jug returns to its
			// stack position at -8800.
			Assert.Equal(new Vector3(0, 360), o[item].transform.localPosition);
		}
		Assert.Equal(new Vector3(-150, -8800), o["Jug"].transform.localPosition);
		// A refusal plays the ToolBack clip.
		Assert.Contains(effects.oneShots, c => c.name == "ToolBack");

		// The right kind is then accepted on the same spot: Glass1 hides the spot's Image and
		// shows sprite Glass-1 in the first row.
		Play.Drag(drag, o["Glass1"], o["TransGlass1"]);
		Host.Run(0.4f);
		Assert.False(o["TransGlass1"].GetComponent<Image>().enabled);
		Assert.Equal("Dinner_clean_Screen/Glass-1", SpriteOf(o["GlassItems"].transform.GetChild(0).GetChild(0)));
	}

	[Fact]
	public void EachPourFillsTheGlassAtItsOwnSeat()
	{
		Open();
		SetTable();
		ServeDishes();
		LayPlates();
		LayGlasses();
		LayForks();
		// Pours go out of seat order to prove each one fills the glass at its own seat, not the
		// next empty one.
		int[] order = { 3, 1, 4, 2 };
		for (int n = 1; n <= 4; n++)
		{
			Pour(order[n - 1]);
			Assert.Equal(order.Take(n).OrderBy(s => s), Filled());
			Transform glass = Kids(o["GlassItems"].transform).SelectMany(Kids).Single(g => g.localPosition == GlassSeats[order[n - 1] - 1]);
			// The juice sprite is named from the seat (seat 3 gives Glass-4-1), while the jug
			// sprite counts pours (the first pour gives jugFill1 whatever the seat).
			Assert.Equal("Dinner_clean_Screen/Glass-" + (order[n - 1] + 1) + "-1", SpriteOf(glass.GetChild(0)));
			Assert.Equal("Dinner_clean_Screen/jugFill" + n, SpriteOf(o["Jug"].transform.GetChild(0)));
		}
		Assert.Contains(effects.oneShots, c => c.name == "JugJuice");
	}
}
