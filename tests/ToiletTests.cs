/*
 * Builds the toilet scene in code (hidden hints and popups, sounds, images, collision targets and
 * draggable tools) and wires the ToiletItemCollision and ToiletCleanManage fields to those objects
 * by name. It then plays the scene with drags, strokes and clicks. ToMob and ToPump run in order,
 * each asserting what the next step relies on: paper to the garbage, new paper to the stand, floor
 * spots mopped then dried, and the pump placed. The full test continues through the pump, flush,
 * liquid, brush and shower steps to the win. Other tests pin down fading per contact, the flush
 * lock, and the settings, sound, music and home buttons.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The toilet scene from its intro to the win, and the play scenes' settings on its manager.</summary>
public class ToiletTests
{
	/// <summary>
	/// Objects keyed by GameObject name through Add; both the wiring lookup and the helpers read
	/// from here.
	/// </summary>
	readonly Dictionary<string, GameObject> o = new Dictionary<string, GameObject>();
	readonly ToiletCleanManage m;
	/// <summary>
	/// Maps a field name to the object name where the two differ, for example Pump to pump and
	/// SpriteObj to GameManager.
	/// </summary>
	static readonly Dictionary<string, string> alias = new Dictionary<string, string> {
		{ "NewTissuePaper", "NewPaper" }, { "Pump", "pump" }, { "TissueHint", "ToiletPaperHint" }, { "SpriteObj", "GameManager" },
		{ "waterDrops1", "WaterDrops1" }, { "waterDrops2", "WaterDrops2" }, { "waterDrops3", "WaterDrops3" } };

	public ToiletTests()
	{
		Play.Reset();
		Play.SoundEffects();
		// BackgroundMusic is started here but left out of o; the music test finds it by name and
		// watches it stop and start.
		Play.Obj("BackgroundMusic", null, 0, 0, typeof(AudioSource)).GetComponent<AudioSource>().Play();
		Transform canvas = Play.Obj("Canvas").transform;
		foreach (string n in Names("ToiletPaperHint newTissueHint floorhint1 floorhint2 floorhint3 ToiletPumpHint FlushHint DirtHint1 DirtHint2 DirtHint3 DirtHint4 BlueWater HomepPop AwesomePop GoodJobPopup loadLevelObj"))
			Add(Play.Hidden(Play.Obj(n, canvas)));
		foreach (string n in Names("TapSound HomeBtnSound PopupSound WinningSound"))
			Add(Play.Obj(n, canvas, 0, 0, typeof(AudioSource)));
		foreach (string n in Names("finalPar1 finalPar2"))
			Add(Play.Obj(n, canvas, 0, 0, typeof(ParticleSystem)));
		// These images start at x -60. In the settings test, homeBtn, MusicBtn and SoundBtn slide
		// to -140, -210 and -280.
		foreach (string n in Names("waterDirt MusicBtn SoundBtn ToiletDirt1 ToiletDirt2 ToiletDirt3 ToiletDirt4 ToiletDirt5 ToiletDirt6 ToiletDirt7 liquidCleaner1 liquidCleaner2 liquidCleaner3 liquidCleaner4"))
			Add(Play.Obj(n, canvas, -60, 0, typeof(Image)));
		Add(Play.Obj("homeBtn", canvas, -60, 0));
		Add(Play.Obj("SettingBtn", canvas, -60, 0, typeof(Button)));
		Add(Play.Obj("TransBg", canvas));
		Add(Play.Obj("FadeObj", canvas, 0, 0, typeof(EasyTween)));
		// Flush starts non-interactable and opens only after the third counted pump press. Its
		// first child is the pressed image, which starts off.
		GameObject flush = Add(Play.Obj("flushButton", canvas, 500, 500, typeof(Button), typeof(Image)));
		flush.GetComponent<Button>().interactable = false;
		Play.Obj("FlushPressed", flush.transform, 0, 0, typeof(Image)).GetComponent<Image>().enabled = false;
		// LiquidToilet1 to LiquidToilet4 start disabled. After brushing, LiquidToilet1 is near
		// full alpha; after the shower, all four are near zero.
		for (int i = 1; i <= 4; i++)
			Add(Play.Obj("LiquidToilet" + i, canvas, 0, 0, typeof(Image))).GetComponent<Image>().enabled = false;

		Add(Play.Box("Garbage", canvas, -600, 300, 40, typeof(ToiletItemCollision)));
		Add(Play.Box("PaperStand", canvas, -600, 100, 40, typeof(ToiletItemCollision))).GetComponent<BoxCollider2D>().enabled = false;
		// Each FloorDirt spot has a WaterDrops object at the same place whose image and collider
		// start off; mopping a spot brings its drops up.
		for (int i = 1; i <= 3; i++)
		{
			Add(Play.Box("FloorDirt" + i, canvas, -800 + 100 * i, -100, 20, typeof(Image), typeof(ToiletItemCollision)));
			GameObject drops = Add(Play.Box("WaterDrops" + i, canvas, -800 + 100 * i, -100, 20, typeof(Image), typeof(ToiletItemCollision)));
			drops.GetComponent<Image>().enabled = drops.GetComponent<BoxCollider2D>().enabled = false;
		}
		Add(Play.Box("pumpColl", canvas, -200, 300, 20, typeof(ToiletItemCollision)));
		Transform toilet = Add(Play.Obj("Toilet", canvas, 0, -400, typeof(Image))).transform;
		// LiquidColl1 to LiquidColl4 sit under Toilet at x -500, -300, -100 and 100, each with a
		// Liquid child at scale 0.1.
		for (int i = 1; i <= 4; i++)
			Play.Obj("Liquid", Add(Play.Box("LiquidColl" + i, toilet, -700 + 200 * i, 0, 20, typeof(ToiletItemCollision))).transform).transform.localScale = Vector3.one * 0.1f;
		Add(Play.Box("CleanColl", canvas, -200, -600, 20, typeof(ToiletItemCollision)));

		Transform items = Add(Play.Obj("Items", canvas)).transform;
		Add(Play.Box("Paper", items, 600, 400, 20, typeof(ItemsDrag)));
		// The tools are stacked at x 1000, from NewPaper at y 300 down to Shower at y -300, 100
		// apart.
		string[] tools = Names("NewPaper Mob waterCleaner pump LiquidCleaner Brush Shower");
		for (int i = 0; i < tools.Length; i++)
			Add(Play.Box(tools[i], items, 1000, 300 - 100 * i, 20, typeof(ItemsDrag)));
		// pump gets a Button that starts locked; it is asserted interactable once the pump sits on
		// pumpColl.
		o["pump"].AddComponent<Button>().interactable = false;

		m = Add(Play.Obj("GameManager", canvas, 0, 0, typeof(ToiletCleanManage))).GetComponent<ToiletCleanManage>();
		// The characters are not added to o, so they are set on m directly instead of by wiring.
		m.Character = Enumerable.Range(1, 3).Select(i => Play.Obj("Character" + i, canvas, 886, -600, typeof(Animator))).ToArray();
		foreach (GameObject go in o.Values.ToArray())
			foreach (MonoBehaviour mb in new MonoBehaviour[] { go.GetComponent<ToiletItemCollision>(), go.GetComponent<ToiletCleanManage>() })
				if (mb != null)
					Play.Wire(mb, field => o.TryGetValue(alias.TryGetValue(field, out string a) ? a : field, out GameObject v) ? v : null);
	}

	static string[] Names(string list) { return list.Split(' '); }

	GameObject Add(GameObject go) { o[go.name] = go; return go; }

	/// <summary>
	/// Reads activeSelf, so a popup child reports its own flag whether or not HomepPop is shown.
	/// </summary>
	bool On(string name) { return o[name].activeSelf; }

	float Alpha(string name) { return o[name].GetComponent<Image>().canvasRenderer.GetAlpha(); }

	void Drag(string item, string target) { Play.Drag(o[item].GetComponent<ItemsDrag>(), o[item], o[target]); }

	static void Point(ItemsDrag drag, RectTransform rect, Vector3 at)
	{
		Input.mousePosition = at;
		drag.Drag(rect);
		Host.Frame();
	}

	/// <summary>One drag rubbing the item on and off the target until its collider goes off; returns the strokes.</summary>
	int Scrub(string item, string target)
	{
		var drag = o[item].GetComponent<ItemsDrag>();
		var rect = (RectTransform)o[item].transform;
		Vector3 at = o[target].transform.position;
		int strokes = 0;
		drag.BeginDrag(rect);
		// The collider check comes first, so when the collider goes off during stroke n the loop
		// exits with strokes equal to n, without incrementing. If it never goes off, the final
		// failed comparison still increments, and 21 is returned. Each stroke lifts 60 above the
		// target and comes back down, making it a fresh contact.
		while (o[target].GetComponent<BoxCollider2D>().enabled && strokes++ < 20)
		{
			Point(drag, rect, at + new Vector3(0, 60, 0));
			Point(drag, rect, at);
		}
		drag.EndDrag(rect);
		Host.Run(0.3f);
		return strokes;
	}

	void ToMob()
	{
		// After 6 s the intro is over: TransBg is hidden, the paper hint shows and the third
		// character has StartAnim.
		Host.Run(6f);
		Assert.False(On("TransBg"));
		Assert.True(On("ToiletPaperHint"));
		Assert.True(m.Character[2].GetComponent<Animator>().GetBool("StartAnim"));
		Drag("Paper", "Garbage");
		Assert.False(On("ToiletPaperHint"));
		// A drop reparents the item to its target, which is how each placement is checked.
		Assert.Same(o["Garbage"].transform, o["Paper"].transform.parent);
		Host.Run(0.9f);
		Assert.True(On("newTissueHint"));
		Drag("NewPaper", "PaperStand");
		Assert.False(On("newTissueHint"));
		Assert.Same(o["PaperStand"].transform, o["NewPaper"].transform.parent);
		Host.Run(1f);
		Assert.True(On("floorhint1") && On("floorhint2") && On("floorhint3"));
	}

	void ToPump()
	{
		ToMob();
		for (int i = 1; i <= 3; i++)
		{
			// Each floor spot takes exactly 10 strokes, and afterwards the dirt is near alpha 0
			// while its drops are near 1.
			Assert.Equal(10, Scrub("Mob", "FloorDirt" + i));
			Assert.True(Alpha("FloorDirt" + i) < 0.01f && Alpha("WaterDrops" + i) > 0.99f);
		}
		Host.Run(0.9f);
		// floorhint1 shows again for the drying step.
		Assert.True(On("floorhint1"));
		for (int i = 1; i <= 3; i++)
		{
			Assert.Equal(10, Scrub("waterCleaner", "WaterDrops" + i));
			Assert.True(Alpha("WaterDrops" + i) < 0.01f);
		}
		Host.Run(0.9f);
		Assert.True(On("ToiletPumpHint"));
		GameObject pump = o["pump"];
		// This click comes before the pump is placed; the full test then asserts no ToiletPump
		// sound, so it does not count.
		Play.Click(pump, () => m.PumpPressed(pump));
		Drag("pump", "pumpColl");
		Assert.False(On("ToiletPumpHint"));
		Assert.Same(o["pumpColl"].transform, pump.transform.parent);
		Assert.True(pump.GetComponent<Button>().interactable);
	}

	List<string> Effects() { return GameObject.Find("SoundEffects").GetComponent<AudioSource>().oneShots.Select(c => c.name).ToList(); }

	[Fact]
	public void ToiletIsCleanedFromTheIntroToTheWinPopup()
	{
		ToPump();
		Assert.DoesNotContain("ToiletPump", Effects());
		GameObject pump = o["pump"], flush = o["flushButton"];
		// Three presses 0.7 s apart. Flush stays locked before each one, and each counted press
		// plays one ToiletPump.
		for (int press = 1; press <= 3; press++)
		{
			Assert.False(flush.GetComponent<Button>().interactable);
			Play.Click(pump, () => m.PumpPressed(pump));
			Host.Run(0.7f);
		}
		Assert.Equal(3, Effects().Count(n => n == "ToiletPump"));
		Assert.True(flush.GetComponent<Button>().interactable);
		Assert.True(On("FlushHint"));
		Host.Run(0.3f);
		// 0.3 s after the last press the pump has moved to x -800.
		Assert.Equal(-800f, pump.transform.localPosition.x, 3);

		// Pressing swaps the flush image for its child's pressed image. 1.4 s later the drain
		// sound has played, the image is back, BlueWater is on and waterDirt is at alpha 0.
		Play.Click(flush, () => m.FlushPressed(flush));
		Assert.False(On("FlushHint"));
		Assert.False(flush.GetComponent<Image>().enabled);
		Assert.True(flush.transform.GetChild(0).GetComponent<Image>().enabled);
		Host.Run(1.4f);
		Assert.Contains("ToiletDrain", Effects());
		Assert.True(flush.GetComponent<Image>().enabled);
		Assert.True(On("BlueWater"));
		Assert.Equal(0f, Alpha("waterDirt"), 3);
		Assert.True(On("DirtHint1") && On("DirtHint4"));

		for (int i = 1; i <= 4; i++)
		{
			// Each drop hides that spot's hint, and within 1.2 s its Liquid child grows to full
			// scale.
			Drag("LiquidCleaner", "LiquidColl" + i);
			Assert.False(On("DirtHint" + i));
			Host.Run(1.2f);
			Assert.Equal(Vector3.one, o["LiquidColl" + i].transform.GetChild(0).localScale);
		}
		Host.Run(0.4f);
		Assert.True(On("DirtHint1") && On("DirtHint4"));
		// The Toilet sprite stays null until all four spots are brushed, then it becomes the clean
		// sprite.
		Assert.Null(o["Toilet"].GetComponent<Image>().sprite);
		for (int i = 1; i <= 4; i++)
		{
			Assert.Equal(10, Scrub("Brush", "LiquidColl" + i));
			Assert.False(On("DirtHint" + i));
		}
		Assert.Equal("Toilet_clean_Screen/clean_toilet", o["Toilet"].GetComponent<Image>().sprite.name);
		for (int i = 1; i <= 7; i++) Assert.True(Alpha("ToiletDirt" + i) < 0.01f);
		Assert.True(Alpha("LiquidToilet1") > 0.99f);
		Host.Run(0.7f);

		// The shower needs 11 strokes on CleanColl, one more than the ten-step spots.
		Assert.Equal(11, Scrub("Shower", "CleanColl"));
		for (int i = 1; i <= 4; i++) Assert.True(Alpha("LiquidToilet" + i) < 0.01f);
		Assert.True(On("TransBg"));
		// LiquidCleanCount is 4 when the shower finishes and returns to 0 once the popup shows.
		Assert.Equal(4, StaticVariables.LiquidCleanCount);
		// The popup appears between 4.4 and 4.5 s after the shower, with exactly one of its two
		// children on.
		Host.Run(4.4f);
		Assert.False(On("HomepPop"));
		Host.Run(0.1f);
		Assert.True(On("HomepPop"));
		Assert.True(On("AwesomePop") ^ On("GoodJobPopup"));
		Assert.True(o["PopupSound"].GetComponent<AudioSource>().isPlaying);
		Assert.True(o["finalPar1"].GetComponent<ParticleSystem>().isPlaying && o["finalPar2"].GetComponent<ParticleSystem>().isPlaying);
		Assert.True(m.Character[2].GetComponent<Animator>().GetBool("CharBool"));
		Assert.Equal(0, StaticVariables.LiquidCleanCount);
		Assert.Equal(0f, StaticVariables.LiquidCleanerAlpha1);
		Assert.Empty(ConsoliAds.Instance.interstitials);
		Host.Run(0.3f);
		Assert.True(o["WinningSound"].GetComponent<AudioSource>().isPlaying);
		// Within 0.3 s of the popup, WinningSound plays and a single interstitial is recorded with
		// 2.
		Assert.Equal(new[] { 2 }, ConsoliAds.Instance.interstitials);
	}

	[Fact]
	public void MobFadesAFloorSpotOneStepPerNewContactAndBringsUpItsWater()
	{
		ToMob();
		var drag = o["Mob"].GetComponent<ItemsDrag>();
		var rect = (RectTransform)o["Mob"].transform;
		Vector3 at = o["FloorDirt1"].transform.position;
		drag.BeginDrag(rect);
		// Three frames on the same spot count as one contact. The dirt goes to 0.9 and its drops
		// show at 0.1; lifting off and returning gives 0.8 and 0.2, so the two alphas sum to 1 at
		// each step.
		for (int i = 0; i < 3; i++) Point(drag, rect, at);
		Assert.Equal(0.9f, Alpha("FloorDirt1"), 4);
		Assert.True(o["WaterDrops1"].GetComponent<Image>().enabled);
		Assert.Equal(0.1f, Alpha("WaterDrops1"), 4);
		Point(drag, rect, at + new Vector3(0, 60, 0));
		Point(drag, rect, at);
		Assert.Equal(0.8f, Alpha("FloorDirt1"), 4);
		Assert.Equal(0.2f, Alpha("WaterDrops1"), 4);
		// FloorDirt2 is untouched, so its drops stay disabled.
		Assert.Equal(1f, Alpha("FloorDirt2"));
		Assert.False(o["WaterDrops2"].GetComponent<Image>().enabled);
		drag.EndDrag(rect);
		Host.Run(0.3f);
		// After release, Mob is at (380, 200), not at its built spot.
		Assert.Equal(new Vector3(380, 200, 0), o["Mob"].transform.localPosition);
		Assert.True(On("floorhint1"));
	}

	[Fact]
	public void FlushStaysLockedUntilTheThirdCountedPumpPress()
	{
		ToPump();
		GameObject pump = o["pump"], flush = o["flushButton"];
		// Flushing before any counted press does nothing: BlueWater stays off and the flush image
		// stays on.
		Play.Click(flush, () => m.FlushPressed(flush));
		Host.Run(1.4f);
		Assert.False(On("BlueWater"));
		Assert.True(flush.GetComponent<Image>().enabled);
		// The first click locks the pump. The immediate second click comes while it is locked and
		// does not count, so the third counted press is the last click, and flush opens between
		// 0.4 and 0.7 s after it.
		Play.Click(pump, () => m.PumpPressed(pump));
		Assert.False(pump.GetComponent<Button>().interactable);
		Play.Click(pump, () => m.PumpPressed(pump));
		Host.Run(0.7f);
		Play.Click(pump, () => m.PumpPressed(pump));
		Host.Run(0.7f);
		Assert.False(flush.GetComponent<Button>().interactable);
		Assert.False(On("FlushHint"));
		Play.Click(pump, () => m.PumpPressed(pump));
		Host.Run(0.4f);
		Assert.False(flush.GetComponent<Button>().interactable);
		Host.Run(0.3f);
		Assert.True(flush.GetComponent<Button>().interactable);
		Assert.False(pump.GetComponent<Button>().interactable);
		Play.Click(flush, () => m.FlushPressed(flush));
		Host.Run(1.4f);
		Assert.True(On("BlueWater"));
	}

	[Fact]
	public void SettingsSlideTheButtonsToggleSoundAndMusicAndHomeLeavesForTheLevelMenu()
	{
		ToMob();
		// A single drop is one contact, taking ToiletFloorAlpha1 to 0.9.
		Drag("Mob", "FloorDirt1");
		Assert.Equal(0.9f, StaticVariables.ToiletFloorAlpha1, 4);
		Host.Run(0.3f);

		GameObject set = o["SettingBtn"];
		string[] buttons = { "homeBtn", "MusicBtn", "SoundBtn" };
		// Settings plays TapSound and locks its button. The buttons reach their slid positions by
		// 0.5 s, and the button unlocks between 0.5 and 0.7 s.
		Play.Click(set, () => m.settingBtnClick(set));
		Assert.True(o["TapSound"].GetComponent<AudioSource>().isPlaying);
		Assert.False(set.GetComponent<Button>().interactable);
		Host.Run(0.5f);
		Assert.Equal(new[] { -140f, -210f, -280f }, buttons.Select(b => o[b].transform.localPosition.x));
		Assert.False(set.GetComponent<Button>().interactable);
		Host.Run(0.2f);
		Assert.True(set.GetComponent<Button>().interactable);
		// A second click slides all three buttons back to x -60 within 0.7 s.
		Play.Click(set, () => m.settingBtnClick(set));
		Host.Run(0.7f);
		Assert.All(buttons, b => Assert.Equal(-60f, o[b].transform.localPosition.x));
		Assert.True(set.GetComponent<Button>().interactable);

		var sound = (RectTransform)o["SoundBtn"].transform;
		var music = (RectTransform)o["MusicBtn"].transform;
		AudioSource bg = GameObject.Find("BackgroundMusic").GetComponent<AudioSource>();
		Assert.Equal("Sound_on", sound.GetComponent<Image>().sprite.name);
		Assert.Equal("MusicOn", music.GetComponent<Image>().sprite.name);
		// For both Sound and Music, a value of 1 goes with the off sprite and 0 with the on
		// sprite. The music toggle also pauses and resumes BackgroundMusic.
		Play.Click(sound.gameObject, () => m.SoundButton(sound));
		Assert.Equal("Sound_off", sound.GetComponent<Image>().sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Play.Click(sound.gameObject, () => m.SoundButton(sound));
		Assert.Equal("Sound_on", sound.GetComponent<Image>().sprite.name);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Play.Click(music.gameObject, () => m.musicButton(music));
		Assert.False(bg.isPlaying);
		Assert.Equal("MusicOff", music.GetComponent<Image>().sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Play.Click(music.gameObject, () => m.musicButton(music));
		Assert.True(bg.isPlaying);
		Assert.Equal("MusicOn", music.GetComponent<Image>().sprite.name);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));

		var home = (RectTransform)o["homeBtn"].transform;
		// Home plays its sound, shows loadLevelObj, stops the final particles and resets
		// ToiletFloorAlpha1 to 1. LevelSelection is requested between 1.18 and 1.22 s later.
		Play.Click(home.gameObject, () => m.HomeButtonClick(home));
		Assert.True(o["HomeBtnSound"].GetComponent<AudioSource>().isPlaying);
		Assert.True(On("loadLevelObj"));
		Assert.False(On("finalPar1") || On("finalPar2"));
		Assert.Equal(1f, StaticVariables.ToiletFloorAlpha1);
		Host.Run(1.18f);
		Assert.Null(Host.LevelRequested);
		Host.Run(0.04f);
		Assert.Equal("LevelSelection", Host.LevelRequested);
	}
}
