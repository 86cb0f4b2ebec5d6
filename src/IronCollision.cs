/*
 * Drives a drag-and-drop ironing sequence in which one script sits on several objects and picks
 * its role from its own GameObject name: the dress drop zone, three water-drop spots, seven
 * ironing spots and the hanger. A dress dropped on the drop zone is set on the stand by
 * DressForIron, which arms the water drops. Spraying all three drops, counted by sprayDoneCheck in
 * StaticVariables.SprayCount, arms the seven ironing spots. Each iron pass runs DressIron, which
 * raises StaticVariables.DressIronAlpha until the pressed dress is opaque and the hanger slides
 * in. Dropping the pressed cloth on the hanger runs HangerDone, which readies the next dress or,
 * once Basket is empty, messages SpriteObj. Instances share progress only through StaticVariables,
 * and StaticVariables.DressForIron (1 to 5) must be set before the ironing or hanger code indexes
 * its arrays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Each instance uses only the inspector fields its role reaches, but coroutines run on the
/// instance that started them. Every water-drop instance therefore needs Iron and all seven
/// DressIronColl references, since whichever drop is sprayed third runs the arming code.
/// </summary>
public class IronCollision : MonoBehaviour {

    /// <summary>
    /// Indexed by dress number minus one (Basketdress1 uses 0, Basketdress5 uses 4), so five
    /// entries are required. An entry is faded in when its dress reaches the stand and deactivated
    /// once ironing ends.
    /// </summary>
    public GameObject[] pressingCloth;
    /// <summary>
    /// Same indexing as pressingCloth. Each entry is activated at alpha 0 and faded up in 0.14
    /// steps by DressIron, then has its tag cleared when nearly opaque.
    /// </summary>
    public GameObject[] PressedCloth;
    public GameObject SprayIron, Iron;
    public GameObject DressColl;
    /// <summary>
    /// Enabled with their images hidden by DressForIron. Ironing spots 1, 5 and 7 fade out drops 1,
    /// 2 and 3, and DressIron deactivates them.
    /// </summary>
    public GameObject waterDrops1, waterDrops2, waterDrops3;
    /// <summary>
    /// Their colliders are enabled together only when the third drop is sprayed. Each spot disables
    /// its own collider on its first hit, so it adds alpha once per dress.
    /// </summary>
    public GameObject DressIronColl1, DressIronColl2, DressIronColl3, DressIronColl4, DressIronColl5, DressIronColl6, DressIronColl7;
    public GameObject Basket;
    public GameObject SpriteObj;
    public GameObject basketToStandhint,standToHangerHint;

    // Use this for initialization
    void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
    }
    /// <summary>
    /// Dispatches first on this object's name, then on the entering collider's name. Every branch
    /// also requires iTween.Count on the entering object to be zero, so an object with a tween
    /// still running, such as one mid-move, is ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collisionObject)
    {

        if(this.gameObject.name =="DressColl")
        {
            // The five dress branches do the same work. This zone's collider is disabled so it
            // accepts only one dress until HangerDone re-enables it, and the dress loses its own
            // collider so it cannot trigger anything again.
            if(collisionObject.name == "Basketdress1" && iTween.Count(collisionObject.gameObject)<=0)
            {
                collisionObject.tag = "NotMove";
                this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                Destroy(collisionObject.GetComponent<BoxCollider2D>());
                // If the dress was a child of Basket, this reparenting lowers
                // Basket.transform.childCount, which HangerDone tests for zero to detect the last
                // dress.
                collisionObject.transform.SetParent(gameObject.transform.parent);
                // Slides to local (-10, -100) over 0.4 s. DressForIron hides the dress at 0.2 s,
                // halfway through the move.
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-10f, -100f), "time", 0.4f, "easeType", iTween.EaseType.linear, "islocal", true));
                StartCoroutine("DressForIron", collisionObject.gameObject);
            }
            else if (collisionObject.name == "Basketdress2"
                && iTween.Count(collisionObject.gameObject) <= 0)
            {
                collisionObject.tag = "NotMove";
                this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                Destroy(collisionObject.GetComponent<BoxCollider2D>());
                collisionObject.transform.SetParent(gameObject.transform.parent);
                // DressForIron yields before doing anything, so starting it before or after the
                // MoveTo gives the same result.
                StartCoroutine("DressForIron", collisionObject.gameObject);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-10f, -100f), "time", 0.4f, "easeType", iTween.EaseType.linear, "islocal", true));

            }
            else if (collisionObject.name == "Basketdress3" && iTween.Count(collisionObject.gameObject) <= 0)
            {
                collisionObject.tag = "NotMove";
                this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                Destroy(collisionObject.GetComponent<BoxCollider2D>());
                collisionObject.transform.SetParent(gameObject.transform.parent);
                StartCoroutine("DressForIron", collisionObject.gameObject);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-10f, -100f), "time", 0.4f, "easeType", iTween.EaseType.linear, "islocal", true));

            }
            else if (collisionObject.name == "Basketdress4" && iTween.Count(collisionObject.gameObject) <= 0)
            {
                collisionObject.tag = "NotMove";
                this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                Destroy(collisionObject.GetComponent<BoxCollider2D>());
                collisionObject.transform.SetParent(gameObject.transform.parent);
                StartCoroutine("DressForIron", collisionObject.gameObject);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-10f, -100f), "time", 0.4f, "easeType", iTween.EaseType.linear, "islocal", true));

            }
            else if (collisionObject.name == "Basketdress5" && iTween.Count(collisionObject.gameObject) <= 0)
            {
                collisionObject.tag = "NotMove";
                this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                Destroy(collisionObject.GetComponent<BoxCollider2D>());
                collisionObject.transform.SetParent(gameObject.transform.parent);
                StartCoroutine("DressForIron", collisionObject.gameObject);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-10f, -100f), "time", 0.4f, "easeType", iTween.EaseType.linear, "islocal", true));
                
            }
        }
        else if (this.gameObject.name == "waterdrop1" &&
                 collisionObject.name == "SprayMove" &&
                 iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Disabled so a single drop can add only once to StaticVariables.SprayCount, however
            // often the sprayer passes over it.
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            // Alpha is forced to 0 before the image is enabled, so it fades in over 0.4 s instead
            // of flashing fully opaque for a frame.
            this.gameObject.GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
            this.gameObject.GetComponent<Image>().enabled = true;
            this.gameObject.GetComponent<Image>().CrossFadeAlpha(1, 0.4f, true);
            // Runs on this drop's instance, which is why that instance's Iron and DressIronColl
            // fields are the ones used when this is the third spray.
            StartCoroutine("sprayDoneCheck", collisionObject.gameObject);
        }
        else if (this.gameObject.name == "waterdrop2" &&
                 collisionObject.name == "SprayMove" &&
                 iTween.Count(collisionObject.gameObject) <= 0)
        {
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            this.gameObject.GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
            this.gameObject.GetComponent<Image>().enabled = true;
            this.gameObject.GetComponent<Image>().CrossFadeAlpha(1, 0.4f, true);
            StartCoroutine("sprayDoneCheck", collisionObject.gameObject);
        }
        else if (this.gameObject.name == "waterdrop3" &&
                 collisionObject.name == "SprayMove" &&
                 iTween.Count(collisionObject.gameObject) <= 0)
        {
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            this.gameObject.GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
            this.gameObject.GetComponent<Image>().enabled = true;
            this.gameObject.GetComponent<Image>().CrossFadeAlpha(1, 0.4f, true);
            StartCoroutine("sprayDoneCheck", collisionObject.gameObject);
        }
        else if (this.gameObject.name == "DressIronColl1" &&
                 collisionObject.name == "Iron" && 
                 iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Disabled so this spot contributes one 0.14 step. It is only re-enabled by the next
            // dress's spraying.
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine("DressIron",collisionObject.gameObject);
            // Only spots 1, 5 and 7 fade a water drop (drops 1, 2 and 3). DressIron later
            // deactivates that drop after its 0.2 s wait.
            waterDrops1.GetComponent<Image>().CrossFadeAlpha(0, 0.2f, true);
            collisionObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

        }
        else if (this.gameObject.name == "DressIronColl2" &&
                 collisionObject.name == "Iron" && 
                 iTween.Count(collisionObject.gameObject) <= 0)
        {
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine("DressIron",collisionObject.gameObject);
            collisionObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

        }
        else if (this.gameObject.name == "DressIronColl3" &&
                 collisionObject.name == "Iron" && 
                 iTween.Count(collisionObject.gameObject) <= 0)
        {
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine("DressIron",collisionObject.gameObject);
            collisionObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

        }
        else if (this.gameObject.name == "DressIronColl4" &&
                 collisionObject.name == "Iron" && 
                 iTween.Count(collisionObject.gameObject) <= 0)
        {
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine("DressIron",collisionObject.gameObject);
            collisionObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

        }
        else if (this.gameObject.name == "DressIronColl5" &&
                 collisionObject.name == "Iron" && 
                 iTween.Count(collisionObject.gameObject) <= 0)
        {
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine("DressIron",collisionObject.gameObject);
            waterDrops2.GetComponent<Image>().CrossFadeAlpha(0, 0.2f, true);
            collisionObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

        }
        else if (this.gameObject.name == "DressIronColl6" &&
                 collisionObject.name == "Iron" && 
                 iTween.Count(collisionObject.gameObject) <= 0)
        {
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine("DressIron",collisionObject.gameObject);
            collisionObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

        }
        else if (this.gameObject.name == "DressIronColl7" &&
                 collisionObject.name == "Iron" && 
                 iTween.Count(collisionObject.gameObject) <= 0)
        {
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine("DressIron",collisionObject.gameObject);
            waterDrops3.GetComponent<Image>().CrossFadeAlpha(0, 0.2f, true);
            collisionObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

        }
        else if (this.gameObject.name == "Hanger" )
        {
           // The hanger child shown is the cloth number minus one (PressedCloth1 uses child 0).
           // HangerDone later hides child DressForIron minus one, so the two indexes must match.
           if(collisionObject.name=="PressedCloth1" && 
                 iTween.Count(collisionObject.gameObject) <= 0)
            {
                collisionObject.tag = "NotMove";
                // Alpha is zeroed before activation, then the child fades in over 1 s, so the
                // cloth appears on the hanger gradually.
                gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().CrossFadeAlpha(1, 1f, true);
                StartCoroutine("HangerDone", collisionObject.gameObject);
            }
           else if (collisionObject.name == "PressedCloth2" &&
                 iTween.Count(collisionObject.gameObject) <= 0)
            {
                collisionObject.tag = "NotMove";
                gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
                gameObject.transform.GetChild(1).gameObject.SetActive(true);
                gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().CrossFadeAlpha(1, 1f, true);
                StartCoroutine("HangerDone", collisionObject.gameObject);
            }
            else if (collisionObject.name == "PressedCloth3" &&
                 iTween.Count(collisionObject.gameObject) <= 0)
            {
                collisionObject.tag = "NotMove";
                gameObject.transform.GetChild(2).gameObject.GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
                gameObject.transform.GetChild(2).gameObject.SetActive(true);
                gameObject.transform.GetChild(2).gameObject.GetComponent<Image>().CrossFadeAlpha(1, 1f, true);
                StartCoroutine("HangerDone", collisionObject.gameObject);
            }
            else if (collisionObject.name == "PressedCloth4" &&
                 iTween.Count(collisionObject.gameObject) <= 0)
            {
                collisionObject.tag = "NotMove";
                gameObject.transform.GetChild(3).gameObject.GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
                gameObject.transform.GetChild(3).gameObject.SetActive(true);
                gameObject.transform.GetChild(3).gameObject.GetComponent<Image>().CrossFadeAlpha(1, 1f, true);
                StartCoroutine("HangerDone", collisionObject.gameObject);
            }
            else if (collisionObject.name == "PressedCloth5" &&
                 iTween.Count(collisionObject.gameObject) <= 0)
            {
                collisionObject.tag = "NotMove";
                gameObject.transform.GetChild(4).gameObject.GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
                gameObject.transform.GetChild(4).gameObject.SetActive(true);
                gameObject.transform.GetChild(4).gameObject.GetComponent<Image>().CrossFadeAlpha(1, 1f, true);
                StartCoroutine("HangerDone", collisionObject.gameObject);
            }
        }
    }
    
    /// <summary>
    /// Called 0.2 s into the dress's slide to the stand. It hides the dress, arms the three drops,
    /// locks every remaining Basket child, and shows the stand and pressed versions of the chosen
    /// dress.
    /// </summary>
    IEnumerator DressForIron(GameObject obj)
    {
        yield return new WaitForSeconds(0.2F);
        basketToStandhint.SetActive(false);
        obj.SetActive(false);
        // Clearing the "NotMove" marker here is what lets the sprayer take part once a dress is on
        // the stand.
        SprayIron.tag = "Untagged";
        // Colliders are enabled but images hidden. A drop becomes visible only when sprayed, and
        // its collider then counts the spray.
        waterDrops1.GetComponent<BoxCollider2D>().enabled = true;
        waterDrops2.GetComponent<BoxCollider2D>().enabled = true;
        waterDrops3.GetComponent<BoxCollider2D>().enabled = true;
        waterDrops1.GetComponent<Image>().enabled = false;
        waterDrops2.GetComponent<Image>().enabled = false;
        waterDrops3.GetComponent<Image>().enabled = false;
        waterDrops1.SetActive(true);
        waterDrops2.SetActive(true);
        waterDrops3.SetActive(true);
        // Every dress still in Basket is tagged "NotMove" while this one is processed. HangerDone
        // clears the tags again unless Basket is empty.
        for (int j = 0; j < Basket.transform.childCount; j++)
        {
            Basket.transform.GetChild(j).tag = "NotMove";
        }
        if (obj.name == "Basketdress1")
        {
            pressingCloth[0].GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
            pressingCloth[0].SetActive(true);
            pressingCloth[0].GetComponent<Image>().CrossFadeAlpha(1, 1f, true);
            // The pressed overlay starts transparent so DressIron can raise its alpha from 0.
            PressedCloth[0].GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
            PressedCloth[0].SetActive(true);
            // Stored 1-based (1 to 5). Every later array and child lookup subtracts 1.
            StaticVariables.DressForIron = 1;




        }
        else if (obj.name == "Basketdress2")
        {
            pressingCloth[1].GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
            pressingCloth[1].SetActive(true);
            pressingCloth[1].GetComponent<Image>().CrossFadeAlpha(1, 1f, true);
            PressedCloth[1].GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
            PressedCloth[1].SetActive(true);
            StaticVariables.DressForIron = 2;

        }
        else if (obj.name == "Basketdress3")
        {
            pressingCloth[2].GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
            pressingCloth[2].SetActive(true);
            pressingCloth[2].GetComponent<Image>().CrossFadeAlpha(1, 1f, true);
            PressedCloth[2].GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
            PressedCloth[2].SetActive(true);
            StaticVariables.DressForIron = 3;

        }
        else if (obj.name == "Basketdress4")
        {
            pressingCloth[3].GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
            pressingCloth[3].SetActive(true);
            pressingCloth[3].GetComponent<Image>().CrossFadeAlpha(1, 1f, true);
            PressedCloth[3].GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
            PressedCloth[3].SetActive(true);
            StaticVariables.DressForIron = 4;
        }
        else if(obj.name == "Basketdress5")
        {
            pressingCloth[4].GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
            pressingCloth[4].SetActive(true);
            pressingCloth[4].GetComponent<Image>().CrossFadeAlpha(1, 1f, true);
            PressedCloth[4].GetComponent<Image>().CrossFadeAlpha(0, 0f, true);
            PressedCloth[4].SetActive(true);
            StaticVariables.DressForIron = 5;
        }
    }

    /// <summary>
    /// Each sprayed drop runs this 0.5 s after its hit. The shared counter reaches 3 only when all
    /// three drops are sprayed, for example drops 2, 1, 3 give counts 1, 2, 3, and the third run
    /// arms the iron.
    /// </summary>
    IEnumerator sprayDoneCheck(GameObject obj)
    {
        yield return new WaitForSeconds(0.5F);
        StaticVariables.SprayCount += 1;
        // The counter is reset to 0 here, so the next dress again needs three sprays.
        if(StaticVariables.SprayCount == 3)
        {
            StaticVariables.SprayCount = 0;
            // The sprayer's parent is locked and moved to local (428, -287), and its image swaps
            // from the moving child to the parent.
            obj.transform.parent.gameObject.tag = "NotMove";
            obj.GetComponent<Image>().enabled = false;
            obj.transform.parent.gameObject.GetComponent<Image>().enabled = true;
            iTween.MoveTo(obj.transform.parent.gameObject, iTween.Hash("position", new Vector3(428f, -287), "time", 0.4f, "easeType", iTween.EaseType.linear, "islocal", true));


            //This is read for Iron 
            Iron.tag = "Untagged";
            DressIronColl1.GetComponent<BoxCollider2D>().enabled = true;
            DressIronColl2.GetComponent<BoxCollider2D>().enabled = true;
            DressIronColl3.GetComponent<BoxCollider2D>().enabled = true;
            DressIronColl4.GetComponent<BoxCollider2D>().enabled = true;
            DressIronColl5.GetComponent<BoxCollider2D>().enabled = true;
            DressIronColl6.GetComponent<BoxCollider2D>().enabled = true;
            DressIronColl7.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

      
    /// <summary>
    /// Runs on the ironing spot that was hit, so this.gameObject.name tells which water drop to
    /// remove. The iron's collider is off for this pass, so it cannot hit another spot during the
    /// 0.2 s wait.
    /// </summary>
    IEnumerator DressIron(GameObject obj)
    {
        obj.GetComponent<BoxCollider2D>().enabled = false;
        // A zero-second wait still yields, so the alpha step happens on a later frame.
        yield return new WaitForSeconds(0F);
        // Each spot adds 0.14. Six spots give 0.84, below the 0.95 threshold, and all seven give
        // 0.98, so every spot must be ironed before the dress finishes.
        StaticVariables.DressIronAlpha = StaticVariables.DressIronAlpha + 0.14f;
        // Uses the 1-based dress number stored by DressForIron, for example 3 targets
        // PressedCloth[2].
        PressedCloth[StaticVariables.DressForIron - 1].GetComponent<Image>().CrossFadeAlpha(StaticVariables.DressIronAlpha, 0.02f, true);
        yield return new WaitForSeconds(0.2F);
      
        if(this.gameObject.name == "DressIronColl1")
        {
            waterDrops1.SetActive(false);
        }
        else if (this.gameObject.name == "DressIronColl5")
        {
            waterDrops2.SetActive(false);
        }
        else if (this.gameObject.name == "DressIronColl7")
        {
            waterDrops3.SetActive(false);
        }

        // The iron's collider is turned back on after each pass, including the last, before the
        // completion check.
        obj.GetComponent<BoxCollider2D>().enabled = true;
        // Completion resets the shared alpha to 0 so the next dress starts transparent.
        if (StaticVariables.DressIronAlpha >= 0.95F)
        {
            obj.tag = "NotMove";
            StaticVariables.DressIronAlpha = 0;
            // Locks the iron and moves it to local (-75, 245). The 0.4 s wait matches the tween
            // time before the stand dress is hidden.
            iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(-75f, 245f), "time", 0.4f, "easeType", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.4F);
            pressingCloth[StaticVariables.DressForIron - 1].SetActive(false);
            PressedCloth[StaticVariables.DressForIron - 1].tag = "Untagged";
            // GameObject.Find returns only active objects, so the hanger must be active in the
            // scene to slide to x 300.
            iTween.MoveTo(GameObject.Find("Hanger").gameObject, iTween.Hash("x", 300, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            standToHangerHint.SetActive(true);


        }
    }


    /// <summary>
    /// Runs on the hanger after a pressed cloth is dropped on it. It hides the cloth and the
    /// hanger's own image, waits 1.2 s for the 1 s fade, then slides the hanger to x 950.
    /// </summary>
    IEnumerator HangerDone(GameObject obj)
    {
        standToHangerHint.SetActive(false);
        obj.gameObject.SetActive(false);
        gameObject.GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(1.2F);
        iTween.MoveTo(gameObject, iTween.Hash("x", 950, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
        // Re-enabling the drop zone here is what allows the next dress to be accepted.
        DressColl.GetComponent<BoxCollider2D>().enabled = true;      
        yield return new WaitForSeconds(.5F);
        // Hides the hanger child matching the current dress, then restores the hanger's own image.
        gameObject.transform.GetChild(StaticVariables.DressForIron - 1).transform.gameObject.SetActive(false);
        gameObject.GetComponent<Image>().enabled = true;

        // An empty Basket means every dress has gone through. Otherwise the remaining dresses are
        // unlocked and the basket hint is shown again.
        if (Basket.transform.childCount == 0)
        {
            // SendMessage calls CharacterSmilingAnimation on any component of SpriteObj, and by
            // default logs an error if no component has that method.
            SpriteObj.SendMessage("CharacterSmilingAnimation");
        }
        else
        {
            yield return new WaitForSeconds(0.2F);
            for (int j = 0; j < Basket.transform.childCount; j++)
            {
                Basket.transform.GetChild(j).tag = "Untagged";
            }

            basketToStandhint.SetActive(true);
        }
    }
}
