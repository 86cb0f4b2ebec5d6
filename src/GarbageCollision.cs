/*
 * Runs the bin-drop step of a cleaning scene: each bin's trigger accepts only its own dirty items
 * and animates them into the bin. An accepted item that has no iTween running is locked, loses its
 * collider, snaps to a fixed spot and is handed to a coroutine. That coroutine raises the shared
 * StaticVariables.GarbageCount. When the ninth item is binned, GarbageMoveBack moves both bins
 * away, brings in DustCleaner and shows the eight dirt hints. Start must find the "SoundEffects"
 * object first, because every accepted drop plays a sound through MSState.
 */
using UnityEngine;
using System.Collections;

public class GarbageCollision : MonoBehaviour {

    /// <summary>
    /// The bin references are used only by GarbageMoveBack; the name of the object this script sits
    /// on decides which items it accepts.
    /// </summary>
    public GameObject Garbage1;
    public GameObject Garbage2;
    public GameObject DustCleaner;
    public GameObject Sponge;
    /// <summary>
    /// The eight hints are switched on together as the last step of GarbageMoveBack.
    /// </summary>
    public GameObject DirtHint1;
    public GameObject DirtHint2;
    public GameObject DirtHint3;
    public GameObject DirtHint4;
    public GameObject DirtHint5;
    public GameObject DirtHint6;
    public GameObject DirtHint7;
    public GameObject DirtHint8;
    /// <summary>
    /// This is cached once in Start and used on every accepted drop.
    /// </summary>
    PlayEffects MSState;

	// Use this for initialization
	void Start () {
        MSState = GameObject.Find("SoundEffects").GetComponent("PlayEffects") as PlayEffects;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Garbage1 accepts DirtyObj1, 4, 7 and 9, and Garbage2 accepts DirtyObj2, 3, 5, 6 and 8,
    /// giving the nine items the count check waits for; any other pairing is ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collisionObject)
    {
        if (gameObject.name == "Garbage1" && collisionObject.name == "DirtyObj1")
        {
            // An item that still has a tween running is ignored, and because this fires only on
            // entry, it must leave and re-enter to be accepted.
            if (iTween.Count(collisionObject.gameObject) <= 0)
            {
                MSState.audioClipSound(14, 0);
                collisionObject.tag = "NotMove";
                // Removing the collider stops the item from triggering again, so each item raises
                // the shared count only once.
                Destroy(collisionObject.GetComponent<BoxCollider2D>());
                // The item snaps to x -90, and GarbageObjAnim1 then carries it to (-185, -60), a
                // shift of 95 left and 100 down.
                collisionObject.transform.localPosition = new Vector3(-90, 40, 0);
                // The coroutine is started by its name as a string, so renaming the method breaks
                // this call without a compile error.
                StartCoroutine("GarbageObjAnim1", collisionObject.gameObject);
            }
        }
        else if (gameObject.name == "Garbage2" && collisionObject.name == "DirtyObj2")
        {
            if (iTween.Count(collisionObject.gameObject) <= 0)
            {
                MSState.audioClipSound(14, 0);
                collisionObject.tag = "NotMove";
                Destroy(collisionObject.GetComponent<BoxCollider2D>());
                // Garbage2 items use the same offsets from x -300 to x -395.
                collisionObject.transform.localPosition = new Vector3(-300, 40, 0);
                StartCoroutine("GarbageObjAnim2", collisionObject.gameObject);
            }
        }
        else if (gameObject.name == "Garbage2" && collisionObject.name == "DirtyObj3")
        {
            if (iTween.Count(collisionObject.gameObject) <= 0)
            {
                MSState.audioClipSound(14, 0);
                collisionObject.tag = "NotMove";
                Destroy(collisionObject.GetComponent<BoxCollider2D>());
                collisionObject.transform.localPosition = new Vector3(-300, 40, 0);
                StartCoroutine("GarbageObjAnim2", collisionObject.gameObject);
            }
        }
        else if (gameObject.name == "Garbage1" && collisionObject.name == "DirtyObj4")
        {
            if (iTween.Count(collisionObject.gameObject) <= 0)
            {
                MSState.audioClipSound(14, 0);
                collisionObject.tag = "NotMove";
                Destroy(collisionObject.GetComponent<BoxCollider2D>());
                collisionObject.transform.localPosition = new Vector3(-90, 40, 0);
                StartCoroutine("GarbageObjAnim1", collisionObject.gameObject);
            }
        }
        else if (gameObject.name == "Garbage2" && collisionObject.name == "DirtyObj5")
        {
            if (iTween.Count(collisionObject.gameObject) <= 0)
            {
                MSState.audioClipSound(14, 0);
                collisionObject.tag = "NotMove";
                Destroy(collisionObject.GetComponent<BoxCollider2D>());
                collisionObject.transform.localPosition = new Vector3(-300, 40, 0);
                StartCoroutine("GarbageObjAnim2", collisionObject.gameObject);
            }
        }
        else if (gameObject.name == "Garbage2" && collisionObject.name == "DirtyObj6")
        {
            if (iTween.Count(collisionObject.gameObject) <= 0)
            {
                MSState.audioClipSound(14, 0);
                collisionObject.tag = "NotMove";
                Destroy(collisionObject.GetComponent<BoxCollider2D>());
                collisionObject.transform.localPosition = new Vector3(-300, 40, 0);
                StartCoroutine("GarbageObjAnim2", collisionObject.gameObject);
            }
        }
        else if (gameObject.name == "Garbage1" && collisionObject.name == "DirtyObj7")
        {
            if (iTween.Count(collisionObject.gameObject) <= 0)
            {
                MSState.audioClipSound(14, 0);
                collisionObject.tag = "NotMove";
                Destroy(collisionObject.GetComponent<BoxCollider2D>());
                collisionObject.transform.localPosition = new Vector3(-90, 40, 0);
                StartCoroutine("GarbageObjAnim1", collisionObject.gameObject);
            }
        }
        else if (gameObject.name == "Garbage2" && collisionObject.name == "DirtyObj8")
        {
            if (iTween.Count(collisionObject.gameObject) <= 0)
            {
                MSState.audioClipSound(14, 0);
                collisionObject.tag = "NotMove";
                Destroy(collisionObject.GetComponent<BoxCollider2D>());
                collisionObject.transform.localPosition = new Vector3(-300, 40, 0);
                StartCoroutine("GarbageObjAnim2", collisionObject.gameObject);
            }
        }
        else if (gameObject.name == "Garbage1" && collisionObject.name == "DirtyObj9")
        {
            if (iTween.Count(collisionObject.gameObject) <= 0)
            {
                MSState.audioClipSound(14, 0);
                collisionObject.tag = "NotMove";
                Destroy(collisionObject.GetComponent<BoxCollider2D>());
                collisionObject.transform.localPosition = new Vector3(-90, 40, 0);
                StartCoroutine("GarbageObjAnim1", collisionObject.gameObject);
            }
        }
    }

    IEnumerator GarbageObjAnim1(GameObject obj)
    {
        // The count is static and shared by both bins, so the total of nine is reached across
        // both. It is raised and read before the yield, so only the coroutine that adds the ninth
        // item starts GarbageMoveBack.
        StaticVariables.GarbageCount += 1;
        int count = StaticVariables.GarbageCount;
        // The item must carry a TweenRotation component, or this line throws and the count is
        // already raised without the move starting.
        obj.GetComponent<TweenRotation>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(-185, -60), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        // Shrinking starts 0.2 s into the 0.5 s move and lasts 0.5 s, so the item is still falling
        // as it shrinks and reaches zero scale 0.2 s after arriving; it is not destroyed.
        iTween.ScaleTo(obj.gameObject, iTween.Hash("delay", 0.2f, "time", 0.5f, "scale", Vector3.zero, "easeType", iTween.EaseType.linear));

        // This tests the copy taken before the yield, not the live static value.
        if (count == 9)
        {
            StartCoroutine("GarbageMoveBack");
        }
    }

    /// <summary>
    /// This is the same as GarbageObjAnim1, but it drops the item at local x -395, under Garbage2.
    /// </summary>
    IEnumerator GarbageObjAnim2(GameObject obj)
    {
        StaticVariables.GarbageCount += 1;
        int count = StaticVariables.GarbageCount;
        obj.GetComponent<TweenRotation>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(-395, -60), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        iTween.ScaleTo(obj.gameObject, iTween.Hash("delay", 0.2f, "time", 0.5f, "scale", Vector3.zero, "easeType", iTween.EaseType.linear));

        if (count == 9)
        {
            StartCoroutine("GarbageMoveBack");
        }
    }

    /// <summary>
    /// This is the timeline after the ninth drop: a 1 s pause, then each bin is nudged and sent to
    /// x -900 with 0.2 s between them, then DustCleaner arrives 0.5 s later. The hints appear 2.15
    /// s after this coroutine starts, which is about 2.25 s after the ninth item enters.
    /// </summary>
    IEnumerator GarbageMoveBack()
    {
        yield return new WaitForSeconds(1f);
        // The 0.03 s move to x -175 has 0.05 s to finish before the 0.3 s move to -900 is issued.
        iTween.MoveTo(Garbage1.gameObject, iTween.Hash("x", -175, "time", 0.03f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.05f);
        iTween.MoveTo(Garbage1.gameObject, iTween.Hash("x", -900, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(Garbage2.gameObject, iTween.Hash("x", -385, "time", 0.03f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.05f);
        iTween.MoveTo(Garbage2.gameObject, iTween.Hash("x", -900, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        // DustCleaner travels to x -365 in 0.3 s, and the 0.35 s wait lets it arrive before it
        // settles at x -380.
        iTween.MoveTo(DustCleaner.gameObject, iTween.Hash("x", -365, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.35f);
        iTween.MoveTo(DustCleaner.gameObject, iTween.Hash("x", -380, "time", 0.03f, "easeType", iTween.EaseType.linear, "islocal", true));
        // The hints turn on in the same frame the final 0.03 s DustCleaner move begins, not after
        // it ends.
        DirtHint1.SetActive(true);
        DirtHint2.SetActive(true);
        DirtHint3.SetActive(true);
        DirtHint4.SetActive(true);
        DirtHint5.SetActive(true);
        DirtHint6.SetActive(true);
        DirtHint7.SetActive(true);
        DirtHint8.SetActive(true);
    }
}
