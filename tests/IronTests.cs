/*
 * Drives the ironing scene through its manager's timeline and one shared ItemsDrag, asserting what
 * each step shows, hides and moves. Build lays out every object the scripts reference, and Wire
 * hands each IronCollision the same arrays and objects, so every collision box acts on one shared
 * set of objects. For one garment k, from 1 to 5, the helpers ToStand, SprayAll, IronAll and Hang
 * run in that order. Each helper asserts the state the next one needs, so a failure points at the
 * step that broke.
 */
using System;
using GSSAndroidInApp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The ironing scene (level 5), from its Start to the win.</summary>
public class IronTests
{
	/// <summary>
	/// Product id that IronInAppClick is expected to request, and that the lock test reports back
	/// to unlock the scene.
	/// </summary>
	const string IronSku = "com.syrinia.mommyprincess.littlehelper.iron";
	IronSceneManage manager;
	ItemsDrag drag;
	PlayEffects effects;
	Transform canvas;
	GameObject basket, dressColl, spray, iron, hanger, basketHint, hangerHint;
	/// <summary>
	/// Index i holds garment k = i + 1 in all three arrays: the copy in the basket, the copy shown
	/// on the stand while pressing, and the pressed result whose alpha rises as it is ironed.
	/// </summary>
	readonly GameObject[] dresses = new GameObject[5], pressing = new GameObject[5], pressed = new GameObject[5];
	/// <summary>
	/// Three spray targets and seven iron patches; IronAll's expected 0.98 alpha is seven patches
	/// at 0.14 each.
	/// </summary>
	readonly GameObject[] drops = new GameObject[3], patches = new GameObject[7];

	public IronTests() { Play.Reset(); }

	GameObject Ui(string name, bool active, params Type[] components)
	{
		// Placed at the canvas origin; objects that must overlap a collision box are placed
		// separately with Play.Box and explicit coordinates.
		GameObject go = Play.Obj(name, canvas, 0, 0, components);
		go.SetActive(active);
		return go;
	}

	/// <summary>IronScene as Unity loads it: every object the scripts name, laid out so only intended boxes meet.</summary>
	void Build()
	{
		// Objects are created in a fixed order. The collision objects must exist before Wire runs
		// at the end, because Wire copies references to the arrays and objects filled here.
		effects = Play.SoundEffects();
		canvas = Play.Obj("Canvas").transform;
		manager = Play.Obj("SpriteObj", canvas, 0, 0, typeof(IronSceneManage)).GetComponent<IronSceneManage>();
		IronSceneManage m = manager;
		m.CharacterParent = Ui("CharacterParent", true);
		m.Character = new GameObject[3];
		// All three characters sit at (886, -600); the win assertion reads CharBool on
		// Character[2].
		for (int i = 0; i < 3; i++) m.Character[i] = Play.Obj("Character" + (i + 1), m.CharacterParent.transform, 886, -600, typeof(Animator));
		m.FadeObj = Ui("FadeObj", true, typeof(EasyTween));
		m.TransBg = Ui("TransBg", true);
		m.LockImage = Ui("LockImage", false);
		m.StorePopup = Ui("StorePopup", false);
		// The popup starts at scale zero; the lock test expects it active after the store opens.
		m.StorePopup.transform.localScale = Vector3.zero;
		m.loadLevelObj = Ui("LoadingScreen", false);
		m.HomepPop = Ui("HomepPop", false);
		m.AwesomePop = Ui("AwesomePop", false);
		m.GoodJobPopup = Ui("GoodJobPopup", false);
		m.finalPar1 = Ui("finalPar1", true, typeof(ParticleSystem));
		m.finalPar2 = Ui("finalPar2", true, typeof(ParticleSystem));
		m.TapSound = Ui("TapSound", true, typeof(AudioSource));
		m.HomeBtnSound = Ui("HomeBtnSound", true, typeof(AudioSource));
		m.PopupOpenSound = Ui("PopupOpenSound", true, typeof(AudioSource));
		m.PopupCloseSound = Ui("PopupCloseSound", true, typeof(AudioSource));
		m.PopupSound = Ui("PopupSound", true, typeof(AudioSource));
		m.WinningSound = Ui("WinningSound", true, typeof(AudioSource));
		m.homeBtn = Ui("HomeBtn", true, typeof(Image));
		m.MusicBtn = Ui("MusicBtn", true, typeof(Image));
		m.SoundBtn = Ui("SoundBtn", true, typeof(Image));
		m.SettingBtn = Ui("SettingBtn", true, typeof(Image), typeof(Button));
		m.Sound_on = new Sprite { name = "Sound_on" };
		m.Sound_off = new Sprite { name = "Sound_off" };
		m.MusicOn = new Sprite { name = "MusicOn" };
		m.MusicOff = new Sprite { name = "MusicOff" };
		// The basket hint goes to the manager and is also kept here, so each step can check
		// whether it is on or off.
		m.basketToStandhint = basketHint = Ui("basketToStandhint", false);
		hangerHint = Ui("standToHangerHint", false);
		drag = Ui("ItemsDrag", true, typeof(ItemsDrag)).GetComponent<ItemsDrag>();

		basket = Ui("Basket", true);
		basket.transform.localPosition = new Vector3(-500, -250);
		for (int i = 0; i < 5; i++)
		{
			// Garments are spread 40 apart in the basket: for i = 0..4, x = -80, -40, 0, 40, 80.
			dresses[i] = Play.Box("Basketdress" + (i + 1), basket.transform, (i - 2) * 40, 0, 10, typeof(Image));
			// The pressing and pressed copies stack at (-10, -100), exactly where DressColl sits.
			// The pressed copy gets a box so Hang can drag it to the hanger.
			pressing[i] = Play.Hidden(Play.Obj("pressingCloth" + (i + 1), canvas, -10, -100, typeof(Image)));
			pressed[i] = Play.Hidden(Play.Box("PressedCloth" + (i + 1), canvas, -10, -100, 10, typeof(Image)));
			pressed[i].tag = "NotMove";
		}
		// DressColl is the stand; its larger box is the drop target ToStand aims at.
		dressColl = Play.Box("DressColl", canvas, -10, -100, 20, typeof(IronCollision));
		spray = Play.Obj("SprayIron", canvas, 428, -287, typeof(Image));
		spray.tag = "NotMove";
		// The spray's child holds the box and a disabled Image; SprayAll asserts that after a
		// stroke this Image is still off and the parent's Image is on.
		GameObject sprayMove = Play.Box("SprayMove", spray.transform, 0, 0, 10, typeof(Image));
		sprayMove.GetComponent<Image>().enabled = false;
		Play.Obj("SprayParticles", sprayMove.transform, 0, 0, typeof(ParticleSystem));
		for (int i = 0; i < 3; i++)
			drops[i] = Play.Hidden(Play.Box("waterdrop" + (i + 1), canvas, -150 + 50 * i, 150, 10, typeof(Image), typeof(IronCollision)));
		// The iron starts at (-75, 245); tests assert it returns there after every stroke, whether
		// or not that stroke pressed anything.
		iron = Play.Box("Iron", canvas, -75, 245, 10, typeof(Image));
		iron.tag = "NotMove";
		Play.Obj("IronParticles", iron.transform, 0, 0, typeof(ParticleSystem));
		for (int i = 0; i < 7; i++)
		{
			// Patches run from x = -150 to 150 in steps of 50. Their colliders start disabled, and
			// the release test shows ironing has no effect before all three drops are sprayed.
			patches[i] = Play.Box("DressIronColl" + (i + 1), canvas, -150 + 50 * i, 0, 10, typeof(IronCollision));
			patches[i].GetComponent<BoxCollider2D>().enabled = false;
		}
		// The hanger starts off to the right at x 950; IronAll expects it at x 300 once a garment
		// is pressed, and the hang test expects it back at 950 afterwards.
		hanger = Play.Box("Hanger", canvas, 950, 200, 20, typeof(Image), typeof(IronCollision));
		// Hanger child i shows garment i + 1; Hang asserts that child k - 1 becomes active.
		for (int i = 0; i < 5; i++) Play.Hidden(Play.Obj("HangerCloth" + (i + 1), hanger.transform, 0, 0, typeof(Image)));

		// Only objects built with IronCollision are wired; the garments themselves carry none.
		foreach (GameObject go in new[] { dressColl, drops[0], drops[1], drops[2], hanger }) Wire(go);
		foreach (GameObject go in patches) Wire(go);
	}

	void Wire(GameObject go)
	{
		// Every collision component gets references to the same objects and arrays, so whichever
		// box registers a hit can change any part of the scene.
		IronCollision c = go.GetComponent<IronCollision>();
		c.pressingCloth = pressing;
		c.PressedCloth = pressed;
		c.SprayIron = spray;
		c.Iron = iron;
		c.DressColl = dressColl;
		(c.waterDrops1, c.waterDrops2, c.waterDrops3) = (drops[0], drops[1], drops[2]);
		(c.DressIronColl1, c.DressIronColl2, c.DressIronColl3, c.DressIronColl4) = (patches[0], patches[1], patches[2], patches[3]);
		(c.DressIronColl5, c.DressIronColl6, c.DressIronColl7) = (patches[4], patches[5], patches[6]);
		c.Basket = basket;
		c.SpriteObj = manager.gameObject;
		c.basketToStandhint = basketHint;
		c.standToHangerHint = hangerHint;
	}

	/// <summary>Bought, built, and past the intro: the first garment can be taken.</summary>
	void Open()
	{
		// The flag is set before Build so the lock never appears. The 5.8 s wait equals 5.4 + 0.1
		// + 0.3, the point at which the main test sees the basket hint turn on.
		PlayerPrefs.SetInt("isPurchasedIronScene", 1);
		Build();
		Host.Run(5.8f);
	}

	/// <summary>
	/// Reads the CanvasRenderer alpha rather than the Image colour; every fade assertion in this
	/// class goes through it.
	/// </summary>
	static float Alpha(GameObject go) { return go.GetComponent<Image>().canvasRenderer.GetAlpha(); }

	/// <summary>One drag that passes over each target in turn, pausing there, then drops.</summary>
	void Stroke(GameObject item, float pause, params GameObject[] targets)
	{
		// The cast requires the item to carry a RectTransform, which ItemsDrag's methods take. The
		// drag begins once, visits every target with a pause between, and ends after the last one,
		// so the whole path counts as a single stroke.
		var rect = (RectTransform)item.transform;
		drag.BeginDrag(rect);
		foreach (GameObject target in targets)
		{
			// The mouse is put on the target's world position, so the dragged item lands on the
			// target's box.
			Input.mousePosition = target.transform.position;
			drag.Drag(rect);
			Host.Run(pause);
		}
		drag.EndDrag(rect);
	}

	void ToStand(int k)
	{
		// k is 1-based. After 0.3 s, the basket copy must be hidden, the stand copy shown and the
		// basket hint off.
		Play.Drag(drag, dresses[k - 1], dressColl);
		Host.Run(0.3f);
		Assert.False(dresses[k - 1].activeSelf);
		Assert.True(pressing[k - 1].activeSelf);
		Assert.False(basketHint.activeSelf);
	}

	void SprayAll()
	{
		// A 0.02 s pause is enough for each drop to register. The 0.6 s afterwards lets the spray
		// return to (428, -287), which is asserted below.
		Stroke(spray, 0.02f, drops);
		Host.Run(0.6f);
		foreach (GameObject drop in drops) Assert.True(drop.GetComponent<Image>().enabled);
		Transform sprayMove = spray.transform.GetChild(0);
		Assert.True(sprayMove.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
		Assert.True(spray.GetComponent<Image>().enabled);
		Assert.False(sprayMove.GetComponent<Image>().enabled);
		Assert.Equal(new Vector3(428, -287), spray.transform.localPosition);
	}

	void IronAll(int k)
	{
		// With 0.3 s on each of the seven patches at 0.14 each, the pressed garment reaches 7 ×
		// 0.14 = 0.98 before the 0.7 s wait. After that wait, the stand copy is gone, the iron is
		// home and the hanger has moved in to x 300.
		Stroke(iron, 0.3f, patches);
		Assert.Equal(0.98f, Alpha(pressed[k - 1]), 3);
		Host.Run(0.7f);
		Assert.False(pressing[k - 1].activeSelf);
		Assert.Equal(new Vector3(-75, 245), iron.transform.localPosition);
		Assert.Equal(300f, hanger.transform.localPosition.x, 1);
		Assert.True(hangerHint.activeSelf);
	}

	void Hang(int k)
	{
		// Dropping the pressed garment on the hanger hides it and turns on the matching hanger
		// child.
		Play.Drag(drag, pressed[k - 1], hanger);
		Assert.False(pressed[k - 1].activeSelf);
		Assert.True(hanger.transform.GetChild(k - 1).gameObject.activeSelf);
	}

	[Fact]
	public void FiveGarmentsSprayedIronedAndHungWinTheScene()
	{
		// With the flag set, the transparent background still blocks input at 5.4 s. By 5.5 s it
		// and the lock are gone, and by 5.8 s the basket hint is on.
		PlayerPrefs.SetInt("isPurchasedIronScene", 1);
		Build();
		Host.Run(5.4f);
		Assert.True(manager.TransBg.activeSelf);
		Host.Run(0.1f);
		Assert.False(manager.LockImage.activeSelf);
		Assert.False(manager.TransBg.activeSelf);
		Host.Run(0.3f);
		Assert.True(basketHint.activeSelf);

		// Garments are done out of index order, so any garment can go next. The 2 s wait after
		// each hang covers the hang test's 1 + 0.72 + 0.2 = 1.92 s for the hanger to empty, return
		// and bring back the basket hint.
		foreach (int k in new[] { 4, 1, 5, 2, 3 })
		{
			ToStand(k);
			SprayAll();
			IronAll(k);
			Hang(k);
			Host.Run(2f);
		}
		// A child count of zero means every garment has left the basket's hierarchy, not just been
		// hidden.
		Assert.Equal(0, basket.transform.childCount);
		Assert.True(manager.TransBg.activeSelf);
		Assert.False(basketHint.activeSelf);
		Assert.Contains(effects.GetComponent<AudioSource>().oneShots, c => c.name == "ToolPick");
		Assert.Contains(effects.GetComponent<AudioSource>().oneShots, c => c.name == "ToolBack");

		// The win popup appears between 4.4 and 4.5 s after the last garment's 2 s wait.
		Host.Run(4.4f);
		Assert.False(manager.HomepPop.activeSelf);
		Host.Run(0.1f);
		Assert.True(manager.HomepPop.activeSelf);
		Assert.True(manager.PopupSound.GetComponent<AudioSource>().isPlaying);
		Assert.True(manager.finalPar1.GetComponent<ParticleSystem>().isPlaying);
		Assert.True(manager.finalPar2.GetComponent<ParticleSystem>().isPlaying);
		// Exactly one of the two praise popups is shown.
		Assert.True(manager.AwesomePop.activeSelf ^ manager.GoodJobPopup.activeSelf);
		Assert.True(manager.Character[2].GetComponent<Animator>().GetBool("CharBool"));
		// The shared garment counter reads 0 at the win.
		Assert.Equal(0, StaticVariables.DressForIron);
		// No interstitial is requested yet; 0.3 s later the winning sound plays and exactly one
		// request with argument 2 is recorded.
		Assert.Empty(ConsoliAds.Instance.interstitials);
		Host.Run(0.3f);
		Assert.True(manager.WinningSound.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(new[] { 2 }, ConsoliAds.Instance.interstitials);
	}

	[Fact]
	public void LockShowsUntilTheIronPurchaseIsReported()
	{
		// With no flag set, the lock appears between 5.4 and 6.4 s, with the transparent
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
		// Clicking buy only records the request. The flag stays 0 and the lock stays up until a
		// purchase is reported.
		manager.IronInAppClick();
		Assert.Equal(IronSku, Assert.Single(AndroidInAppPurchases.Requests));
		Host.Run(0.5f);
		Assert.True(manager.LockImage.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("isPurchasedIronScene"));

		// The reported purchase sets the flag and hides the lock and background within the same
		// call, with no time run. The store popup is gone 0.7 s later.
		AndroidInAppPurchases.ReportPurchase(IronSku);
		Assert.Equal(1, PlayerPrefs.GetInt("isPurchasedIronScene"));
		Assert.False(manager.LockImage.activeSelf);
		Assert.False(manager.TransBg.activeSelf);
		Host.Run(0.7f);
		Assert.False(manager.StorePopup.activeSelf);
	}

	[Fact]
	public void IronIsReleasedOnlyAfterTheThirdDropIsSprayed()
	{
		// Spraying drops 0, 1 and then 0 again leaves drop 2 unsprayed. The iron then returns home
		// and the pressed garment stays fully transparent.
		Open();
		ToStand(2);
		Stroke(spray, 0.02f, drops[0], drops[1], drops[0]);
		Host.Run(1f);
		Assert.True(drops[0].GetComponent<Image>().enabled);
		Assert.False(drops[2].GetComponent<Image>().enabled);
		Stroke(iron, 0.3f, patches[0]);
		Assert.Equal(new Vector3(-75, 245), iron.transform.localPosition);
		Assert.Equal(0f, Alpha(pressed[1]));

		// After the third drop, the first iron stroke still adds nothing and the second adds one
		// patch's 0.14. After those strokes, drop 0 is inactive while drop 1 is still active.
		Stroke(spray, 0.02f, drops[2]);
		Host.Run(0.4f);
		Stroke(iron, 0.3f, patches[0]);
		Assert.Equal(0f, Alpha(pressed[1]));
		Stroke(iron, 0.3f, patches[0]);
		Assert.Equal(0.14f, Alpha(pressed[1]), 3);
		Assert.False(drops[0].activeSelf);
		Assert.True(drops[1].activeSelf);
	}

	[Fact]
	public void HangerShowsTheGarmentJustHungThenFreesTheBasket()
	{
		// Garment 3 is on the stand, so a second garment dropped on DressColl stays in the basket.
		Open();
		ToStand(3);
		Play.Drag(drag, dresses[0], dressColl);
		Assert.Same(basket.transform, dresses[0].transform.parent);
		SprayAll();
		IronAll(3);
		Hang(3);
		// Hanger child 2 shows garment 3 and fades from 0 to 1 within 1 s. Meanwhile the hanger's
		// own image and hint are off, and no other hanger child is active.
		Transform shown = hanger.transform.GetChild(2);
		Assert.Equal(0f, Alpha(shown.gameObject));
		Assert.False(hanger.GetComponent<Image>().enabled);
		Assert.False(hangerHint.activeSelf);
		for (int i = 0; i < 5; i++) Assert.Equal(i == 2, hanger.transform.GetChild(i).gameObject.activeSelf);
		Host.Run(1f);
		Assert.Equal(1f, Alpha(shown.gameObject));

		// By 1.72 s the hanger image is hidden and the hanger is back at x 950; the basket hint
		// returns within the next 0.2 s.
		Host.Run(0.72f);
		Assert.False(shown.gameObject.activeSelf);
		Assert.True(hanger.GetComponent<Image>().enabled);
		Assert.Equal(950f, hanger.transform.localPosition.x, 1);
		Assert.False(basketHint.activeSelf);
		Host.Run(0.2f);
		Assert.True(basketHint.activeSelf);

		ToStand(1);
		SprayAll();
		IronAll(1);
		Hang(1);
		// Only garment 1's hanger image is active, so the previous garment's image does not
		// linger.
		for (int i = 0; i < 5; i++) Assert.Equal(i == 0, hanger.transform.GetChild(i).gameObject.activeSelf);
	}
}
