/*
 * Runs a step-by-step toilet-cleaning mini-game. The same component sits on several scene objects,
 * and OnTriggerEnter2D chooses what to do from this object's name and the name of the item that
 * touched it. Each finished step starts a coroutine by string name. The coroutine slides the next
 * tool in with iTween and turns on the colliders and hints for the following step. The order is
 * Paper to Garbage, NewPaper to PaperStand, Mob on three floor patches, waterCleaner on three
 * puddles, pump, LiquidCleaner on four holders, Brush on the same holders, then Shower. Progress
 * lives in StaticVariables fields (fade alphas and step counters) that all instances share, which
 * is how three separate patches add up to one step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Every branch and coroutine works with the fields of the instance whose trigger fired. Each scene
/// object carrying this component must therefore have the fields used by its own branch and
/// coroutines assigned in the inspector.
/// </summary>
public class ToiletItemCollision : MonoBehaviour {

    /// <summary>
    /// Tools that coroutines slide into view one step later. Only the instance that runs the
    /// matching coroutine needs each of these set.
    /// </summary>
    public GameObject NewTissuePaper;
    public GameObject Mob;
    public GameObject waterCleaner;
    public GameObject Pump;
    public GameObject Brush;
    public GameObject Shower;

    /// <summary>
    /// Hidden when Paper lands in Garbage.
    /// </summary>
    public GameObject TissueHint;
    
    /// <summary>
    /// Puddle images on the three floor patches. The Mob pass fades them in as the dirt fades out,
    /// and FloorDirtCheck turns on their colliders for the waterCleaner pass.
    /// </summary>
    public GameObject waterDrops1;
    public GameObject waterDrops2;
    public GameObject waterDrops3;
    /// <summary>
    /// Receives CharacterSmilingAnimation when the shower step finishes.
    /// </summary>
    public GameObject SpriteObj;

    /// <summary>
    /// Overlays on the four holders. Brush hits fade them in, and the shower fades all four out
    /// together.
    /// </summary>
    public GameObject LiquidToilet1;
    public GameObject LiquidToilet2;
    public GameObject LiquidToilet3;
    public GameObject LiquidToilet4;

    /// <summary>
    /// Dirt images faded by the brush. ToiletDirt2 and 5 go with holder 1, 3 and 6 with holder 2, 1
    /// and 4 with holder 3, and 7 with holder 4.
    /// </summary>
    public GameObject ToiletDirt1;
    public GameObject ToiletDirt2;
    public GameObject ToiletDirt3;
    public GameObject ToiletDirt4;
    public GameObject ToiletDirt5;
    public GameObject ToiletDirt6;
    public GameObject ToiletDirt7;

    /// <summary>
    /// Each of these fades out as its holder's alpha rises under the brush.
    /// </summary>
    public GameObject liquidCleaner1;
    public GameObject liquidCleaner2;
    public GameObject liquidCleaner3;
    public GameObject liquidCleaner4;

    /// <summary>
    /// newTissueHint marks the stand. DirtHint1 to 4 mark the four holders in both the liquid and
    /// brush steps.
    /// </summary>
    public GameObject newTissueHint;
    public GameObject DirtHint1;
    public GameObject DirtHint2;
    public GameObject DirtHint3;
    public GameObject DirtHint4;

    /// <summary>
    /// Sound player looked up by name in Start; only the Garbage branch uses it.
    /// </summary>
    PlayEffects MSState;

    /// <summary>
    /// Hints for the three floor patches. They are shown for both the Mob and waterCleaner passes
    /// and hidden one by one as each patch is cleared.
    /// </summary>
    public GameObject floorhint1;
    public GameObject floorhint2;
    public GameObject floorhint3;

    /// <summary>
    /// Shown when the pump arrives, hidden when it is placed in pumpColl.
    /// </summary>
    public GameObject ToiletPumpHint;

    void Start()
    {
        // Every instance looks up the object named SoundEffects. If that object is not in the
        // scene, GetComponent is called on null and Start throws.
        MSState = GameObject.Find("SoundEffects").GetComponent<PlayEffects>();
    }

	// Update is called once per frame
    void Update()
    {
	
    }

    /// <summary>
    /// Unity calls this when another 2D collider enters this object's trigger. The else-if chain is
    /// tested top to bottom and at most one branch runs. The branches keyed only on the item's name
    /// (Mob, waterCleaner, Brush) come after the holder-specific LiquidCleaner branches. The
    /// iTween.Count check makes every branch ignore an item while it is still tweening, for example
    /// a tool that is still sliding in.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collisionObject)
    {
        //Paper collision with Garbage
        if (gameObject.name == "Garbage" && collisionObject.name == "Paper" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // The NotMove tag marks the paper as placed. LiquidAnim shows the reverse, resetting a
            // tool to Untagged when it may be used again.
            collisionObject.tag = "NotMove";
            MSState.audioClipSound(16, 0f);
            TissueHint.SetActive(false);
            // Removing the paper's collider stops it from triggering again. Destroy takes effect
            // at the end of the frame, after this handler has finished.
            Destroy(collisionObject.GetComponent<BoxCollider2D>());
            // Parenting first makes the next coordinates local to Garbage. The paper snaps to
            // (-75, 20), slides to (-10, 0) over 0.3 s, and from 0.1 s in shrinks to 0.7 scale.
            collisionObject.transform.SetParent(gameObject.transform);
            collisionObject.transform.localPosition = new Vector3(-75, 20, 0);
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-10f, 0, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay", 0.1f, "time", 0.3f, "scale", Vector3.one * 0.7f, "easeType", iTween.EaseType.linear));
            // The coroutine runs on this Garbage instance, so this instance's NewTissuePaper and
            // newTissueHint fields are the ones used. Renaming the method breaks this string call
            // without any compile error.
            StartCoroutine("NewTissuePaperCall");
        }
        //New paper placing in object paper stand 
        else if (gameObject.name == "PaperStand" && collisionObject.name == "NewPaper" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            newTissueHint.SetActive(false);
            // Keeps the stand's collider on; NewTissuePaperCall is what enables it.
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
            Destroy(collisionObject.GetComponent<BoxCollider2D>());
            collisionObject.transform.SetParent(gameObject.transform);
            // The paper snaps to (65, 20) inside the stand, then slides to (31, 5) over 0.2 s.
            collisionObject.transform.localPosition = new Vector3(65, 20, 0);
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(31, 5, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
            StartCoroutine("MobCall");
        }
        //floor dirt cleaning by mob
        else if (collisionObject.name == "Mob" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Each Mob hit lowers the patch's shared alpha by 0.1. The dirt image follows that
            // value and the puddle image shows its complement. Starting from 1, three hits give
            // dirt about 0.7 and drops about 0.3, so the patch turns from dirt into water as it is
            // wiped.
            if (gameObject.name == "FloorDirt1")
            {
                StaticVariables.ToiletFloorAlpha1 -= 0.1f;
                // Every fade here uses duration 0, so it applies immediately and the last call
                // wins. The drops image is zeroed, enabled, and then set to 1 minus the dirt
                // alpha.
                waterDrops1.GetComponent<Image>().CrossFadeAlpha(0.0f, 0.0f, true);
                waterDrops1.GetComponent<Image>().enabled = true;
                waterDrops1.GetComponent<Image>().CrossFadeAlpha(1.0f - StaticVariables.ToiletFloorAlpha1, 0.0f, true);
                gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ToiletFloorAlpha1, 0.0f, true);
                // Repeated float subtraction of 0.1 need not land exactly on 0, hence the <= 0
                // test; from 1 it takes about ten hits. Disabling the collider stops further hits
                // on this patch. The alpha returns to 1 so the waterCleaner pass fades the drops
                // from full, matching their visible alpha at that point.
                if (StaticVariables.ToiletFloorAlpha1 <= 0)
                {
                    floorhint1.SetActive(false);
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    StaticVariables.ToiletFloorAlpha1 = 1;
                    // Passes the Mob in so that whichever patch finishes third can send it away.
                    StartCoroutine("FloorDirtCheck", collisionObject.gameObject);
                }
            }
            else if (gameObject.name == "FloorDirt2")
            {
                // Same as FloorDirt1, using the second patch's alpha, drops image and hint.
                StaticVariables.ToiletFloorAlpha2 -= 0.1f;
                waterDrops2.GetComponent<Image>().CrossFadeAlpha(0.0f, 0.0f, true);
                waterDrops2.GetComponent<Image>().enabled = true;
                waterDrops2.GetComponent<Image>().CrossFadeAlpha(1.0f - StaticVariables.ToiletFloorAlpha2, 0.0f, true);
                gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ToiletFloorAlpha2, 0.0f, true);
                if (StaticVariables.ToiletFloorAlpha2 <= 0)
                {
                    floorhint2.SetActive(false);
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    StaticVariables.ToiletFloorAlpha2 = 1;
                    StartCoroutine("FloorDirtCheck", collisionObject.gameObject);
                }
            }
            else if (gameObject.name == "FloorDirt3")
            {
                // Same as FloorDirt1, using the third patch's alpha, drops image and hint.
                StaticVariables.ToiletFloorAlpha3 -= 0.1f;
                waterDrops3.GetComponent<Image>().CrossFadeAlpha(0.0f, 0.0f, true);
                waterDrops3.GetComponent<Image>().enabled = true;
                waterDrops3.GetComponent<Image>().CrossFadeAlpha(1.0f - StaticVariables.ToiletFloorAlpha3, 0.0f, true);
                gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ToiletFloorAlpha3, 0.0f, true);
                if (StaticVariables.ToiletFloorAlpha3 <= 0)
                {
                    
                    floorhint3.SetActive(false);
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    StaticVariables.ToiletFloorAlpha3 = 1;
                    StartCoroutine("FloorDirtCheck", collisionObject.gameObject);
                }
            }
        }
        //floor dirt cleaning by watercleaner
        else if (collisionObject.name == "waterCleaner" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // The second floor pass reuses the ToiletFloorAlpha fields, which the Mob pass left at
            // 1. Only the drops image fades here. The WaterDrops colliders were switched on by
            // FloorDirtCheck after all three dirt patches were done.
            if (gameObject.name == "WaterDrops1")
            {
                StaticVariables.ToiletFloorAlpha1 -= 0.1f;
                gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ToiletFloorAlpha1, 0.0f, true);
                // As in the Mob pass, each cleared puddle stops colliding and counts once toward
                // FloorWaterDropsCheck.
                if (StaticVariables.ToiletFloorAlpha1 <= 0)
                {
                    floorhint1.SetActive(false);
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    StaticVariables.ToiletFloorAlpha1 = 1;
                    StartCoroutine("FloorWaterDropsCheck", collisionObject.gameObject);
                }
            }
            else if (gameObject.name == "WaterDrops2")
            {
                StaticVariables.ToiletFloorAlpha2 -= 0.1f;
                gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ToiletFloorAlpha2, 0.0f, true);
                if (StaticVariables.ToiletFloorAlpha2 <= 0)
                {
                    floorhint2.SetActive(false);
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    StaticVariables.ToiletFloorAlpha2 = 1;
                    StartCoroutine("FloorWaterDropsCheck", collisionObject.gameObject);
                }
            }
            else if (gameObject.name == "WaterDrops3")
            {
                StaticVariables.ToiletFloorAlpha3 -= 0.1f;
                gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ToiletFloorAlpha3, 0.0f, true);
                if (StaticVariables.ToiletFloorAlpha3 <= 0)
                {
                    floorhint3.SetActive(false);
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    StaticVariables.ToiletFloorAlpha3 = 1;
                    StartCoroutine("FloorWaterDropsCheck", collisionObject.gameObject);
                }
            }
        }
        //pump hole with pump joint script
        else if (gameObject.name == "pumpColl" && collisionObject.name == "pump" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // The pump is pinned at (-72, -25) inside pumpColl with both colliders off. After this
            // it is used through its Button rather than by collision.
            collisionObject.tag = "NotMove";
            ToiletPumpHint.SetActive(false);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.transform.SetParent(gameObject.transform);
            collisionObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.transform.localPosition = new Vector3(-72, -25, 0);
            collisionObject.GetComponent<Button>().interactable = true;
        }
        //liquid holder 1 with Liquid Cleaner
        else if (gameObject.name == "LiquidColl1" && collisionObject.name == "LiquidCleaner" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Each holder accepts the LiquidCleaner once, because its own collider is disabled
            // here until LiquidAnim's fourth run turns it back on.
            collisionObject.tag = "NotMove";
            DirtHint1.SetActive(false);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.transform.SetParent(gameObject.transform);
            // Positions are local to the holder after parenting. Holders 1 and 2 use (-150, -72);
            // holders 3 and 4 use (69, -164). The 0.1 s rotate to z = 300 tilts the bottle while
            // it moves.
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-150, -72, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.RotateTo(collisionObject.gameObject, iTween.Hash("time", 0.1f, "z", 300, "easeType", iTween.EaseType.linear));
            // LiquidAnim runs on this holder and scales this holder's first child.
            StartCoroutine("LiquidAnim", collisionObject.gameObject);
        }
        else if (gameObject.name == "LiquidColl2" && collisionObject.name == "LiquidCleaner" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Same as LiquidColl1, with the second hint.
            collisionObject.tag = "NotMove";
            DirtHint2.SetActive(false);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.transform.SetParent(gameObject.transform);
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-150, -72, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.RotateTo(collisionObject.gameObject, iTween.Hash("time", 0.1f, "z", 300, "easeType", iTween.EaseType.linear));
            StartCoroutine("LiquidAnim", collisionObject.gameObject);
        }
        else if (gameObject.name == "LiquidColl3" && collisionObject.name == "LiquidCleaner" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Same as LiquidColl1, with the third hint and the (69, -164) position.
            collisionObject.tag = "NotMove";
            DirtHint3.SetActive(false);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.transform.SetParent(gameObject.transform);
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(69, -164, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.RotateTo(collisionObject.gameObject, iTween.Hash("time", 0.1f, "z", 300, "easeType", iTween.EaseType.linear));
            StartCoroutine("LiquidAnim", collisionObject.gameObject);
        }
        else if (gameObject.name == "LiquidColl4" && collisionObject.name == "LiquidCleaner" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Same as LiquidColl3, with the fourth hint.
            collisionObject.tag = "NotMove";
            DirtHint4.SetActive(false);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.transform.SetParent(gameObject.transform);
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(69, -164, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.RotateTo(collisionObject.gameObject, iTween.Hash("time", 0.1f, "z", 300, "easeType", iTween.EaseType.linear));
            StartCoroutine("LiquidAnim", collisionObject.gameObject);
        }
        //toilet cleaning by brush
        else if (collisionObject.name == "Brush" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Each brush hit adds 0.1 to this holder's shared alpha and fades LiquidToilet1 in to
            // that value. ToiletDirt2, ToiletDirt5 and liquidCleaner1 fade to its complement, so
            // at 0.4 the overlay shows 0.4 and the dirt shows 0.6.
            if (gameObject.name == "LiquidColl1") {
                // The overlay is only enabled on the first hit. It is zeroed just before, so from
                // then on its alpha is whatever the shared value sets.
                if (!LiquidToilet1.GetComponent<Image>().enabled)
                {
                    LiquidToilet1.GetComponent<Image>().CrossFadeAlpha(0, 0, true);
                    LiquidToilet1.GetComponent<Image>().enabled = true;
                }
                StaticVariables.LiquidCleanerAlpha1 += 0.1f;
                LiquidToilet1.GetComponent<Image>().CrossFadeAlpha(StaticVariables.LiquidCleanerAlpha1, 0, true);
                // 0.99 rather than 1 leaves room for float drift, since ten additions of 0.1 may
                // land just under 1. Disabling the collider stops this holder from counting past
                // that point.
                if (StaticVariables.LiquidCleanerAlpha1 >= 0.99f)
                {
                    DirtHint1.SetActive(false);
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                }
                ToiletDirt2.GetComponent<Image>().CrossFadeAlpha(1.0f - StaticVariables.LiquidCleanerAlpha1, 0f, true);
                ToiletDirt5.GetComponent<Image>().CrossFadeAlpha(1.0f - StaticVariables.LiquidCleanerAlpha1, 0f, true);
                liquidCleaner1.GetComponent<Image>().CrossFadeAlpha(1.0f - StaticVariables.LiquidCleanerAlpha1, 0f, true);
                // Every holder branch repeats this all-four check, so whichever holder finishes
                // last triggers completion. The finished holders no longer collide, so this fires
                // once.
                if (StaticVariables.LiquidCleanerAlpha1 >= 0.99f && StaticVariables.LiquidCleanerAlpha2 >= 0.99f && StaticVariables.LiquidCleanerAlpha3 >= 0.99f && StaticVariables.LiquidCleanerAlpha4 >= 0.99f)
                {
                    collisionObject.tag = "NotMove";
                    // Swaps the sprite on the holder's parent for one loaded from a Resources
                    // path. Resources.Load returns null if no sprite exists there.
                    gameObject.transform.parent.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Toilet_clean_Screen/clean_toilet");
                    // BrushCleanDone sends the brush away and brings the Shower in.
                    StartCoroutine("BrushCleanDone", collisionObject.gameObject);
                }
            }
            else if (gameObject.name == "LiquidColl2")
            {
                // Same as LiquidColl1, but this holder fades ToiletDirt3, ToiletDirt6 and
                // liquidCleaner2.
                if (!LiquidToilet2.GetComponent<Image>().enabled)
                {
                    LiquidToilet2.GetComponent<Image>().CrossFadeAlpha(0, 0, true);
                    LiquidToilet2.GetComponent<Image>().enabled = true;
                }
                StaticVariables.LiquidCleanerAlpha2 += 0.1f;
                LiquidToilet2.GetComponent<Image>().CrossFadeAlpha(StaticVariables.LiquidCleanerAlpha2, 0, true);
                if (StaticVariables.LiquidCleanerAlpha2 >= 0.99f)
                {
                    DirtHint2.SetActive(false);
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                }
                ToiletDirt3.GetComponent<Image>().CrossFadeAlpha(1.0f - StaticVariables.LiquidCleanerAlpha2, 0f, true);
                ToiletDirt6.GetComponent<Image>().CrossFadeAlpha(1.0f - StaticVariables.LiquidCleanerAlpha2, 0f, true);
                liquidCleaner2.GetComponent<Image>().CrossFadeAlpha(1.0f - StaticVariables.LiquidCleanerAlpha2, 0f, true);
                if (StaticVariables.LiquidCleanerAlpha1 >= 0.99f && StaticVariables.LiquidCleanerAlpha2 >= 0.99f && StaticVariables.LiquidCleanerAlpha3 >= 0.99f && StaticVariables.LiquidCleanerAlpha4 >= 0.99f)
                {
                    collisionObject.tag = "NotMove";
                    gameObject.transform.parent.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Toilet_clean_Screen/clean_toilet");
                    StartCoroutine("BrushCleanDone", collisionObject.gameObject);
                }
            }
            else if (gameObject.name == "LiquidColl3")
            {
                // Same as LiquidColl1, but this holder fades ToiletDirt1, ToiletDirt4 and
                // liquidCleaner3.
                if (!LiquidToilet3.GetComponent<Image>().enabled)
                {
                    LiquidToilet3.GetComponent<Image>().CrossFadeAlpha(0, 0, true);
                    LiquidToilet3.GetComponent<Image>().enabled = true;
                }
                StaticVariables.LiquidCleanerAlpha3 += 0.1f;
                LiquidToilet3.GetComponent<Image>().CrossFadeAlpha(StaticVariables.LiquidCleanerAlpha3, 0, true);
                if (StaticVariables.LiquidCleanerAlpha3 >= 0.99f)
                {
                    DirtHint3.SetActive(false);
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                }
                ToiletDirt1.GetComponent<Image>().CrossFadeAlpha(1.0f - StaticVariables.LiquidCleanerAlpha3, 0f, true);
                ToiletDirt4.GetComponent<Image>().CrossFadeAlpha(1.0f - StaticVariables.LiquidCleanerAlpha3, 0f, true);
                liquidCleaner3.GetComponent<Image>().CrossFadeAlpha(1.0f - StaticVariables.LiquidCleanerAlpha3, 0f, true);
                if (StaticVariables.LiquidCleanerAlpha1 >= 0.99f && StaticVariables.LiquidCleanerAlpha2 >= 0.99f && StaticVariables.LiquidCleanerAlpha3 >= 0.99f && StaticVariables.LiquidCleanerAlpha4 >= 0.99f)
                {
                    collisionObject.tag = "NotMove";
                    gameObject.transform.parent.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Toilet_clean_Screen/clean_toilet");
                    StartCoroutine("BrushCleanDone", collisionObject.gameObject);
                }
            }
            else if (gameObject.name == "LiquidColl4")
            {
                // Same as LiquidColl1, but this holder fades only ToiletDirt7 and liquidCleaner4.
                if (!LiquidToilet4.GetComponent<Image>().enabled)
                {
                    LiquidToilet4.GetComponent<Image>().CrossFadeAlpha(0, 0, true);
                    LiquidToilet4.GetComponent<Image>().enabled = true;
                }
                StaticVariables.LiquidCleanerAlpha4 += 0.1f;
                LiquidToilet4.GetComponent<Image>().CrossFadeAlpha(StaticVariables.LiquidCleanerAlpha4, 0, true);
                
                if (StaticVariables.LiquidCleanerAlpha4 >= 0.99f)
                {
                    DirtHint4.SetActive(false);
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                }
                ToiletDirt7.GetComponent<Image>().CrossFadeAlpha(1.0f - StaticVariables.LiquidCleanerAlpha4, 0f, true);

                liquidCleaner4.GetComponent<Image>().CrossFadeAlpha(1.0f - StaticVariables.LiquidCleanerAlpha4, 0f, true);
                if (StaticVariables.LiquidCleanerAlpha1 >= 0.99f && StaticVariables.LiquidCleanerAlpha2 >= 0.99f && StaticVariables.LiquidCleanerAlpha3 >= 0.99f && StaticVariables.LiquidCleanerAlpha4 >= 0.99f)
                {
                    collisionObject.tag = "NotMove";
                    gameObject.transform.parent.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Toilet_clean_Screen/clean_toilet");
                    StartCoroutine("BrushCleanDone", collisionObject.gameObject);
                }
            }

           
        }
        //toilet cleaning by shower
        else if (gameObject.name == "CleanColl" && collisionObject.name == "Shower" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Each shower hit on CleanColl lowers LiquidCleanerAlpha1 by 0.1 and applies that
            // single value to all four overlays. After the brush step it is about 1, so roughly
            // ten hits clear them.
            StaticVariables.LiquidCleanerAlpha1 -= 0.1f;
            LiquidToilet1.GetComponent<Image>().CrossFadeAlpha(StaticVariables.LiquidCleanerAlpha1, 0, true);
            LiquidToilet2.GetComponent<Image>().CrossFadeAlpha(StaticVariables.LiquidCleanerAlpha1, 0, true);
            LiquidToilet3.GetComponent<Image>().CrossFadeAlpha(StaticVariables.LiquidCleanerAlpha1, 0, true);
            LiquidToilet4.GetComponent<Image>().CrossFadeAlpha(StaticVariables.LiquidCleanerAlpha1, 0, true);
           
            // At 0 both colliders turn off and the shower moves to local x = -1500. SpriteObj then
            // gets CharacterSmilingAnimation by SendMessage, which calls that method on its
            // components and logs an error if none of them has it.
            if (StaticVariables.LiquidCleanerAlpha1 <= 0)
            {
                collisionObject.tag = "NotMove";
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collisionObject.GetComponent<BoxCollider2D>().enabled = false;
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("x", -1500, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
                SpriteObj.SendMessage("CharacterSmilingAnimation");
            }
        }
    }
    /// <summary>
    /// Waits 0.5 s for the binning tween, then slides NewTissuePaper to local x = 310. After 0.3 s
    /// it settles back to 290 over 0.05 s, a 20-unit overshoot. Only then is PaperStand found by
    /// name and its collider enabled; GameObject.Find sees active objects only.
    /// </summary>
    IEnumerator NewTissuePaperCall()
    {
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(NewTissuePaper.gameObject, iTween.Hash("x", 310, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(NewTissuePaper.gameObject, iTween.Hash("x", 290, "time", 0.05f, "easeType", iTween.EaseType.linear, "islocal", true));
        GameObject.Find("PaperStand").GetComponent<BoxCollider2D>().enabled = true;
        newTissueHint.SetActive(true);
    }
    /// <summary>
    /// Same slide-in as NewTissuePaperCall, for Mob, from 390 back to 380. After a further 0.1 s
    /// the three floor hints appear.
    /// </summary>
    IEnumerator MobCall()
    {
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(Mob.gameObject, iTween.Hash("x", 390, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(Mob.gameObject, iTween.Hash("x", 380, "time", 0.05f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.1f);
        floorhint1.SetActive(true);
        floorhint2.SetActive(true);
        floorhint3.SetActive(true);
    }
   
    //check for water clean
    IEnumerator FloorDirtCheck(GameObject obj)
    {
        // Each finished dirt patch runs this once, after 0.2 s. ToiletFloorDirtCount is shared by
        // all instances, so only the third run passes the check. It resets the count to 0 so
        // FloorWaterDropsCheck can count its own three puddles from zero.
        yield return new WaitForSeconds(0.2f);
        StaticVariables.ToiletFloorDirtCount += 1;
        if ((StaticVariables.ToiletFloorDirtCount) == 3)
        {
            StaticVariables.ToiletFloorDirtCount = 0;
            // The Mob stops colliding, is tagged as placed, and moves off to (-800, -230).
            obj.GetComponent<BoxCollider2D>().enabled = false;
            obj.tag = "NotMove";
            iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(-800, -230, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.3f);
            // The waterCleaner slides in from 390 back to 360. Then the puddle colliders turn on
            // and the hints the Mob pass hid are shown again.
            iTween.MoveTo(waterCleaner.gameObject, iTween.Hash("x", 390, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.3f);
            iTween.MoveTo(waterCleaner.gameObject, iTween.Hash("x", 360, "time", 0.05f, "easeType", iTween.EaseType.linear, "islocal", true));
            waterDrops1.GetComponent<BoxCollider2D>().enabled = true;
            waterDrops2.GetComponent<BoxCollider2D>().enabled = true;
            waterDrops3.GetComponent<BoxCollider2D>().enabled = true;
            floorhint1.SetActive(true);
            floorhint2.SetActive(true);
            floorhint3.SetActive(true);

        }
    }
    IEnumerator FloorWaterDropsCheck(GameObject obj)
    {
        // Uses the same shared counter as FloorDirtCheck. The third cleared puddle sends the
        // waterCleaner off, slides the Pump in from 310 back to 290, and shows the pump hint.
        yield return new WaitForSeconds(0.2f);
        StaticVariables.ToiletFloorDirtCount += 1;
        if ((StaticVariables.ToiletFloorDirtCount) == 3)
        {
            StaticVariables.ToiletFloorDirtCount = 0;
            obj.GetComponent<BoxCollider2D>().enabled = false;
            obj.tag = "NotMove";
            iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(-800, -230, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.3f);
            iTween.MoveTo(Pump.gameObject, iTween.Hash("x", 310, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.3f);
            iTween.MoveTo(Pump.gameObject, iTween.Hash("x", 290, "time", 0.05f, "easeType", iTween.EaseType.linear, "islocal", true));
            ToiletPumpHint.SetActive(true);
        }
    }
    IEnumerator LiquidAnim(GameObject obj)
    {
        yield return new WaitForSeconds(0.2f);
        // Scales this holder's first child to unit scale over 0.3 s. GetChild(0) requires the
        // holder to have at least one child.
        iTween.ScaleTo(gameObject.transform.GetChild(0).gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.one * 1.0f, "easeType", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.4f);
        // Once the tilt and move tweens have ended, the bottle leaves the holder for the object
        // named Items. The (230, -230) move below is therefore local to Items.
        obj.transform.SetParent(GameObject.Find("Items").transform);
        iTween.RotateTo(obj.gameObject, iTween.Hash("time", 0.1f, "z", 0, "easeType", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(230, -230, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
        // LiquidCleanCount is shared by all holders. On the fourth fill the bottle goes off to
        // (-800, -230) and Brush slides in from 310 back to 290. All four LiquidColl colliders,
        // which each fill had disabled, are re-enabled so the brush can hit them.
        StaticVariables.LiquidCleanCount += 1;
        if ((StaticVariables.LiquidCleanCount) == 4)
        {
            obj.GetComponent<BoxCollider2D>().enabled = false;
            iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(-800, -230, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.3f);
            iTween.MoveTo(Brush.gameObject, iTween.Hash("x", 310, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.3f);
            iTween.MoveTo(Brush.gameObject, iTween.Hash("x", 290, "time", 0.05f, "easeType", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("LiquidColl1").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("LiquidColl2").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("LiquidColl3").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("LiquidColl4").GetComponent<BoxCollider2D>().enabled = true;
            DirtHint1.SetActive(true);
            DirtHint2.SetActive(true);
            DirtHint3.SetActive(true);
            DirtHint4.SetActive(true);
        }
        else
        {
            // On earlier fills, clearing the NotMove tag hands the bottle back for the next
            // holder.
            obj.tag = "Untagged";
        }
    }
    IEnumerator BrushCleanDone(GameObject obj)
    {
        // Waits 0.2 s and moves the brush off to (-800, -230). After 0.3 s the Shower slides in
        // from 310 back to 290.
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(-800, -230, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(Shower.gameObject, iTween.Hash("x", 310, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(Shower.gameObject, iTween.Hash("x", 290, "time", 0.05f, "easeType", iTween.EaseType.linear, "islocal", true));

    }
}
