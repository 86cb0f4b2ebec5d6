/*
 * Drives a two-phase cleaning step over eight dirt objects, each carrying its own copy of this
 * component and told apart only by its name, FridgeDirt1 to FridgeDirt8. A contact from the object
 * named DirtCleaner marks one dirt, closes its collider and starts StopCleanerAnim, which counts
 * into the shared static SoapBubblesCount; at 8 it swaps the cleaner for the sponge and reopens
 * all eight colliders. Each Sponge contact then fades a dirt by 0.1 alpha kept in StaticVariables,
 * and the eighth fully faded dirt starts DirtCleanCheck, which sends the sponge away and messages
 * the object named GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DirtCollision : MonoBehaviour {

	/// <summary>
	/// Tool that is locked with the NotMove tag and moved off to the left once all eight dirts have
	/// been marked in the cleaner phase.
	/// </summary>
	public GameObject DustCleaner;
	/// <summary>
	/// Tool that slides into place after the cleaner leaves, and that DirtCleanCheck later slides
	/// off again.
	/// </summary>
	public GameObject Sponge;
	/// <summary>
	/// Hints are matched to dirt by number: DirtHintN belongs to FridgeDirtN and is hidden when
	/// that dirt is hit or faded out. All eight are shown again when the sponge phase begins.
	/// </summary>
	public GameObject DirtHint1,DirtHint2,DirtHint3,DirtHint4,DirtHint5,DirtHint6,DirtHint7,DirtHint8;
	/// <summary>
	/// Particle systems that play once when a dirt is fully faded: Par2 for FridgeDirt4 and Par1
	/// for FridgeDirt8.
	/// </summary>
	public GameObject Par1,Par2;
	/// <summary>
	/// Sound player found by object name in Start and used for the contact sound in the cleaner
	/// phase.
	/// </summary>
	PlayEffects MSState;

	// Use this for initialization
	void Start () {
		// The lookup is by name, so an active object called SoundEffects with a PlayEffects
		// component must exist when this runs; otherwise GetComponent is called on null and
		// throws.
		MSState = GameObject.Find ("SoundEffects").GetComponent<PlayEffects> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Trigger callback for 2D colliders. The tool's name picks the phase, and this object's name
    /// picks which dirt, hint and StaticVariables alpha are touched; names that match no branch are
    /// ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collisionObject)
	{

		// iTween.Count on the tool itself is zero only while no iTween is running on that object,
		// so contacts are ignored while StopCleanerAnim or DirtCleanCheck is moving the tool. The
		// wobble runs on child 0, so it does not count here.
		if (collisionObject.name == "DirtCleaner" && iTween.Count (collisionObject.gameObject) <= 0) 
		{
            if (gameObject.name == "FridgeDirt1")
            {
                // Every FridgeDirt branch below repeats these steps with its own hint; only the
                // statement order differs. Child 0 of the tool is the part that wobbles and child
                // 1 holds its ParticleSystem, so the tool must keep that child order.
                MSState.audioClipSound(15, 0);
                // Closing the collider makes each dirt count only once toward SoapBubblesCount;
                // StopCleanerAnim reopens it for the sponge phase.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                // Rocks child 0 to -30 degrees and back every 0.1 s on a ping-pong loop that does
                // not end by itself; StopCleanerAnim stops it after 0.4 s.
                iTween.RotateTo(collisionObject.transform.GetChild(0).gameObject, iTween.Hash("time", 0.1f, "z", -30, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
                DirtHint1.SetActive(false);
                collisionObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = true;
                // The coroutine is started by its string name, which the compiler does not check
                // against the method. It runs on this dirt's component, so it stops if this object
                // is disabled.
                StartCoroutine("StopCleanerAnim", collisionObject.transform.GetChild(0).gameObject);
            }
            else if(gameObject.name == "FridgeDirt2")
            {
                MSState.audioClipSound(15, 0);
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                iTween.RotateTo(collisionObject.transform.GetChild(0).gameObject,iTween.Hash("time",0.1f, "z",-30, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
                gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = true;
                DirtHint2.SetActive(false);
                collisionObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                StartCoroutine("StopCleanerAnim", collisionObject.transform.GetChild(0).gameObject);
            }
            else if(gameObject.name == "FridgeDirt3")
            {
                MSState.audioClipSound(15, 0);
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                DirtHint3.SetActive(false);
                iTween.RotateTo(collisionObject.transform.GetChild(0).gameObject,iTween.Hash("time",0.1f,  "z", -30, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
                gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = true;
                collisionObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                StartCoroutine("StopCleanerAnim", collisionObject.transform.GetChild(0).gameObject);
            }
            else if (gameObject.name == "FridgeDirt4")
            {
                MSState.audioClipSound(15, 0);
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                DirtHint4.SetActive(false);
                iTween.RotateTo(collisionObject.transform.GetChild(0).gameObject, iTween.Hash("time", 0.1f, "z", -30, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
                gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = true;
                collisionObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                StartCoroutine("StopCleanerAnim", collisionObject.transform.GetChild(0).gameObject);
            }
            else if (gameObject.name == "FridgeDirt5")
            {
                MSState.audioClipSound(15, 0);
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                DirtHint5.SetActive(false);
                iTween.RotateTo(collisionObject.transform.GetChild(0).gameObject, iTween.Hash("time", 0.1f, "z", -30, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
                gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = true;
                collisionObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                StartCoroutine("StopCleanerAnim", collisionObject.transform.GetChild(0).gameObject);
            }
            else if (gameObject.name == "FridgeDirt6")
            {
                MSState.audioClipSound(15, 0);
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                DirtHint6.SetActive(false);
                iTween.RotateTo(collisionObject.transform.GetChild(0).gameObject, iTween.Hash("time", 0.1f, "z", -30, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
                gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = true;
                collisionObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                StartCoroutine("StopCleanerAnim", collisionObject.transform.GetChild(0).gameObject);
            }
            else if (gameObject.name == "FridgeDirt7")
            {
                MSState.audioClipSound(15, 0);
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                iTween.RotateTo(collisionObject.transform.GetChild(0).gameObject, iTween.Hash("time", 0.1f, "z", -30, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
                DirtHint7.SetActive(false);
                gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = true;
                collisionObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                StartCoroutine("StopCleanerAnim", collisionObject.transform.GetChild(0).gameObject);
            }
            else if (gameObject.name == "FridgeDirt8")
            {
                MSState.audioClipSound(15, 0);
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                iTween.RotateTo(collisionObject.transform.GetChild(0).gameObject, iTween.Hash("time", 0.1f, "z", -30, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
                DirtHint8.SetActive(false);
                gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = true;
                collisionObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                StartCoroutine("StopCleanerAnim", collisionObject.transform.GetChild(0).gameObject);
            }

		} 
		else if (collisionObject.name == "Sponge" && iTween.Count (collisionObject.gameObject) <= 0) 
		{
            // Sponge phase: each dirt's alpha is kept in StaticVariables rather than on the
            // component, so it persists between contacts.
            if (gameObject.name == "FridgeDirt1")
            {
                // Each contact lowers the alpha by 0.1, so starting from 1 it runs 0.9, 0.8 and
                // onward until it reaches zero or below. That takes about ten contacts per dirt.
                StaticVariables.DirtAlpha1 = StaticVariables.DirtAlpha1 - 0.1f;
                // A duration of 0 applies the alpha at once, and the final true ignores
                // Time.timeScale. Both the dirt and its first child are faded, so child 0 must
                // carry an Image.
                gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha1, 0, true);
                gameObject.transform.GetChild(0).GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha1, 0, true);
                // Repeated float steps of 0.1 need not land exactly on 0, so the test is <= rather
                // than ==.
                if (StaticVariables.DirtAlpha1 <= 0)
                {
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    DirtHint1.SetActive(false);
                    // Resets the stored alpha to 1 once this dirt is done, while the image on
                    // screen stays faded.
                    StaticVariables.DirtAlpha1 = 1;
                    // DirtCount is shared by all eight dirts, and only the contact that brings it
                    // to exactly 8 runs the finish below.
                    StaticVariables.DirtCount++;
                    if (StaticVariables.DirtCount == 8)
                    {
                        // Tags the sponge NotMove before it is sent away.
                        collisionObject.tag = "NotMove";
                        // Runs on the component of the last dirt to be cleared.
                        StartCoroutine("DirtCleanCheck", collisionObject.gameObject);
                    }
                }
            }
            else if (gameObject.name == "FridgeDirt2")
            {
                StaticVariables.DirtAlpha2 = StaticVariables.DirtAlpha2 - 0.1f;
                gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha2, 0, true);
                gameObject.transform.GetChild(0).GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha2, 0, true);
                if (StaticVariables.DirtAlpha2 <= 0)
                {
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    DirtHint2.SetActive(false);
                    StaticVariables.DirtAlpha2 = 1;
                    StaticVariables.DirtCount++;
                    if (StaticVariables.DirtCount == 8)
                    {
                        collisionObject.tag = "NotMove";
                        StartCoroutine("DirtCleanCheck", collisionObject.gameObject);
                    }

                }
            }
            else if(gameObject.name == "FridgeDirt3")
            {
                StaticVariables.DirtAlpha3 = StaticVariables.DirtAlpha3 - 0.1f;
                gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha3, 0, true);
                gameObject.transform.GetChild(0).GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha3, 0, true);
                if (StaticVariables.DirtAlpha3 <= 0)
                {
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    DirtHint3.SetActive(false);
                    StaticVariables.DirtAlpha3 = 1;
                    StaticVariables.DirtCount++;
                    if (StaticVariables.DirtCount == 8)
                    {
                        collisionObject.tag = "NotMove";
                        StartCoroutine("DirtCleanCheck", collisionObject.gameObject);
                    }
                }
            }
            else if (gameObject.name == "FridgeDirt4")
            {
                StaticVariables.DirtAlpha4 = StaticVariables.DirtAlpha4 - 0.1f;
                gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha4, 0, true);
                gameObject.transform.GetChild(0).GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha4, 0, true);
                if (StaticVariables.DirtAlpha4 <= 0)
                {
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    // Only FridgeDirt4 and FridgeDirt8 play an extra particle burst when they are
                    // cleared.
                    Par2.GetComponent<ParticleSystem>().Play();
                    StaticVariables.DirtAlpha4 = 1;
                    DirtHint4.SetActive(false);
                    StaticVariables.DirtCount++;
                    if (StaticVariables.DirtCount == 8)
                    {
                        collisionObject.tag = "NotMove";
                        StartCoroutine("DirtCleanCheck", collisionObject.gameObject);
                    }
                }
            }
            else if (gameObject.name == "FridgeDirt5")
            {
                StaticVariables.DirtAlpha5 = StaticVariables.DirtAlpha5 - 0.1f;
                gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha5, 0, true);
                gameObject.transform.GetChild(0).GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha5, 0, true);
                if (StaticVariables.DirtAlpha5 <= 0)
                {
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    StaticVariables.DirtAlpha5 = 1;
                    DirtHint5.SetActive(false);
                    StaticVariables.DirtCount++;
                    if (StaticVariables.DirtCount == 8)
                    {
                        collisionObject.tag = "NotMove";
                        StartCoroutine("DirtCleanCheck", collisionObject.gameObject);
                    }
                }
            }
            else if (gameObject.name == "FridgeDirt6")
            {
                StaticVariables.DirtAlpha6 = StaticVariables.DirtAlpha6 - 0.1f;
                gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha6, 0, true);
                gameObject.transform.GetChild(0).GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha6, 0, true);
                if (StaticVariables.DirtAlpha6 <= 0)
                {
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    StaticVariables.DirtAlpha6 = 1;
                    DirtHint6.SetActive(false);
                    StaticVariables.DirtCount++;
                    if (StaticVariables.DirtCount == 8)
                    {
                        collisionObject.tag = "NotMove";
                        StartCoroutine("DirtCleanCheck", collisionObject.gameObject);
                    }
                }
            }
            else if (gameObject.name == "FridgeDirt7")
            {
                StaticVariables.DirtAlpha7 = StaticVariables.DirtAlpha7 - 0.1f;
                gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha7, 0, true);
                gameObject.transform.GetChild(0).GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha7, 0, true);
                if (StaticVariables.DirtAlpha7 <= 0)
                {
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    StaticVariables.DirtAlpha7 = 1;
                    DirtHint7.SetActive(false);
                    StaticVariables.DirtCount++;
                    if (StaticVariables.DirtCount == 8)
                    {
                        collisionObject.tag = "NotMove";
                        StartCoroutine("DirtCleanCheck", collisionObject.gameObject);
                    }
                }
            }
            else if (gameObject.name == "FridgeDirt8")
            {
                StaticVariables.DirtAlpha8 = StaticVariables.DirtAlpha8 - 0.1f;
                gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha8, 0, true);
                gameObject.transform.GetChild(0).GetComponent<Image>().CrossFadeAlpha(StaticVariables.DirtAlpha8, 0, true);
                if (StaticVariables.DirtAlpha8 <= 0)
                {
                    Par1.GetComponent<ParticleSystem>().Play();
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    StaticVariables.DirtAlpha8 = 1;
                    DirtHint8.SetActive(false);
                    StaticVariables.DirtCount++;
                    if (StaticVariables.DirtCount == 8)
                    {
                        collisionObject.tag = "NotMove";
                        StartCoroutine("DirtCleanCheck", collisionObject.gameObject);
                    }
                }
            }

		}

	}
	
	/// <summary>
	/// Ends one cleaner contact. After 0.4 s it stops every iTween on the wobbling child and resets
	/// its rotation to zero, then counts the contact; the call that brings SoapBubblesCount to 8
	/// runs the hand-over to the sponge.
	/// </summary>
	IEnumerator StopCleanerAnim(GameObject obj)
	{
		yield return new WaitForSeconds (0.4f);
		iTween.Stop (obj);
		obj.transform.localRotation = Quaternion.Euler(0, 0, 0);

		StaticVariables.SoapBubblesCount++;//counter for soap bubbles anim
		// The count is compared with ==, so only the coroutine whose increment makes it equal 8
		// performs the hand-over. Each dirt adds one, because its collider was closed on its first
		// contact.
		if(StaticVariables.SoapBubblesCount == 8)
		{
			// Locks the cleaner and straightens it to z 0 over 0.2 s while it slides to local
			// (-380, -140) over 1 s.
			DustCleaner.tag = "NotMove";
			iTween.RotateTo(DustCleaner.gameObject, iTween.Hash("time", 0.2f, "z", 0, "easeType", iTween.EaseType.linear));
			iTween.MoveTo(DustCleaner.gameObject, iTween.Hash("position", new Vector3(-380, -140,0), "time", 1f, "easeType", iTween.EaseType.linear,"islocal", true));

			// Each wait outlasts the tween before it: 1.5 s after the 1 s move, 0.05 s after the
			// 0.03 s nudge to x -365, and 0.5 s after the 0.3 s slide to x -900 that takes the
			// cleaner off to the left.
			yield return new WaitForSeconds(1.5f);
			iTween.MoveTo(DustCleaner.gameObject, iTween.Hash("x", -365, "time", 0.03f, "easeType", iTween.EaseType.linear,"islocal", true));
			yield return new WaitForSeconds(0.05f);
			iTween.MoveTo(DustCleaner.gameObject, iTween.Hash("x", -900, "time", 0.3f, "easeType", iTween.EaseType.linear,"islocal", true));
			yield return new WaitForSeconds(0.5f);
			// The sponge slides to x -365 over 1 s, then after 1.03 s settles at x -380 in 0.03 s,
			// the x where the cleaner stood.
			iTween.MoveTo(Sponge.gameObject, iTween.Hash("x", -365, "time", 1f, "easeType", iTween.EaseType.linear,"islocal", true));
			yield return new WaitForSeconds(1.03f);
			iTween.MoveTo(Sponge.gameObject, iTween.Hash("x", -380, "time", 0.03f, "easeType", iTween.EaseType.linear,"islocal", true));

			// GameObject.Find only returns active objects, so all eight dirts must be active here.
			// Reopening their colliders lets the sponge hit them, because the cleaner phase closed
			// each one.
			GameObject.Find ("FridgeDirt1").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find ("FridgeDirt2").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find ("FridgeDirt3").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find ("FridgeDirt4").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find ("FridgeDirt5").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find ("FridgeDirt6").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find ("FridgeDirt7").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find ("FridgeDirt8").GetComponent<BoxCollider2D>().enabled = true;

			// Shows every hint again to guide the sponge phase.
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


	/// <summary>
	/// Finishes the sponge phase with the same settle, nudge and slide-off pattern as the cleaner,
	/// except that the sponge first moves to local (-380, -230) over 1 s.
	/// </summary>
	IEnumerator DirtCleanCheck(GameObject obj)
	{
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(Sponge.gameObject, iTween.Hash("position", new Vector3(-380, -230,0), "time", 1f, "easeType", iTween.EaseType.linear,"islocal", true));
		// The 1.5 s wait covers the 1 s move, 0.05 s covers the 0.03 s nudge, and 0.5 s covers the
		// 0.3 s slide to x -900.
		yield return new WaitForSeconds(1.5f);
		iTween.MoveTo(Sponge.gameObject, iTween.Hash("x", -365, "time", 0.03f, "easeType", iTween.EaseType.linear,"islocal", true));
		yield return new WaitForSeconds(0.05f);
		iTween.MoveTo(Sponge.gameObject, iTween.Hash("x", -900, "time", 0.3f, "easeType", iTween.EaseType.linear,"islocal", true));
		yield return new WaitForSeconds(0.5f);

		// SendMessage calls FreshItemsVisible on every component of the object named GameObject.
		// With the default options, Unity logs an error if none of them has that method, and Find
		// returns null if no such active object exists.
		GameObject.Find ("GameObject").SendMessage ("FreshItemsVisible");
	}
}
