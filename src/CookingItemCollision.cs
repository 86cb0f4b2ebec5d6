/*
 * Drives a step-by-step cake-making sequence in a Unity UI scene. The same component sits on
 * several objects, told apart by their GameObject name (BowlColl, SteelPan, Oven, BakingCake), and
 * OnTriggerEnter2D picks a branch from the pair of names when a dragged item touches one of them.
 * Each branch locks the item by tagging it NotMove and removing its collider, tweens it into place
 * with iTween, and starts a coroutine that steps through sprite frames loaded from Resources. Most
 * coroutines end by retagging the next item Untagged and showing its hint. This chains the steps
 * in a fixed order: colour powder, milk, baking powder, egg, oil, beater, bowl into pan, pan into
 * oven, then enabling the oven button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Each instance only uses the fields its own branch and coroutines touch. For example, the
/// BowlColl instance needs every ingredient, hint and BowelItems reference, while the Oven instance
/// needs the oven button and door images.
/// </summary>
public class CookingItemCollision : MonoBehaviour {

    /// <summary>
    /// These ingredient references are retagged Untagged to unlock the next step, and OilAnimation
    /// slides them off screen once the oil is in.
    /// </summary>
    public GameObject ColorPowder;
    public GameObject Milk;
    public GameObject BakingPowder;
    public GameObject Egg;
    public GameObject Oil;
    /// <summary>
    /// Its children are the bowl's contents layers, addressed by index: 0 colour powder, 1 milk, 2
    /// baking powder, 3 egg, 4 oil, 5 beaten batter. It therefore needs at least six children in
    /// that order.
    /// </summary>
    public GameObject BowelItems;
    /// <summary>
    /// RepeatBeater flickers this object's child 0 sprite rather than the collided object, so it
    /// must reference the same object as the one named Beater that hits the bowl.
    /// </summary>
    public GameObject Beater;

    /// <summary>
    /// Each hint is hidden when its step starts and the next hint is shown when a coroutine
    /// finishes. Together they show the player which item to drag next.
    /// </summary>
    public GameObject ColorPowderHint;
    public GameObject MilkHint;
    public GameObject BakingPowderHint;
    public GameObject EggHint;
    public GameObject OilHint;
    public GameObject BeaterHint;
    public GameObject BowlToPanHint;
    public GameObject PanToOvenHint;
    public GameObject OvenToCakeHint;
    public GameObject OvenOnHint;
    public GameObject HandToCakeHint;
    public GameObject PanOutHint;

    /// <summary>
    /// Set once in Start and used for every sound. The first argument is a clip index: 0 colour
    /// powder, 1 milk, 2 baking powder, 3 egg, 4 beater, 6 oven.
    /// </summary>
    PlayEffects MSState;
    public GameObject OvenOnButton;
    public GameObject OvenDoorOpen;
    public GameObject OvenDoorClose;
    public GameObject SteelPan;
    public GameObject BowlMove;
    /// <summary>
    /// Flip-flop read and toggled by RepeatBeater. It starts false, so the first call shows
    /// beater-3.
    /// </summary>
    bool BeaterBool;
    /// <summary>
    /// Three overlays that GrinderCreamAnim activates one after another and plays through frames 1
    /// to 7 each, while the beater runs.
    /// </summary>
    public GameObject GrinderCream1;
    public GameObject GrinderCream2;
    public GameObject GrinderCream3;
    // Use this for initialization
    void Start () {
        // Needs an active object named SoundEffects carrying PlayEffects. If Find returns null,
        // this line throws a NullReferenceException and every later sound call fails too.
        MSState = GameObject.Find("SoundEffects").GetComponent<PlayEffects>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Every branch requires the entering object to have no running iTween (Count &lt;= 0). This
    /// way an item still tweening does not fire a step twice or start one mid-move. The tag and
    /// collider changes at the top of each branch lock the item for the rest of its animation.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collisionObject)
    {
        // The bowl tweens the powder to local (130, 480) over 0.5 s and tilts it to 70 degrees
        // after 0.2 s. ColorPowderAnimation waits exactly that 0.5 s before it starts pouring.
        if (gameObject.name == "BowlColl" && collisionObject.name == "TableColorPowder" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            MSState.audioClipSound(0, 1.2f);
            collisionObject.tag = "NotMove";
            ColorPowderHint.SetActive(false);
            // Removing the collider stops this item from raising further trigger events with the
            // bowl, so the step cannot repeat.
            Destroy(collisionObject.GetComponent<BoxCollider2D>());
            // islocal makes the target position relative to the item's parent, so these
            // coordinates only hold for the scene's existing hierarchy.
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(130f, 480f, 0), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.RotateTo(collisionObject.gameObject, iTween.Hash("delay", 0.2f, "time", 0.3f, "z", 70, "easeType", iTween.EaseType.linear));
            StartCoroutine("ColorPowderAnimation", collisionObject.gameObject);
        }
        else if (gameObject.name == "BowlColl" && collisionObject.name == "TableEgg" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // The egg is only moved, not rotated. Its cracking is drawn entirely by the frames in
            // EggAnimation.
            collisionObject.tag = "NotMove";
            MSState.audioClipSound(3, 0.5f);
            EggHint.SetActive(false);
            Destroy(collisionObject.GetComponent<BoxCollider2D>());
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-15f, 440f, 0), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            StartCoroutine("EggAnimation", collisionObject.gameObject);
        }
        else if (gameObject.name == "BowlColl" && collisionObject.name == "TableOilBottle" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // No sound is played here; only the tween and OilAnimation run for the oil.
            collisionObject.tag = "NotMove";
            OilHint.SetActive(false);
            Destroy(collisionObject.GetComponent<BoxCollider2D>());
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(15f, 288f, 0), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            StartCoroutine("OilAnimation", collisionObject.gameObject);
        }
        else if (gameObject.name == "BowlColl" && collisionObject.name == "TableMilk" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            MSState.audioClipSound(1, 1.2f);
            MilkHint.SetActive(false);
            Destroy(collisionObject.GetComponent<BoxCollider2D>());
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(20f, 330f, 0), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            StartCoroutine("MilkAnimation", collisionObject.gameObject);
        }
        else if (gameObject.name == "BowlColl" && collisionObject.name == "TableBakingPowder" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            MSState.audioClipSound(2, 1.2f);
            BakingPowderHint.SetActive(false);
            Destroy(collisionObject.GetComponent<BoxCollider2D>());
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(82f, 480f, 0), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.RotateTo(collisionObject.gameObject, iTween.Hash("delay", 0.2f, "time", 0.3f, "z", 60, "easeType", iTween.EaseType.linear));
            StartCoroutine("BakingPowderAnimation", collisionObject.gameObject);
        }
        else if (gameObject.name == "BowlColl" && collisionObject.name == "Beater" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            BeaterHint.SetActive(false);
            Destroy(collisionObject.GetComponent<BoxCollider2D>());
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(125f, 275f, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.RotateTo(collisionObject.gameObject, iTween.Hash("delay", 0.2f, "time", 0.3f, "z", 0, "easeType", iTween.EaseType.linear));
            StartCoroutine("BeaterAnim", collisionObject.gameObject);
        }
        else if (gameObject.name == "SteelPan" && collisionObject.name == "BowlMove" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            BowlToPanHint.SetActive(false);
            Destroy(collisionObject.GetComponent<BoxCollider2D>());
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(125f, 275f, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            // The bowl's own Image carries the pouring frames. Its two children are hidden for the
            // pour, and SteelPanAnimation turns them back on afterwards.
            collisionObject.GetComponent<Image>().enabled = true;
            collisionObject.transform.GetChild(0).gameObject.SetActive(false);
            collisionObject.transform.GetChild(1).gameObject.SetActive(false);
            StartCoroutine("SteelPanAnimation", collisionObject.gameObject);
        }
        else if (gameObject.name == "Oven" && collisionObject.name == "PanMove" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            Destroy(collisionObject.GetComponent<BoxCollider2D>());
            PanToOvenHint.SetActive(false);
            // Reparenting to the oven must come before the local MoveTo. The target (-18, 28) is
            // in the oven's local space, and the 0.5 scale is relative to the new parent.
            collisionObject.transform.SetParent(gameObject.transform);

            iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay", 0.2f, "time", 0.5f, "scale", Vector3.one * 0.5f, "easeType", iTween.EaseType.linear));
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-18f, 28f, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            // Places the pan at child index 3 under the oven. UI siblings draw in order, so this
            // sets which oven parts overlap the pan.
            collisionObject.transform.SetSiblingIndex(3);
            StartCoroutine("SteelPanMoveToOven", collisionObject.gameObject);
        }
        else if (gameObject.name == "BakingCake" && collisionObject.name == "HandTable" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            Destroy(collisionObject.GetComponent<BoxCollider2D>());
            HandToCakeHint.SetActive(false);
            // After SetParent the moved child is added at the end of SteelPan's children. The next
            // lines work on SteelPan's child 0, which is that child only when the pan has no other
            // children.
            collisionObject.transform.GetChild(0).gameObject.transform.SetParent(SteelPan.transform);
            collisionObject.gameObject.SetActive(false);
            SteelPan.transform.localPosition = new Vector3(0f, 234f, 0f);
            SteelPan.transform.GetChild(0).gameObject.transform.localPosition = new Vector3(0f, 0, 0);
            SteelPan.transform.GetChild(0).gameObject.SetActive(true);
            SteelPan.transform.SetAsLastSibling();
            PanOutHint.SetActive(true);
            // Untagging the pan allows the next interaction, with PanOutHint shown for it.
            SteelPan.tag = "Untagged";
        }
    }
    /// <summary>
    /// Waits 1 s, which covers the 0.2 s delay plus the 0.5 s scale-down started in the Oven
    /// branch. Only then does it close the oven door and make the oven-on button clickable.
    /// </summary>
    IEnumerator SteelPanMoveToOven(GameObject obj)
    {
        yield return new WaitForSeconds(1f);
        OvenOnButton.GetComponent<Button>().interactable = true;
        // The door is shown as two separate Images, so closing it means hiding the open one and
        // showing the closed one.
        OvenDoorOpen.GetComponent<Image>().enabled = false;
        OvenDoorClose.GetComponent<Image>().enabled = true;
        OvenOnHint.SetActive(true);
        MSState.audioClipSound(6, 0);
    }
    /// <summary>
    /// Runs on the pan's instance with obj as the bowl. Frames 2 to 9 are shown 0.2 s apart (1.6 s
    /// in total). After that, the pan's collider and Image give way to its filled child 0, the bowl
    /// is emptied, and the bowl slides away.
    /// </summary>
    IEnumerator SteelPanAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Bowl-Animation/2");
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Bowl-Animation/3");
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Bowl-Animation/4");
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Bowl-Animation/5");
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Bowl-Animation/6");
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Bowl-Animation/7");
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Bowl-Animation/8");
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Bowl-Animation/9");
        // Removing the pan's own collider and later this component ends the pan's part in the
        // trigger logic, so the bowl cannot be poured twice.
        Destroy(gameObject.GetComponent<BoxCollider2D>());
        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        gameObject.GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(0.3f);
        obj.transform.GetChild(0).gameObject.SetActive(true);
        obj.transform.GetChild(1).gameObject.SetActive(true);
        // Clears every bowl layer from BowelItems because the contents now appear in the pan.
        for(int i = 0; i < BowelItems.transform.childCount; i++)
        {
            BowelItems.transform.GetChild(i).gameObject.SetActive(false);
        }
        obj.GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(0.3f);
        // A short move to (-28, 110) and then off screen to x = -900. The 0.3 s waits let each
        // 0.25 s tween finish before the next begins.
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(-28f, 110f, 0f), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(-900, 110f, 0f), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
        // Destroy takes effect at the end of the frame, so the hint line below still runs. The
        // outgoing tween keeps going because iTween adds its component to the bowl, not to this
        // object.
        Destroy(gameObject.GetComponent<CookingItemCollision>());
        PanToOvenHint.SetActive(true);
    }
    /// <summary>
    /// Waits 0.5 s for the move tween, then shows the pour overlay (child 1) and steps it through
    /// frames 2 to 9 at 0.2 s each. It then fills bowl layer 0, returns the packet upright to
    /// (-366, 167), and unlocks milk.
    /// </summary>
    IEnumerator ColorPowderAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.5f);
        obj.transform.GetChild(1).GetComponent<Image>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Color Powder/2");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Color Powder/3");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Color Powder/4");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Color Powder/5");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Color Powder/6");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Color Powder/7");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Color Powder/8");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Color Powder/9");
        yield return new WaitForSeconds(0.2f);
        BowelItems.transform.GetChild(0).gameObject.SetActive(true);
        obj.transform.GetChild(1).gameObject.SetActive(false);
        // The rotation has a 0.2 s delay that matches the wait below, so the packet straightens as
        // it leaves for its resting spot.
        iTween.RotateTo(obj.gameObject, iTween.Hash("delay", 0.2f, "time", 0.3f, "z", 0, "easeType", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(-366f, 167f, 0f), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
        // Swaps back from child 0's Image to the item's own Image for its resting look.
        obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
        obj.GetComponent<Image>().enabled = true;
        Milk.tag = "Untagged";
        MilkHint.SetActive(true);
    }
    /// <summary>
    /// Hides the carton (child 0) and plays the pour overlay through frames 2 to 13 at 0.2 s. After
    /// a 0.5 s pause it fills bowl layer 1, shows child 2, returns the carton to (394, 167), and
    /// unlocks baking powder.
    /// </summary>
    IEnumerator MilkAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.5f);
        obj.transform.GetChild(1).GetComponent<Image>().enabled = true;
        obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Milk/2");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Milk/3");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Milk/4");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Milk/5");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Milk/6");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Milk/7");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Milk/8");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Milk/9");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Milk/10");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Milk/11");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Milk/12");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Milk/13");
        yield return new WaitForSeconds(0.5f);
        BowelItems.transform.GetChild(1).gameObject.SetActive(true);
        obj.transform.GetChild(1).gameObject.SetActive(false);
        // Child 2 is the image used for the carton's return trip. The pour overlay (child 1) is
        // deactivated just before it appears.
        obj.transform.GetChild(2).GetComponent<Image>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(394f, 167f, 0f), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.25f);
        obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
        BakingPowder.tag = "Untagged";
        BakingPowderHint.SetActive(true);
    }
    /// <summary>
    /// Same shape as ColorPowderAnimation: frames 2 to 9 at 0.2 s, then bowl layer 2 is filled and
    /// the packet is put back upright at (230, 130). It ends by unlocking the egg.
    /// </summary>
    IEnumerator BakingPowderAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.5f);
        obj.transform.GetChild(1).GetComponent<Image>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Baking powder/2");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Baking powder/3");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Baking powder/4");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Baking powder/5");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Baking powder/6");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Baking powder/7");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Baking powder/8");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Baking powder/9");
        yield return new WaitForSeconds(0.2f);
        BowelItems.transform.GetChild(2).gameObject.SetActive(true);
        obj.transform.GetChild(1).gameObject.SetActive(false);
        iTween.RotateTo(obj.gameObject, iTween.Hash("delay", 0.2f, "time", 0.3f, "z", 0, "easeType", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(230f, 130f, 0f), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
        obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
        obj.GetComponent<Image>().enabled = true;
        Egg.tag = "Untagged";
        EggHint.SetActive(true);
    }
    /// <summary>
    /// Uses 0.1 s frames (2 to 12, so 1.1 s), faster than the other pours. After a 0.3 s pause it
    /// fills bowl layer 3, shows child 2 and moves it to (-250, 84). It then unlocks the oil.
    /// </summary>
    IEnumerator EggAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.5f);
        obj.transform.GetChild(1).GetComponent<Image>().enabled = true;
        obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Egg/2");
        yield return new WaitForSeconds(0.1f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Egg/3");
        yield return new WaitForSeconds(0.1f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Egg/4");
        yield return new WaitForSeconds(0.1f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Egg/5");
        yield return new WaitForSeconds(0.1f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Egg/6");
        yield return new WaitForSeconds(0.1f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Egg/7");
        yield return new WaitForSeconds(0.1f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Egg/8");
        yield return new WaitForSeconds(0.1f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Egg/9");
        yield return new WaitForSeconds(0.1f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Egg/10");
        yield return new WaitForSeconds(0.1f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Egg/11");
        yield return new WaitForSeconds(0.1f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Egg/12");
        yield return new WaitForSeconds(0.3f);
        BowelItems.transform.GetChild(3).gameObject.SetActive(true);
        obj.transform.GetChild(1).gameObject.SetActive(false);
        obj.transform.GetChild(2).GetComponent<Image>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(-250f, 84f, 0f), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.25f);
        obj.transform.GetChild(1).GetComponent<Image>().enabled = false;
        Oil.tag = "Untagged";
        OilHint.SetActive(true);
    }
    /// <summary>
    /// After the oil pour (frames 2 to 10, then bowl layer 4), it clears the table. Each earlier
    /// ingredient gets a 0.1 s nudge and then a 0.5 s slide to x = 900 or -900. The next ingredient
    /// starts 0.25 s later, so the slides overlap.
    /// </summary>
    IEnumerator OilAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.5f);
        obj.transform.GetChild(1).GetComponent<Image>().enabled = true;
        obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Oil/2");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Oil/3");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Oil/4");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Oil/5");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Oil/6");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Oil/7");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Oil/8");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Oil/9");
        yield return new WaitForSeconds(0.2f);
        obj.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Animations/Oil/10");
        yield return new WaitForSeconds(0.5f);
        BowelItems.transform.GetChild(4).gameObject.SetActive(true);
        obj.transform.GetChild(1).gameObject.SetActive(false);
        obj.transform.GetChild(2).GetComponent<Image>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(-470, 120f, 0f), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.25f);
        obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
        // Each nudge moves a few units toward the centre before the slide out. For example, the
        // powder goes to x = -330 and then -900, and the milk to 365 and then 900. Only x is
        // tweened, so y stays put.
        iTween.MoveTo(ColorPowder.gameObject, iTween.Hash("x", -330, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(ColorPowder.gameObject, iTween.Hash("x", -900, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.25f);
        iTween.MoveTo(Milk.gameObject, iTween.Hash("x", 365, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(Milk.gameObject, iTween.Hash("x", 900, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.25f);
        iTween.MoveTo(Egg.gameObject, iTween.Hash("x", -220, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(Egg.gameObject, iTween.Hash("x", -900, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.25f);
        iTween.MoveTo(BakingPowder.gameObject, iTween.Hash("x", 200, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(BakingPowder.gameObject, iTween.Hash("x", 900, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.25f);
        iTween.MoveTo(Oil.gameObject, iTween.Hash("x", -440, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(Oil.gameObject, iTween.Hash("x", -900, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.25f);
        // The beater slides in to x = 310 over 0.5 s, then settles at 340. Its hint appears right
        // away, even though that last 0.1 s tween is still running.
        iTween.MoveTo(Beater.gameObject, iTween.Hash("x", 310, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(Beater.gameObject, iTween.Hash("x", 340, "time", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
        BeaterHint.SetActive(true);
    }
    /// <summary>
    /// Timeline from the start: at 0.3 s the beater switches to its working sprite (child 0) and
    /// dips to y = 250. At 0.6 s it starts a ping-pong on x toward -35, the cream animation and the
    /// 0.3 s sprite flicker. At 3.6 s all of these stop, and it lifts, tilts to 322 degrees and
    /// leaves.
    /// </summary>
    IEnumerator BeaterAnim(GameObject obj)
    {
        yield return new WaitForSeconds(0.3f);
        obj.GetComponent<Image>().enabled = false;
        obj.transform.GetChild(0).GetComponent<Image>().enabled = true;
        iTween.MoveTo(obj.gameObject, iTween.Hash("y", 250, "time", 0.15f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.3f);
        // A pingPong loop never ends by itself. The iTween.Stop after the 3 s wait is what ends
        // it.
        iTween.MoveTo(obj.gameObject, iTween.Hash("x", -35, "time", 0.3f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        // GrinderCreamAnim takes 0.3 s plus twenty 0.1 s waits, which is 2.3 s. Started here, it
        // finishes at 2.9 s, inside the 3 s beating window.
        StartCoroutine("GrinderCreamAnim", obj);
        // Calls RepeatBeater right away and then every 0.3 s until the CancelInvoke below. That
        // gives about ten sprite swaps during the 3 s.
        InvokeRepeating("RepeatBeater", 0f, 0.3f);
        MSState.audioClipSound(4, 0f);
        MSState.audioClipSound(4, 1f);
        MSState.audioClipSound(4, 2f);
        yield return new WaitForSeconds(3f);
        // Stops all iTween tweens on the beater, including the endless ping-pong. Without it the
        // later moves would fight the loop.
        iTween.Stop(obj.gameObject);
        CancelInvoke("RepeatBeater");
        iTween.MoveTo(obj.gameObject, iTween.Hash("y", 275, "time", 0.15f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.3f);
        obj.GetComponent<Image>().enabled = true;
        obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
        iTween.RotateTo(obj.gameObject, iTween.Hash("time", 0.3f, "z", 322, "easeType", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(340f, 120f, 0f), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(900, 120f, 0f), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        // The pan slides to x = 300, and the bowl is retagged so it can be dragged onto the pan
        // (handled by the SteelPan branch).
        iTween.MoveTo(SteelPan.gameObject, iTween.Hash("x", 300, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
        BowlMove.tag = "Untagged";
        BowlToPanHint.SetActive(true);
    }
    /// <summary>
    /// Alternates the beater's child 0 sprite between beater-3 and beater-4 on each call, flipping
    /// BeaterBool each time.
    /// </summary>
    void RepeatBeater()
    {
        if (BeaterBool)
        {
            Beater.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/beater-4");
            BeaterBool = false;
        }
        else
        {
            Beater.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/beater-3");
            BeaterBool = true;
        }
    }
    /// <summary>
    /// Plays the three cream overlays in turn, seven frames each, at 0.1 s per step. It activates
    /// and updates bowl layer 5 with beater-animation frames 2 to 6 along the way, ending on frame
    /// 6. The obj argument is not read.
    /// </summary>
    IEnumerator GrinderCreamAnim(GameObject obj)
    {
        yield return new WaitForSeconds(0.3f);
        GrinderCream1.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GrinderCream1.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/2");
        yield return new WaitForSeconds(0.1f);
        GrinderCream1.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/3");
        // Layer 5 is switched on partway through the first overlay. Its sprite then advances about
        // every three steps, in step with the cream.
        BowelItems.transform.GetChild(5).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GrinderCream1.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/4");
        yield return new WaitForSeconds(0.1f);
        GrinderCream1.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/5");
        BowelItems.transform.GetChild(5).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Beater-animation/2");
        yield return new WaitForSeconds(0.1f);
        GrinderCream1.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/6");
        yield return new WaitForSeconds(0.1f);
        GrinderCream1.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/7");
        yield return new WaitForSeconds(0.1f);
        BowelItems.transform.GetChild(5).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Beater-animation/3");
        GrinderCream2.SetActive(true);
        // Later overlays are set to frame 1 as they are activated, so they start from the
        // beginning whatever sprite the Image held before.
        GrinderCream2.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/1");
        yield return new WaitForSeconds(0.1f);
        GrinderCream2.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/2");
        yield return new WaitForSeconds(0.1f);
        GrinderCream2.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/3");
        BowelItems.transform.GetChild(5).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Beater-animation/4");
        yield return new WaitForSeconds(0.1f);
        GrinderCream2.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/4");
        yield return new WaitForSeconds(0.1f);
        GrinderCream2.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/5");
        yield return new WaitForSeconds(0.1f);
        BowelItems.transform.GetChild(5).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Beater-animation/5");
        GrinderCream2.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/6");
        yield return new WaitForSeconds(0.1f);
        GrinderCream2.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/7");
        yield return new WaitForSeconds(0.1f);
        GrinderCream3.SetActive(true);
        GrinderCream3.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/1");
        yield return new WaitForSeconds(0.1f);
        BowelItems.transform.GetChild(5).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Beater-animation/6");
        GrinderCream3.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/2");
        yield return new WaitForSeconds(0.1f);
        GrinderCream3.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/3");
        yield return new WaitForSeconds(0.1f);
        GrinderCream3.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/4");
        yield return new WaitForSeconds(0.1f);
        // The layer returns to frame 5 and then to frame 6 again, so the last frames alternate
        // instead of stopping on the first visit to 6.
        BowelItems.transform.GetChild(5).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Beater-animation/5");
        GrinderCream3.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/5");
        yield return new WaitForSeconds(0.1f);
        GrinderCream3.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/6");
        yield return new WaitForSeconds(0.1f);
        BowelItems.transform.GetChild(5).GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/Beater-animation/6");
        GrinderCream3.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cooking/GrinderCreamAnim/7");
    }
}
