/*
 * Builds a room scene in code (a canvas holding the manager, hidden hints and popups, sounds,
 * draggable items and box-collider targets) and wires every manager, collision and drag
 * component's fields to those objects by name. It then plays the scene with drags, strokes and
 * clicks, asserting state after timed runs. The constructor resets Play and then builds, so each
 * test starts on its own scene. Garbage, Bin and ClothAndTable must run in that order, because
 * each asserts the state the next one starts from. The home test calls Build a second time to show
 * that a new play starts with whole stains.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>RoomCleanup (level 3) from its Start to the win.</summary>
public class RoomTests
{
	/// <summary>
	/// Every built object, keyed by name. Make and Box register into it and the wiring lookup reads
	/// from it, so a field is filled only if its name, or its Alias entry, is a key here.
	/// </summary>
	Dictionary<string, GameObject> o;
	RoomCleanManage room;
	AudioSource fx;

	/// <summary>
	/// Maps a component field name to the object it should receive when the two names differ. For
	/// example, both SpriteObj and ScriptObj resolve to Manager. A field with no entry looks up its
	/// own name.
	/// </summary>
	static readonly Dictionary<string, string> Alias = new Dictionary<string, string> {
		["SpriteObj"] = "Manager", ["ScriptObj"] = "Manager", ["ShopperOpen"] = "Shopper", ["DustBin"] = "Dustbin",
		["CleaningCloth"] = "DirtCleanCloth", ["moptoStandHint"] = "MopToStandHint", ["DirtHint1"] = "Dirt1Hint",
		["DirtHint2"] = "Dirt2Hint", ["DirtHint3"] = "Dirt3Hint", ["DirtHint4"] = "Dirt4Hint" };

	public RoomTests() { Play.Reset(); Build(); }

	/// <summary>
	/// A second Make or Box with the same name replaces the entry in o. Off and Hit read a
	/// BoxCollider2D and are only used here on objects made with Box.
	/// </summary>
	GameObject Make(string name, Transform parent, float x, float y, params Type[] c) { return o[name] = Play.Obj(name, parent, x, y, c); }
	GameObject Box(string name, Transform parent, float x, float y, params Type[] c) { return o[name] = Play.Box(name, parent, x, y, 10, c); }
	void Off(string name) { o[name].GetComponent<BoxCollider2D>().enabled = false; }

	void Build()
	{
		// o is replaced rather than cleared, so after the second Build every helper reads the
		// newly built objects.
		o = new Dictionary<string, GameObject>();
		// Heard searches this source's oneShots, so every clip played through SoundEffects can be
		// checked by name.
		fx = Play.SoundEffects().GetComponent<AudioSource>();
		Transform c = Play.Obj("Canvas").transform;
		Type img = typeof(Image), gic = typeof(GarbageItemCollision), drag = typeof(ItemsDrag), ps = typeof(ParticleSystem);
		// room is kept so the tests can set Character and call its button handlers directly.
		room = Make("Manager", c, 0, 0, typeof(RoomCleanManage)).GetComponent<RoomCleanManage>();
		// These start hidden at y 400. The Obj7 test expects GarbageToShopperHint back at (0, 400)
		// once a drag begins.
		foreach (string n in new[] { "GarbageToShopperHint", "ShopperPointHint", "ShopperDropHint", "Dirt1Hint", "Dirt2Hint", "Dirt3Hint", "Dirt4Hint",
			"TableDirtHint", "TableDropHint", "MopToBucketHint", "MopToStandHint", "pressMobHint", "TableBackHint", "loadLevelObj", "HomepPop", "LockImage" })
			Play.Hidden(Make(n, c, 0, 400));
		// Both popups are children of HomepPop and On reads activeInHierarchy, so neither counts
		// as on until HomepPop is shown.
		foreach (string n in new[] { "AwesomePop", "GoodJobPopup" }) Play.Hidden(Make(n, o["HomepPop"].transform, 0, 0));
		Make("TransBg", c, 0, 0);
		Make("FadeObj", c, 0, 0, typeof(EasyTween));
		foreach (string n in new[] { "homeBtn", "SettingBtn" }) Make(n, c, -60, 300, typeof(Button));
		foreach (string n in new[] { "MusicBtn", "SoundBtn" }) Make(n, c, -60, 300, img);
		foreach (string n in new[] { "TapSound", "HomeBtnSound", "PopupSound", "WinningSound", "VacumeCleaner", "WaterDripping" }) Make(n, c, 0, 0, typeof(AudioSource));
		foreach (string n in new[] { "finalPar1", "finalPar2" }) Make(n, c, 0, 0, ps);
		Transform chars = Make("CharacterParent", c, 0, 0).transform;
		// The tests read only the third character's Animator, checking StartAnim after the intro
		// and CharBool at the win.
		room.Character = new GameObject[3];
		for (int i = 0; i < 3; i++) room.Character[i] = Make("Character" + (i + 1), chars, 886, -600, typeof(Animator));

		// Obj1 to Obj8 sit at x -460 to -180 in steps of 40. Obj7 is at -500 + 40 * 7 = -220, y
		// 300, which is where the Obj7 test expects it to return after a short drop.
		for (int i = 1; i <= 8; i++) Box("Obj" + i, c, -500 + 40 * i, 300, img, drag);
		// ShopperClose is built hidden at the Shopper's spot; after all eight items go in, Shopper
		// hides and ShopperClose appears.
		Make("ShopperPar", Box("Shopper", c, 240, -50, img, gic).transform, 0, 0, ps);
		Play.Hidden(Box("ShopperClose", c, 240, -50, img, drag));
		// Dustbin starts at x -700, and Garbage asserts that it has moved to (-400, 0).
		Make("Lid", Box("Dustbin", c, -700, 0, gic).transform, 0, 40);
		Box("DirtCleanCloth", c, -700, 100, img, drag);
		for (int i = 1; i <= 4; i++) Box("Dirt" + i, c, -300 + 100 * i, 200, img, gic);
		Box("TableDirt", c, 200, 200, img, gic);
		// Table starts tagged NotMove with its ItemsDrag disabled.
		Box("Table", c, 300, 100, img, drag).tag = "NotMove";
		o["Table"].GetComponent<ItemsDrag>().enabled = false;
		// TableCollider2 overlaps the table's starting spot (300, 100) and its collider starts
		// off. The last drag returns the table onto it, and the win asserts (300, 100).
		Box("TableCollider2", c, 300, 100, gic);
		// After the table is dropped here, its x is asserted as 115.
		Box("TableCollisionObj", c, 115, 145, gic);
		Box("CleaningMachine", c, -700, -100, img, drag);
		// Dirt5 to Dirt10 run from x -700 + 500 = -200 to -700 + 1000 = 300.
		for (int i = 5; i <= 10; i++) Box("Dirt" + i, c, -700 + 100 * i, -150, img, gic);
		// The Bucket parent starts at x -1000 and carries Bucket1, Bucket2, mop and MopStand. It
		// is asserted at x 0 after the machine step.
		Transform b = Make("Bucket", c, -1000, 0).transform;
		Box("Bucket1", b, -380, -20, gic);
		Make("Bucket2", b, -300, -20, img);
		Make("mopPar", Box("mop", b, -200, 50, img, drag).transform, 0, 0, ps);
		// Nested from outside in: MopStand, then mopStand (the drop target), then the hidden,
		// draggable mopStand2.
		Play.Hidden(Box("mopStand2", Box("mopStand", Make("MopStand", b, -85, -210).transform, 0, 0, img, gic).transform, 0, 0, img, drag));
		// mop2 is hidden, tagged NotMove and also a Button; it is pressed through Mop2Pressed.
		Play.Hidden(Box("mop2", b, -374, 150, img, typeof(Button), drag)).tag = "NotMove";
		Make("mop2Par", o["mop2"].transform, 0, 0, ps);
		for (int i = 1; i <= 2; i++)
		{
			// MopWaterColl1 and MopWaterColl2 sit at x 0 and 150, each with a MopWater child at
			// scale 0.2. MopWater1 is asserted at scale 1 once mopStand2 has touched both.
			Box("MopWater" + i, Box("MopWaterColl" + i, c, -150 + 150 * i, -300, gic).transform, 0, 0, gic).transform.localScale = Vector3.one * 0.2f;
			// The MopWater colliders start off and are asserted on after mop2 goes back to the
			// stand.
			Off("MopWater" + i);
		}
		// CleaningMachine's collider is asserted on after the table move.
		Off("TableCollider2"); Off("CleaningMachine");

		// Wiring runs last so that every name is already in o; an unknown name wires to null.
		foreach (GameObject go in o.Values)
			foreach (Component s in new Component[] { go.GetComponent<RoomCleanManage>(), go.GetComponent<GarbageItemCollision>(), go.GetComponent<ItemsDrag>() })
				if (s != null)
					Play.Wire((MonoBehaviour)s, field => o.TryGetValue(Alias.TryGetValue(field, out string n) ? n : field, out GameObject v) ? v : null);
	}

	ItemsDrag D(string n) { return o[n].GetComponent<ItemsDrag>(); }
	RectTransform R(string n) { return (RectTransform)o[n].transform; }
	float Alpha(string n) { return o[n].GetComponent<Image>().canvasRenderer.GetAlpha(); }
	bool On(string n) { return o[n].activeInHierarchy; }
	bool Hit(string n) { return o[n].GetComponent<BoxCollider2D>().enabled; }
	bool Sounding(string n) { return o[n].GetComponent<AudioSource>().isPlaying; }
	bool Heard(string clip) { return fx.oneShots.Exists(a => a.name == clip); }

	void DragTo(string item, string target)
	{
		// The 0.3 s run lets whatever the drop starts take effect before the caller asserts.
		Play.Drag(D(item), o[item], o[target]);
		Host.Run(0.3f);
	}

	void Move(string item, Vector3 at)
	{
		// Each move is followed by one frame, so the contact at the new position is handled before
		// the next move.
		Input.mousePosition = at;
		D(item).Drag(R(item));
		Host.Frame();
	}

	/// <summary>One drag rubbing the item on the stain and off again, until the stain's box goes off or the strokes run out.</summary>
	void Rub(string item, string stain, int strokes = 20)
	{
		// Every stroke goes onto the stain and back home, so each stroke is a fresh contact. As
		// StainFadesOneStepPerNewContact shows, each contact lowers the alpha by 0.1, so a whole
		// stain goes off after 10 strokes, within the default of 20.
		Vector3 home = o[item].transform.position;
		D(item).BeginDrag(R(item));
		for (int n = 0; n < strokes && Hit(stain); n++) { Move(item, o[stain].transform.position); Move(item, home); }
		D(item).EndDrag(R(item));
		Host.Run(0.3f);
	}

	void Wiped(string item, params string[] stains)
	{
		foreach (string s in stains)
		{
			Rub(item, s);
			// A stain counts as wiped when its collider is off and its alpha is within 0.001 of
			// zero.
			Assert.False(Hit(s));
			Assert.InRange(Alpha(s), -0.001f, 0.001f);
		}
	}

	void Garbage()
	{
		Host.Run(6.5f);
		Assert.False(On("TransBg"));
		Assert.True(room.Character[2].GetComponent<Animator>().GetBool("StartAnim"));
		// All eight items go to Shopper. ShopperClose stays hidden until the 2.9 s run, after
		// which Shopper is off.
		for (int i = 1; i <= 8; i++) DragTo("Obj" + i, "Shopper");
		Assert.True(Heard("GarbageInBin"));
		Assert.False(On("ShopperClose"));
		Host.Run(2.9f);
		Assert.False(On("Shopper"));
		Assert.True(On("ShopperClose") && On("ShopperDropHint"));
		Assert.Equal(new Vector3(-400, 0, 0), o["Dustbin"].transform.localPosition);
	}

	void Bin()
	{
		// Dropping the bag reparents it to Dustbin. 2.2 s later it is scaled to zero and the dirt
		// hints appear.
		DragTo("ShopperClose", "Dustbin");
		Assert.False(On("ShopperDropHint"));
		Assert.Same(o["Dustbin"].transform, o["ShopperClose"].transform.parent);
		Assert.True(Heard("GarbageDustbin"));
		Host.Run(2.2f);
		Assert.Equal(Vector3.zero, o["ShopperClose"].transform.localScale);
		Assert.True(On("Dirt1Hint") && On("Dirt4Hint") && On("TableDirtHint"));
		Assert.Equal(new Vector3(-400, 100, 0), o["DirtCleanCloth"].transform.localPosition);
	}

	void ClothAndTable()
	{
		// The five stains are wiped in this order; each wipe moves the hint on.
		Wiped("DirtCleanCloth", "Dirt1", "Dirt2", "Dirt3", "Dirt4", "TableDirt");
		Assert.False(On("Dirt1Hint") || On("Dirt2Hint") || On("Dirt3Hint") || On("Dirt4Hint") || On("TableDirtHint"));
		Host.Run(2.2f);
		Assert.True(On("TableDropHint"));
		// The cloth moves aside to x -900 after the 2.2 s run.
		Assert.Equal(-900, o["DirtCleanCloth"].transform.localPosition.x);
		DragTo("Table", "TableCollisionObj");
		Assert.False(On("TableDropHint"));
		Assert.Equal(115, o["Table"].transform.localPosition.x);
		Assert.True(Heard("TableColl"));
		Host.Run(2f);
		Assert.True(Sounding("VacumeCleaner"));
		Assert.True(Hit("CleaningMachine"));
	}

	[Fact]
	public void RoomPlaysFromStartThroughEveryStepToTheWin()
	{
		Garbage();
		Bin();
		ClothAndTable();
		// The machine wipes Dirt5 to Dirt10, which stops the vacuum sound, and the bucket slides
		// in 2.5 s later.
		Wiped("CleaningMachine", "Dirt5", "Dirt6", "Dirt7", "Dirt8", "Dirt9", "Dirt10");
		Assert.False(Sounding("VacumeCleaner"));
		Host.Run(2.5f);
		Assert.True(On("MopToBucketHint"));
		Assert.Equal(0, o["Bucket"].transform.localPosition.x);

		DragTo("mop", "Bucket1");
		Assert.False(On("MopToBucketHint"));
		Host.Run(1.8f);
		Assert.Equal("Room_Clean_Screen/room_screens_other/mop_2", o["mop"].GetComponent<Image>().sprite.name);
		Assert.True(o["mopPar"].GetComponent<ParticleSystem>().isPlaying && Sounding("WaterDripping") && On("MopToStandHint"));
		DragTo("mop", "mopStand");
		Assert.False(Sounding("WaterDripping") || On("MopToStandHint"));
		Assert.Equal(Vector3.zero, o["mop"].transform.localScale);
		Assert.False(o["mopStand"].GetComponent<Image>().enabled);
		Assert.True(On("mopStand2"));

		// mopStand2 must touch both MopWaterColl targets before MopWater1 reaches full scale; mop2
		// appears within 1.1 s.
		DragTo("mopStand2", "MopWaterColl1");
		DragTo("mopStand2", "MopWaterColl2");
		Assert.Equal(Vector3.one, o["MopWater1"].transform.localScale);
		Assert.False(On("mop2"));
		Host.Run(1.1f);
		Assert.True(On("mop2") && On("pressMobHint"));
		Assert.False(o["mopStand2"].GetComponent<Image>().enabled);
		// The click is routed to room.Mop2Pressed with mop2, which disables the button and shows
		// MopToStandHint.
		Play.Click(o["mop2"], () => room.Mop2Pressed(o["mop2"]));
		Host.Run(0.5f);
		Assert.False(On("pressMobHint") || o["mop2"].GetComponent<Button>().interactable);
		Assert.True(On("MopToStandHint") && Heard("SequeezeTowel"));
		DragTo("mop2", "mopStand");
		Assert.True(o["mopStand2"].GetComponent<Image>().enabled && Hit("MopWater1") && Hit("MopWater2"));

		DragTo("mopStand2", "MopWater1");
		DragTo("mopStand2", "MopWater2");
		Host.Run(0.3f);
		Assert.Equal(Vector3.zero, o["MopWater2"].transform.localScale);
		Assert.True(On("TableBackHint") && Hit("Table"));
		// DirtCount is 5 here and is asserted 0 after the win.
		Assert.Equal(5, StaticVariables.DirtCount);

		// Play.Drag is called without the 0.3 s run, so TransBg is checked at the moment of the
		// drop.
		Play.Drag(D("Table"), o["Table"], o["TableCollider2"]);
		Assert.False(On("TableBackHint"));
		Assert.True(On("TransBg"));
		// HomepPop stays hidden through 4.7 s and shows within the next 0.1 s.
		Host.Run(4.7f);
		Assert.False(On("HomepPop"));
		Assert.Equal(new Vector3(300, 100, 0), o["Table"].transform.localPosition);
		Assert.True(room.Character[2].GetComponent<Animator>().GetBool("CharBool"));
		Host.Run(0.1f);
		// The != check holds only when exactly one of the two popups is on.
		Assert.True(On("HomepPop") && On("AwesomePop") != On("GoodJobPopup"));
		Assert.True(Sounding("PopupSound") && o["finalPar1"].GetComponent<ParticleSystem>().isPlaying && o["finalPar2"].GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal(0, StaticVariables.DirtCount);
		Assert.Empty(ConsoliAds.Instance.interstitials);
		Host.Run(0.3f);
		Assert.True(Sounding("WinningSound"));
		// WinningSound and a single interstitial recorded with 2 follow within 0.3 s of the popup.
		Assert.Equal(new[] { 2 }, ConsoliAds.Instance.interstitials);
	}

	[Fact]
	public void Obj7HintStopsWhileDraggedAndStartsAgainWhenDroppedShort()
	{
		// The hint is on by 7.6 s. Beginning the drag hides it and returns it to (0, 400); it
		// stays off while the item is held for 3 s.
		GameObject hint = o["GarbageToShopperHint"];
		Host.Run(7.6f);
		Assert.True(hint.activeSelf);
		D("Obj7").BeginDrag(R("Obj7"));
		Assert.False(hint.activeSelf);
		Assert.True(On("ShopperPointHint"));
		Assert.Equal(new Vector3(0, 400, 0), hint.transform.localPosition);
		Move("Obj7", new Vector3(0, 50, 0));
		Host.Run(3f);
		Assert.False(hint.activeSelf);
		// Dropped at (0, 50), short of Shopper, Obj7 returns to (-220, 300), and the hint
		// reappears between 1.4 and 1.6 s after the drop.
		D("Obj7").EndDrag(R("Obj7"));
		Assert.False(On("ShopperPointHint"));
		Host.Run(1.4f);
		Assert.False(hint.activeSelf);
		Assert.Equal(new Vector3(-220, 300, 0), o["Obj7"].transform.localPosition);
		Host.Run(0.2f);
		Assert.True(hint.activeSelf);
	}

	[Fact]
	public void StainFadesOneStepPerNewContact()
	{
		Garbage();
		Bin();
		Vector3 home = o["DirtCleanCloth"].transform.position;
		D("DirtCleanCloth").BeginDrag(R("DirtCleanCloth"));
		Move("DirtCleanCloth", o["Dirt1"].transform.position);
		// One contact takes Dirt1 from 1 to 0.9, and staying on it for 1 s does not fade it
		// further.
		Assert.Equal(0.9f, Alpha("Dirt1"), 4);
		Host.Run(1f);
		Assert.Equal(0.9f, Alpha("Dirt1"), 4);
		Move("DirtCleanCloth", home);
		Move("DirtCleanCloth", o["Dirt1"].transform.position);
		Assert.Equal(0.8f, Alpha("Dirt1"), 4);
		// Dirt5 stays at 1, so touching it during the cloth step has no effect.
		Move("DirtCleanCloth", o["Dirt5"].transform.position);
		Assert.Equal(1f, Alpha("Dirt5"));
		D("DirtCleanCloth").EndDrag(R("DirtCleanCloth"));
		Host.Run(0.3f);

		// Seven more strokes take 0.8 down to 0.1 (0.8 - 7 * 0.1). The collider is still on, and
		// the next stroke turns it off and moves the hint to Dirt2.
		Rub("DirtCleanCloth", "Dirt1", 7);
		Assert.Equal(0.1f, Alpha("Dirt1"), 4);
		Assert.True(Hit("Dirt1") && On("Dirt1Hint"));
		Rub("DirtCleanCloth", "Dirt1", 1);
		Assert.False(Hit("Dirt1") || On("Dirt1Hint"));
		Assert.True(On("Dirt2Hint"));
		Assert.Equal(1f, Alpha("Dirt2"));
		Assert.NotEqual("NotMove", o["DirtCleanCloth"].tag);
	}

	[Fact]
	public void HomeWhileDirt6IsPartWipedStartsTheNextPlayWithDirt6Whole()
	{
		Garbage();
		Bin();
		ClothAndTable();
		// Three strokes take Dirt6 to 0.7 before home is clicked; LevelSelection is requested 1.25
		// s later.
		Rub("CleaningMachine", "Dirt6", 3);
		Assert.Equal(0.7f, Alpha("Dirt6"), 4);
		Play.Click(o["homeBtn"], () => room.HomeButtonClick(R("homeBtn")));
		Assert.True(On("loadLevelObj"));
		Host.Run(1.25f);
		Assert.Equal("LevelSelection", Host.LevelRequested);
		Assert.Null(GameObject.Find("Dirt6"));

		// After rebuilding, one stroke gives 0.9, not 0.6, so earlier progress is not carried
		// over. Eight more strokes reach 0.1 with the collider still on, and the tenth turns it
		// off.
		Build();
		Garbage();
		Bin();
		ClothAndTable();
		Rub("CleaningMachine", "Dirt6", 1);
		Assert.Equal(0.9f, Alpha("Dirt6"), 4);
		Rub("CleaningMachine", "Dirt6", 8);
		Assert.True(Hit("Dirt6"));
		Rub("CleaningMachine", "Dirt6", 1);
		Assert.False(Hit("Dirt6"));
	}
}
