/*
 * Reacts when a dragged item enters a 2D trigger that marks a spot on the dinner table, in a
 * step-by-step table-setting sequence. OnTriggerEnter2D pairs this target's name with the item's
 * name, locks the item by tagging it "NotMove" and disabling colliders, and then starts a
 * placement coroutine. Candles, noodles and soup are moved onto the table themselves. Plates,
 * glasses and forks are cloned from a prefab at the seat while the original goes back to its
 * side-bar slot. The jug pours into a seat's glass instead. Counters in StaticVariables are shared
 * by all targets; when one reaches four it resets and NextItem brings in the next item or side
 * bar, turns on the next targets and finally deactivates the target that finished the stage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

/// <summary>
/// One instance sits on each drop target, and every branch is chosen by comparing GameObject names.
/// Renaming a target or an item in the scene quietly switches off its branch here and in NextItem.
/// </summary>
public class DinnerItemCollision : MonoBehaviour {

	/// <summary>
	/// Inspector references. The side bars slide in and out in NextItem, the prefabs are cloned for
	/// placed plates, glasses and forks, and the Trans* objects are the targets NextItem activates
	/// for each stage. Any target can finish a stage, so every instance needs these set.
	/// </summary>
	public GameObject Candle2,Noodles,Soup,PlateSideBar,GlassSideBar,ForkSideBar,PlatePref,GlassPref,ForkPref,jug,TransNoodles,TransSoup,TransPlate1,TransPlate2,TransPlate3,TransPlate4,TransGlass1,TransGlass2,TransGlass3,TransGlass4,TransFork1,TransFork2,TransFork3,TransFork4,TransJug1,TransJug2,TransJug3,TransJug4;
	/// <summary>
	/// GlassItems holds two rows (children 0 and 1), each with two placed glasses that
	/// JuiceAnimation fills. SpriteObj is sent a message when the jug stage ends.
	/// </summary>
	public GameObject GlassItems,SpriteObj;
	/// <summary>
	/// Sound player fetched once in Start; only the jug branch uses it.
	/// </summary>
	PlayEffects MSState;
	// Use this for initialization
	void Start () {
		// GameObject.Find only sees active objects, and Start runs when this target is first
		// activated. "SoundEffects" must therefore be active at that moment, or GetComponent is
		// called on null.
		MSState = GameObject.Find ("SoundEffects").GetComponent<PlayEffects>();
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Unity calls this when another collider enters this trigger. The chain is first-match, so
	/// only one branch can run per contact. Each branch first checks iTween.Count, so an item that
	/// is still tweening (sliding in, or already being placed) is ignored and cannot be handled
	/// twice.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collisionObject)
	{
		// Debug trace printed on every overlap, matched or not.
		print (gameObject.name + " :GAmeObj:  " + collisionObject.name + " :Collision");
		// Either candle may land on either candle target; the candle, not the target, picks the
		// spot (Candle1 at x -200, Candle2 at x 200). Each landing disables the target's collider,
		// so the second candle must go to the other target.
		if (collisionObject.name == ("Candle1")) {
			if (gameObject.name == ("TransCandle1") || gameObject.name == ("TransCandle2")) {
				if (iTween.Count (collisionObject.gameObject) <= 0) {
					collisionObject.tag = "NotMove";
					// Both colliders are turned off so neither this item nor this target can
					// trigger again.
					collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					// worldPositionStays is true, so the item does not jump when reparented, and
					// the local positions in the tweens below are in the target parent's space.
					collisionObject.transform.SetParent (gameObject.transform.parent.transform, true);
					// Two chained tweens: rise to y 140 over 0.2s, then, delayed 0.2s, drop 40
					// units to y 100 over 0.1s, so the item settles at 0.3s.
					iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (-200, 140, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
					iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("delay", 0.2f, "position", new Vector3 (-200, 100, 0), "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
					// The coroutine is started by name, with the item as its argument. NextItem
					// branches on the item's name to choose the next stage.
					StartCoroutine ("NextItem", collisionObject.gameObject);
				}
			}
		} else if (collisionObject.name == ("Candle2")) {
			if (gameObject.name == ("TransCandle1") || gameObject.name == ("TransCandle2")) {
				if (iTween.Count (collisionObject.gameObject) <= 0) {
					collisionObject.tag = "NotMove";
					collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					collisionObject.transform.SetParent (gameObject.transform.parent.transform, true);
					// Mirror of the Candle1 branch at x 200: lift to y 140, settle at y 100.
					iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (200, 140, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
					iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("delay", 0.2f, "position", new Vector3 (200, 100, 0), "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
					StartCoroutine ("NextItem", collisionObject.gameObject);
				}
			}
		} else if (gameObject.name == ("TransNoodles") && collisionObject.name == ("Noodles")) {
			// Noodles only fit TransNoodles. NextItem activates TransNoodles when Candle2
			// finishes.
			if (iTween.Count (collisionObject.gameObject) <= 0) {
				collisionObject.tag = "NotMove";
				collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				collisionObject.transform.SetParent (gameObject.transform.parent.transform, true);
				// UI siblings later in the list draw on top, so index 4 sets where the noodles sit
				// in the table's draw order.
				collisionObject.transform.SetSiblingIndex(4);
				// Rise to y 200, then a 50-unit drop to y 150 after 0.2s.
				iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (0, 200, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
				iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("delay", 0.2f, "position", new Vector3 (0, 150, 0), "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
				StartCoroutine ("NextItem", collisionObject.gameObject);
			}
		} else if (gameObject.name == ("TransSoup") && collisionObject.name == ("Soup")) {
			// Soup fits only TransSoup and settles from y 100 to y 65 with the same two-step
			// timing.
			if (iTween.Count (collisionObject.gameObject) <= 0) {
				collisionObject.tag = "NotMove";
				collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				collisionObject.transform.SetParent (gameObject.transform.parent.transform, true);
				iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (0, 100, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
				iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("delay", 0.2f, "position", new Vector3 (0, 65, 0), "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
				StartCoroutine ("NextItem", collisionObject.gameObject);
			}
		} else if (gameObject.name == ("TransPlate1")) {
			// Any of Plate1 to Plate5 fits any plate target. The plate keeps its collider and is
			// not reparented; its image is only hidden, because PlateOnTable puts a clone on the
			// table and resets this plate in the side bar. Only the target's collider is disabled,
			// so each seat takes one plate while the side-bar plates stay draggable.
			if (collisionObject.name == ("Plate1") || collisionObject.name == ("Plate2") || collisionObject.name == ("Plate3") || collisionObject.name == ("Plate4") || collisionObject.name == ("Plate5")) {
				if (iTween.Count (collisionObject.gameObject) <= 0) {
					collisionObject.tag = "NotMove";
					collisionObject.GetComponent<Image> ().enabled = false;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					StartCoroutine ("PlateOnTable", collisionObject.gameObject);
				}
			}
		} else if (gameObject.name == ("TransPlate2")) {
			// Same as TransPlate1; the seat position is chosen later in PlateOnTable from this
			// target's name.
			if (collisionObject.name == ("Plate1") || collisionObject.name == ("Plate2") || collisionObject.name == ("Plate3") || collisionObject.name == ("Plate4") || collisionObject.name == ("Plate5")) {
				if (iTween.Count (collisionObject.gameObject) <= 0) {
					collisionObject.tag = "NotMove";
					collisionObject.GetComponent<Image> ().enabled = false;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					StartCoroutine ("PlateOnTable", collisionObject.gameObject);
				}
			}
		} else if (gameObject.name == ("TransPlate3")) {
			// Same as TransPlate1; PlateOnTable picks the lower seat layout for this target.
			if (collisionObject.name == ("Plate1") || collisionObject.name == ("Plate2") || collisionObject.name == ("Plate3") || collisionObject.name == ("Plate4") || collisionObject.name == ("Plate5")) {
				if (iTween.Count (collisionObject.gameObject) <= 0) {
					collisionObject.tag = "NotMove";
					collisionObject.GetComponent<Image> ().enabled = false;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					StartCoroutine ("PlateOnTable", collisionObject.gameObject);
				}
			}
		} else if (gameObject.name == ("TransPlate4")) {
			// Same as TransPlate1; PlateOnTable picks the lower seat layout for this target.
			if (collisionObject.name == ("Plate1") || collisionObject.name == ("Plate2") || collisionObject.name == ("Plate3") || collisionObject.name == ("Plate4") || collisionObject.name == ("Plate5")) {
				if (iTween.Count (collisionObject.gameObject) <= 0) {
					collisionObject.tag = "NotMove";
					collisionObject.GetComponent<Image> ().enabled = false;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					StartCoroutine ("PlateOnTable", collisionObject.gameObject);
				}
			}
		} else if (gameObject.name == ("TransGlass1")) {
			// Glass targets follow the plate pattern but also hide their own Image, which the
			// plate and fork targets leave showing.
			if (collisionObject.name == ("Glass1") || collisionObject.name == ("Glass2") || collisionObject.name == ("Glass3") || collisionObject.name == ("Glass4") || collisionObject.name == ("Glass5")) {
				if (iTween.Count (collisionObject.gameObject) <= 0) {
					collisionObject.tag = "NotMove";
					// The target's own image goes away once a glass lands, before the cloned glass
					// appears in GlassItems.
					gameObject.GetComponent<Image> ().enabled = false;
					collisionObject.GetComponent<Image> ().enabled = false;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					StartCoroutine ("GlassOnTable", collisionObject.gameObject);
				}
			}
		} else if (gameObject.name == ("TransGlass2")) {
			// Same as TransGlass1; GlassOnTable chooses the row and slot from this target's name.
			if (collisionObject.name == ("Glass1") || collisionObject.name == ("Glass2") || collisionObject.name == ("Glass3") || collisionObject.name == ("Glass4") || collisionObject.name == ("Glass5")) {
				if (iTween.Count (collisionObject.gameObject) <= 0) {
					collisionObject.tag = "NotMove";
					gameObject.GetComponent<Image> ().enabled = false;
					collisionObject.GetComponent<Image> ().enabled = false;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					StartCoroutine ("GlassOnTable", collisionObject.gameObject);
				}
			}
		} else if (gameObject.name == ("TransGlass3")) {
			if (collisionObject.name == ("Glass1") || collisionObject.name == ("Glass2") || collisionObject.name == ("Glass3") || collisionObject.name == ("Glass4") || collisionObject.name == ("Glass5")) {
				if (iTween.Count (collisionObject.gameObject) <= 0) {
					collisionObject.tag = "NotMove";
					gameObject.GetComponent<Image> ().enabled = false;
					collisionObject.GetComponent<Image> ().enabled = false;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					StartCoroutine ("GlassOnTable", collisionObject.gameObject);
				}
			}
		} else if (gameObject.name == ("TransGlass4")) {
			if (collisionObject.name == ("Glass1") || collisionObject.name == ("Glass2") || collisionObject.name == ("Glass3") || collisionObject.name == ("Glass4") || collisionObject.name == ("Glass5")) {
				if (iTween.Count (collisionObject.gameObject) <= 0) {
					collisionObject.tag = "NotMove";
					gameObject.GetComponent<Image> ().enabled = false;
					collisionObject.GetComponent<Image> ().enabled = false;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					StartCoroutine ("GlassOnTable", collisionObject.gameObject);
				}
			}
		} else if (gameObject.name == ("TransForkKnife1")) {
			// Fork targets follow the plate pattern; ForkOnTable clones ForkPref at the seat and
			// returns the fork to its side-bar slot.
			if (collisionObject.name == ("Fork1") || collisionObject.name == ("Fork2") || collisionObject.name == ("Fork3") || collisionObject.name == ("Fork4") || collisionObject.name == ("Fork5")) {
				if (iTween.Count (collisionObject.gameObject) <= 0) {
					collisionObject.tag = "NotMove";
					collisionObject.GetComponent<Image> ().enabled = false;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					StartCoroutine ("ForkOnTable", collisionObject.gameObject);
				}
			}
		} else if (gameObject.name == ("TransForkKnife2")) {
			// Same as TransForkKnife1; ForkOnTable mirrors the clone for this seat.
			if (collisionObject.name == ("Fork1") || collisionObject.name == ("Fork2") || collisionObject.name == ("Fork3") || collisionObject.name == ("Fork4") || collisionObject.name == ("Fork5")) {
				if (iTween.Count (collisionObject.gameObject) <= 0) {
					collisionObject.tag = "NotMove";
					collisionObject.GetComponent<Image> ().enabled = false;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					StartCoroutine ("ForkOnTable", collisionObject.gameObject);
				}
			}
		} else if (gameObject.name == ("TransForkKnife3")) {
			// Same as TransForkKnife1, using the lower seat layout.
			if (collisionObject.name == ("Fork1") || collisionObject.name == ("Fork2") || collisionObject.name == ("Fork3") || collisionObject.name == ("Fork4") || collisionObject.name == ("Fork5")) {
				if (iTween.Count (collisionObject.gameObject) <= 0) {
					collisionObject.tag = "NotMove";
					collisionObject.GetComponent<Image> ().enabled = false;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					StartCoroutine ("ForkOnTable", collisionObject.gameObject);
				}
			}
		} else if (gameObject.name == ("TransForkKnife4")) {
			// Same as TransForkKnife1, lower seat layout and mirrored.
			if (collisionObject.name == ("Fork1") || collisionObject.name == ("Fork2") || collisionObject.name == ("Fork3") || collisionObject.name == ("Fork4") || collisionObject.name == ("Fork5")) {
				if (iTween.Count (collisionObject.gameObject) <= 0) {
					collisionObject.tag = "NotMove";
					collisionObject.GetComponent<Image> ().enabled = false;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					StartCoroutine ("ForkOnTable", collisionObject.gameObject);
				}
			}
		} else if (collisionObject.name == ("Jug")) {
			// Here the tween check comes before the target check. The jug's collider stays on and
			// only the target's is disabled, so the one jug can pour at each of the jug targets in
			// turn.
			if (iTween.Count (collisionObject.gameObject) <= 0) {
				if (gameObject.name == ("TransJug1") || gameObject.name == ("TransJug2") || gameObject.name == ("TransJug3") || gameObject.name == ("TransJug4")) {
					collisionObject.tag = "NotMove";
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					// The jug moves into the target's parent so the pour positions below are local
					// to the seat area; JuiceAnimation later moves it back under the side bars'
					// parent.
					collisionObject.transform.SetParent (gameObject.transform.parent.transform, true);
					// The jug's third child (index 2) must carry the ParticleSystem that plays
					// during the pour.
					collisionObject.transform.GetChild (2).GetComponent<ParticleSystem> ().Play ();
					// The pour spot depends on the target: the upper seats at y 270 (x 0 and 270),
					// the lower seats at y 180 (x -10 and 285). Each move takes 0.3s.
					if (gameObject.name == ("TransJug1")) {
						iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (0, 270, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));

					} else if (gameObject.name == ("TransJug2")) {
						iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (270, 270, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));

					} else if (gameObject.name == ("TransJug3")) {
						iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (-10, 180, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));

					} else if (gameObject.name == ("TransJug4")) {
						iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (285, 180, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
				
					}
					// Tilts the jug to 42 degrees over 0.1s; JuiceAnimation turns it back to 2
					// degrees.
					iTween.RotateTo (collisionObject.gameObject, iTween.Hash ("time", 0.1f, "z", 42, "easeType", iTween.EaseType.linear));
					// Plays a sound through the PlayEffects component found in Start, using the
					// arguments shown.
					MSState.audioClipSound (8, 0.1f);
					// Runs the pour frames, the glass fill and the return for this jug.
					StartCoroutine ("JuiceAnimation", collisionObject.gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Timeline: 0.3s waits for the move to the seat, then five pour frames (jug-2 to jug-7) every
	/// 0.1s, so the glass fills at about 1.4s and the jug tilts back at 2.3s. It returns at 2.6s,
	/// and the counter is checked at 3.1s. All sprites are loaded by Resources path, so they must
	/// sit under a Resources folder at "Dinner_clean_Screen".
	/// </summary>
	IEnumerator JuiceAnimation(GameObject obj){
		yield return new WaitForSeconds (0.3f);
		// Child 0 of the jug holds the Image whose sprite is swapped for each frame.
		obj.transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Dinner_clean_Screen/jug-2");
		yield return new WaitForSeconds (0.1f);
		obj.transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Dinner_clean_Screen/jug-3");
		yield return new WaitForSeconds (0.1f);
		obj.transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Dinner_clean_Screen/jug-4");
		yield return new WaitForSeconds (0.1f);
		obj.transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Dinner_clean_Screen/jug-5");
		yield return new WaitForSeconds (0.1f);
		obj.transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Dinner_clean_Screen/jug-6");
		yield return new WaitForSeconds (0.1f);
		obj.transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Dinner_clean_Screen/jug-7");
		yield return new WaitForSeconds (0.6f);
		// This branches on this target's name, not the jug's. TransJug1 fills row 0 slot 0,
		// TransJug2 row 0 slot 1, TransJug3 row 1 slot 0, TransJug4 row 1 slot 1. These slots hold
		// the glasses from TransGlass1 to TransGlass4, and the child image enabled is the
		// Glass-N-1 sprite set by GlassOnTable.
		if (gameObject.name == ("TransJug1")) {
			GlassItems.transform.GetChild (0).GetChild (0).GetChild (0).GetComponent<Image> ().enabled = true;

		} else if (gameObject.name == ("TransJug2")) {
			GlassItems.transform.GetChild (0).GetChild (1).GetChild (0).GetComponent<Image> ().enabled = true;

		} else if (gameObject.name == ("TransJug3")) {
			GlassItems.transform.GetChild (1).GetChild (0).GetChild (0).GetComponent<Image> ().enabled = true;

		} else if (gameObject.name == ("TransJug4")) {
			GlassItems.transform.GetChild (1).GetChild (1).GetChild (0).GetComponent<Image> ().enabled = true;
		}
		yield return new WaitForSeconds (0.9f);
		// Tilts back to 2 degrees and leaves the seat area; reparenting keeps the world position,
		// so the next move is in the side bars' parent space.
		iTween.RotateTo (obj.gameObject, iTween.Hash ("time", 0.2f, "z", 2, "easeType", iTween.EaseType.linear));
		obj.transform.SetParent (PlateSideBar.transform.parent.transform, true);
		yield return new WaitForSeconds (0.3f);
		// The shared pour count picks the jug's fill sprite. The first pour shows jugFill1, the
		// third shows jugFill3, and the count never exceeds 4 because it resets here.
		StaticVariables.JuiceJugCount++;
		obj.transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Dinner_clean_Screen/jugFill"+StaticVariables.JuiceJugCount);
		// Takes the jug back to its rest spot at (160, 250).
		iTween.MoveTo (obj.gameObject, iTween.Hash ("position", new Vector3 (160, 250, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (0.5f);
		// On the fourth pour the counter is reset for any later run, and NextItem's Jug branch
		// ends the sequence. Otherwise the jug is untagged so it can be dragged to another seat.
		if (StaticVariables.JuiceJugCount == 4) {
			StaticVariables.JuiceJugCount = 0;
			StartCoroutine ("NextItem", obj.gameObject);
		} else {
			obj.tag = "Untagged";
		}
	}

	/// <summary>
	/// The original plate is still under its side-bar parent, so setting localPosition snaps it
	/// back into its slot. The slots run y 360, 255, 150, 45 and -50 for Plate1 to Plate5.
	/// OnTriggerEnter2D only passes Plate1 to Plate5, so PlateNo always ends up between 1 and 5.
	/// </summary>
	IEnumerator PlateOnTable(GameObject obj){
		int PlateNo = 0;
		// The 0.1s wait lets the drop frame pass before the plate is moved back.
		yield return new WaitForSeconds (0.1f);
		if (obj.name == ("Plate1")) {
			PlateNo = 1;
			obj.transform.localPosition = new Vector3 (0, 360, 0);
		} else if (obj.name == ("Plate2")) {
			PlateNo = 2;
			obj.transform.localPosition = new Vector3 (0, 255, 0);
		} else if (obj.name == ("Plate3")) {
			PlateNo = 3;
			obj.transform.localPosition = new Vector3 (0, 150, 0);
		} else if (obj.name == ("Plate4")) {
			PlateNo = 4;
			obj.transform.localPosition = new Vector3 (0, 45, 0);
		} else if (obj.name == ("Plate5")) {
			PlateNo = 5;
			obj.transform.localPosition = new Vector3 (0, -50, 0);
		}
		// The clone gets the numbered plate sprite and joins the target's parent. With
		// worldPositionStays false it keeps the prefab's local values until they are overwritten
		// below.
		GameObject PlateItem = Instantiate (PlatePref);
		PlateItem.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Dinner_clean_Screen/plate-"+PlateNo);
		PlateItem.transform.SetParent (gameObject.transform.parent.transform, false);
		// Upper seats use 0.85 scale and drop 30 units from y 181 to y 151, with sibling indices 9
		// and 10 placing them in the draw order. Lower seats use full scale and drop from y 20 to
		// y -10.
		if(gameObject.name == ("TransPlate1")){
			PlateItem.transform.localPosition = new Vector3 (-180, 181, 0);
			PlateItem.transform.localScale = new Vector3 (0.85f, 0.85f, 0);
			PlateItem.transform.SetSiblingIndex(9);
			iTween.MoveTo (PlateItem.gameObject, iTween.Hash ("position", new Vector3 (-180, 151, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}else if(gameObject.name == ("TransPlate2")){
			PlateItem.transform.localPosition = new Vector3 (180, 181, 0);
			PlateItem.transform.localScale = new Vector3 (0.85f, 0.85f, 0);
			PlateItem.transform.SetSiblingIndex(10);
			iTween.MoveTo (PlateItem.gameObject, iTween.Hash ("position", new Vector3 (180, 151, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}else if(gameObject.name == ("TransPlate3")){
			PlateItem.transform.localPosition = new Vector3 (220, 20, 0);
			PlateItem.transform.localScale = new Vector3 (1, 1, 0);
			iTween.MoveTo (PlateItem.gameObject, iTween.Hash ("position", new Vector3 (220, -10, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}else if(gameObject.name == ("TransPlate4")){
			PlateItem.transform.localPosition = new Vector3 (-220, 20, 0);
			PlateItem.transform.localScale = new Vector3 (1, 1, 0);
			iTween.MoveTo (PlateItem.gameObject, iTween.Hash ("position", new Vector3 (-220, -10, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
		// After the 0.5s wait the original plate reappears in its slot and is untagged so it can
		// be dragged to another seat.
		yield return new WaitForSeconds (0.5f);
		obj.GetComponent<Image> ().enabled = true;
		obj.tag = "Untagged";
		// The counter is shared by every plate target and counts placements, not distinct plates.
		// The target that makes the fourth placement resets it and starts NextItem with the plate,
		// which brings in the glasses.
		StaticVariables.PlateOnTableCount++;

		if (StaticVariables.PlateOnTableCount == 4) {
			StaticVariables.PlateOnTableCount = 0;
			StartCoroutine ("NextItem", obj.gameObject);
		}
	}

	/// <summary>
	/// Same slot reset and numbering as PlateOnTable, applied to Glass1 to Glass5.
	/// </summary>
	IEnumerator GlassOnTable(GameObject obj){
		int GlassNo = 0;
		yield return new WaitForSeconds (0.1f);
		if (obj.name == ("Glass1")) {
			GlassNo = 1;
			obj.transform.localPosition = new Vector3 (0, 360, 0);
		} else if (obj.name == ("Glass2")) {
			GlassNo = 2;
			obj.transform.localPosition = new Vector3 (0, 255, 0);
		} else if (obj.name == ("Glass3")) {
			GlassNo = 3;
			obj.transform.localPosition = new Vector3 (0, 150, 0);
		} else if (obj.name == ("Glass4")) {
			GlassNo = 4;
			obj.transform.localPosition = new Vector3 (0, 45, 0);
		} else  if (obj.name == ("Glass5")) {
			GlassNo = 5;
			obj.transform.localPosition = new Vector3 (0, -50, 0);
		}
		// The clone's main image shows Glass-N, and its child 0 shows Glass-N-1. That child image
		// is the one JuiceAnimation enables after the jug pours.
		GameObject GlassItem = Instantiate (GlassPref);
		GlassItem.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Dinner_clean_Screen/Glass-"+GlassNo);
		GlassItem.transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Dinner_clean_Screen/Glass-"+GlassNo+"-1");
		// Glasses go into GlassItems rows instead of the target's parent: TransGlass1 and 2 into
		// row 0, TransGlass3 and 4 into row 1. SetSiblingIndex keeps the first glass of a pair
		// before the second whatever order they are placed in, when a row holds just its two
		// glasses; that order is how JuiceAnimation finds them. Upper glasses drop from y 181 to y
		// 140, and lower ones rise from y 20 to y 50.
		if(gameObject.name == ("TransGlass1")){
			GlassItem.transform.SetParent (GlassItems.transform.GetChild (0).gameObject.transform, false);
			GlassItem.transform.SetSiblingIndex(0);
			GlassItem.transform.localPosition = new Vector3 (-135, 181, 0);
			iTween.MoveTo (GlassItem.gameObject, iTween.Hash ("position", new Vector3 (-135, 140, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}else if(gameObject.name == ("TransGlass2")){
			GlassItem.transform.SetParent (GlassItems.transform.GetChild (0).gameObject.transform, false);
			GlassItem.transform.SetSiblingIndex(1);
			GlassItem.transform.localPosition = new Vector3 (135, 181, 0);
			iTween.MoveTo (GlassItem.gameObject, iTween.Hash ("position", new Vector3 (135, 140, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}else if(gameObject.name == ("TransGlass3")){
			GlassItem.transform.SetParent (GlassItems.transform.GetChild (1).gameObject.transform, false);
			GlassItem.transform.SetSiblingIndex(0);
			GlassItem.transform.localPosition = new Vector3 (-150, 20, 0);
			iTween.MoveTo (GlassItem.gameObject, iTween.Hash ("position", new Vector3 (-150, 50, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}else if(gameObject.name == ("TransGlass4")){
			GlassItem.transform.SetParent (GlassItems.transform.GetChild (1).gameObject.transform, false);
			GlassItem.transform.SetSiblingIndex(1);
			GlassItem.transform.localPosition = new Vector3 (150, 20, 0);
			iTween.MoveTo (GlassItem.gameObject, iTween.Hash ("position", new Vector3 (150, 50, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
		// Same finish as the plates: show and untag the original, count the placement, and on the
		// fourth reset the counter and move on to the forks.
		yield return new WaitForSeconds (0.5f);
		obj.GetComponent<Image> ().enabled = true;
		obj.tag = "Untagged";
		StaticVariables.GlassOnTableCount++;

		if (StaticVariables.GlassOnTableCount == 4) {
			StaticVariables.GlassOnTableCount = 0;
			StartCoroutine ("NextItem", obj.gameObject);
		}
	}

	/// <summary>
	/// Same slot reset and numbering as PlateOnTable, applied to Fork1 to Fork5, with Fork-Knife-N
	/// sprites.
	/// </summary>
	IEnumerator ForkOnTable(GameObject obj){
		int ForkNo = 0;
		yield return new WaitForSeconds (0.1f);
		if (obj.name == ("Fork1")) {
			ForkNo = 1;
			obj.transform.localPosition = new Vector3 (0, 360, 0);
		} else if (obj.name == ("Fork2")) {
			ForkNo = 2;
			obj.transform.localPosition = new Vector3 (0, 255, 0);
		} else if (obj.name == ("Fork3")) {
			ForkNo = 3;
			obj.transform.localPosition = new Vector3 (0, 150, 0);
		} else if (obj.name == ("Fork4")) {
			ForkNo = 4;
			obj.transform.localPosition = new Vector3 (0, 45, 0);
		} else if (obj.name == ("Fork5")) {
			ForkNo = 5;
			obj.transform.localPosition = new Vector3 (0, -50, 0);
		}

		// The clone joins the target's parent. Upper seats (1 and 2) rise 9 units from y 181 to y
		// 190, and lower seats (3 and 4) drop from y 20 to y -50.
		GameObject ForkItem = Instantiate (ForkPref);
		ForkItem.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Dinner_clean_Screen/Fork-Knife-"+ForkNo);
		ForkItem.transform.SetParent (gameObject.transform.parent.transform, false);
		if(gameObject.name == ("TransForkKnife1")){
			ForkItem.transform.localPosition = new Vector3 (-170, 181, 0);
			iTween.MoveTo (ForkItem.gameObject, iTween.Hash ("position", new Vector3 (-170, 190, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}else if(gameObject.name == ("TransForkKnife2")){
			ForkItem.transform.localPosition = new Vector3 (170, 181, 0);
			// A negative x scale mirrors the sprite for this seat; the two-argument Vector3 sets z
			// to 0.
			ForkItem.transform.localScale = new Vector3 (-1, 1);
			iTween.MoveTo (ForkItem.gameObject, iTween.Hash ("position", new Vector3 (170, 190, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}else if(gameObject.name == ("TransForkKnife3")){
			ForkItem.transform.localPosition = new Vector3 (-235, 20, 0);
			iTween.MoveTo (ForkItem.gameObject, iTween.Hash ("position", new Vector3 (-235, -50, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}else if(gameObject.name == ("TransForkKnife4")){
			ForkItem.transform.localPosition = new Vector3 (235, 20, 0);
			ForkItem.transform.localScale = new Vector3 (-1, 1);
			iTween.MoveTo (ForkItem.gameObject, iTween.Hash ("position", new Vector3 (235, -50, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
		// After the fourth fork placement the counter resets and NextItem brings in the jug.
		yield return new WaitForSeconds (0.5f);
		obj.GetComponent<Image> ().enabled = true;
		obj.tag = "Untagged";
		StaticVariables.ForkOnTableCount++;

		if (StaticVariables.ForkOnTableCount == 4) {
			StaticVariables.ForkOnTableCount = 0;
			StartCoroutine ("NextItem", obj.gameObject);
		}
	}

	/// <summary>
	/// Each stage slides its object in with an overshoot, for example Candle2 to x 130 over 0.2s
	/// and then back to x 100 over 0.05s. The order runs from Candle1 to Candle2, noodles, soup,
	/// plates, glasses, forks and jug, and the targets for the next stage are switched on at the
	/// end of each step. The coroutine runs on the target that finished the stage, which is
	/// deactivated at the end.
	/// </summary>
	IEnumerator NextItem(GameObject obj){
		// Turns on no new target: Candle2 lands on whichever candle target is still free.
		if (obj.name == ("Candle1")) {
			yield return new WaitForSeconds (0.5f);
			iTween.MoveTo (Candle2.gameObject, iTween.Hash ("x", 130, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.2f);
			iTween.MoveTo (Candle2.gameObject, iTween.Hash ("x", 100, "time", 0.05f, "easeType", iTween.EaseType.linear, "islocal", true));
		} else if (obj.name == ("Candle2")) {
			yield return new WaitForSeconds (0.8f);
			iTween.MoveTo (Noodles.gameObject, iTween.Hash ("x", 130, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.2f);
			iTween.MoveTo (Noodles.gameObject, iTween.Hash ("x", 100, "time", 0.05f, "easeType", iTween.EaseType.linear, "islocal", true));
			TransNoodles.SetActive (true);
		} else if (obj.name == ("Noodles")) {
			yield return new WaitForSeconds (0.8f);
			iTween.MoveTo (Soup.gameObject, iTween.Hash ("x", 130, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.2f);
			iTween.MoveTo (Soup.gameObject, iTween.Hash ("x", 100, "time", 0.05f, "easeType", iTween.EaseType.linear, "islocal", true));
			TransSoup.SetActive (true);
		} else if (obj.name == ("Soup")) {
			// The soup stage brings in the plate side bar with no initial wait and enables all
			// four plate targets.
			iTween.MoveTo (PlateSideBar.gameObject, iTween.Hash ("x", 130, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.3f);
			iTween.MoveTo (PlateSideBar.gameObject, iTween.Hash ("x", 100, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
			TransPlate1.SetActive (true);
			TransPlate2.SetActive (true);
			TransPlate3.SetActive (true);
			TransPlate4.SetActive (true);
		} else if (obj.name == ("Plate1") || obj.name == ("Plate2") || obj.name == ("Plate3") || obj.name == ("Plate4") || obj.name == ("Plate5")) {
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (PlateSideBar.gameObject, iTween.Hash ("x", 130, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (PlateSideBar.gameObject, iTween.Hash ("x", -150, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (GlassSideBar.gameObject, iTween.Hash ("x", 130, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.3f);
			iTween.MoveTo (GlassSideBar.gameObject, iTween.Hash ("x", 100, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
			TransGlass1.SetActive (true);
			TransGlass2.SetActive (true);
			TransGlass3.SetActive (true);
			TransGlass4.SetActive (true);
		} else if (obj.name == ("Glass1") || obj.name == ("Glass2") || obj.name == ("Glass3") || obj.name == ("Glass4") || obj.name == ("Glass5")) {
			// The glass bar leaves and the fork bar arrives with its four targets.
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (GlassSideBar.gameObject, iTween.Hash ("x", 130, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (GlassSideBar.gameObject, iTween.Hash ("x", -150, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (ForkSideBar.gameObject, iTween.Hash ("x", 130, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.3f);
			iTween.MoveTo (ForkSideBar.gameObject, iTween.Hash ("x", 100, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
			TransFork1.SetActive (true);
			TransFork2.SetActive (true);
			TransFork3.SetActive (true);
			TransFork4.SetActive (true);
		} else if (obj.name == ("Fork1") || obj.name == ("Fork2") || obj.name == ("Fork3") || obj.name == ("Fork4") || obj.name == ("Fork5")) {
			// The fork bar leaves, the jug slides in to x 100 and the jug targets turn on.
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (ForkSideBar.gameObject, iTween.Hash ("x", 130, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (ForkSideBar.gameObject, iTween.Hash ("x", -150, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.1f);
			iTween.MoveTo (jug.gameObject, iTween.Hash ("x", 130, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.3f);
			iTween.MoveTo (jug.gameObject, iTween.Hash ("x", 100, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
			TransJug1.SetActive (true);
			TransJug2.SetActive (true);
			TransJug3.SetActive (true);
			TransJug4.SetActive (true);
		} else if (obj.name == ("Jug")) {
			// Final stage: the jug slides off to x -250 and SpriteObj is asked to run
			// CharacterSmilingAnimation.
			iTween.MoveTo (jug.gameObject, iTween.Hash ("x", -250, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
			SpriteObj.SendMessage ("CharacterSmilingAnimation");
		}
		// After one second the finishing target is deactivated. That stops any coroutines still
		// running on this component and removes the target from play.
		yield return new WaitForSeconds (1.0f);
		gameObject.SetActive (false);

	}
}
