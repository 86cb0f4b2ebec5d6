/*
 * Drives a multi-stage room-cleaning sequence from 2D trigger contacts. The same script sits on
 * several scene objects, and OnTriggerEnter2D picks a branch from the pair of names: this object's
 * name and the collider's name. Progress is shared between instances through counters and alpha
 * fields in StaticVariables, so the last spot cleared in a stage is the one that ends it. Each
 * stage ends in a coroutine that plays iTween animations and then sends a named message to
 * SpriteObj, which opens the next stage. Objects being animated are retagged "NotMove" and have
 * their colliders disabled so the same contact cannot fire twice.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GarbageItemCollision : MonoBehaviour {

	/// <summary>
	/// Scene references set in the Inspector. The hint objects are shown and hidden as stages open
	/// and close, SpriteObj receives every stage-completion message, and mop2 stays hidden until
	/// MopStand2Anim reveals it.
	/// </summary>
	public GameObject ShopperPointHint;public GameObject mop2;public GameObject SpriteObj;public GameObject MopToBucketHint;public GameObject MopToStandHint;public GameObject TableBackHint;public GameObject TableDropHint;public GameObject pressMobHint;
	/// <summary>
	/// Sound player used for stage sounds. It is called with a clip index and a second float
	/// argument.
	/// </summary>
	PlayEffects MSState;
	// Use this for initialization

	void Start () {
		// GameObject.Find only returns active objects. If "SoundEffects" is missing or inactive,
		// it returns null and GetComponent throws a NullReferenceException here.
		MSState = GameObject.Find ("SoundEffects").GetComponent<PlayEffects> ();
	}
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only the first branch whose names match runs. Most branches also require iTween.Count to be
	/// zero on the other object, so a contact with an object that is still being tweened from an
	/// earlier step is ignored.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collisionObject){
		// Logs every trigger pair, including pairs that match no branch.
		print (this.gameObject.name + " :GAmeObj:  " + collisionObject.name + " :Collision");
		if (this.gameObject.name == "Shopper" && iTween.Count (collisionObject.gameObject) <= 0) {
			// Eight garbage objects, Obj1 to Obj8, are accepted. GarbageAnim counts them, and the
			// stage ends when all eight have arrived.
			if (collisionObject.name == "Obj1" || collisionObject.name == "Obj2" || collisionObject.name == "Obj3" || collisionObject.name == "Obj4" || collisionObject.name == "Obj5" || collisionObject.name == "Obj6" || collisionObject.name == "Obj7" || collisionObject.name == "Obj8") {
				// Retagging and disabling the collider before the tween stops this item from
				// triggering again while it moves.
				collisionObject.tag = "NotMove";
				MSState.audioClipSound (14, 0f);
				collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
				// Snaps the item to local (240, -50) over 0.2 s. GarbageAnim waits the same 0.2 s
				// before moving it on from there.
				iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position",new Vector3(240, -50, 0), "time",0.2f, "easeType",iTween.EaseType.linear, "islocal",true));
				StartCoroutine("GarbageAnim",collisionObject.gameObject);
			}
		}
		else if(this.gameObject.name == "Dustbin" && collisionObject.name == "ShopperClose" && iTween.Count (collisionObject.gameObject) <= 0){
			// ShopperClose is reparented under the dustbin, so the local positions used in
			// DustBinAnim are measured from the bin.
			collisionObject.tag = "NotMove";
			this.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
			// Find cannot locate an inactive object, so this line relies on the hint still being
			// active. The dustbin's collider is disabled just above, which keeps this branch from
			// running a second time.
			GameObject.Find ("ShopperDropHint").SetActive (false);
			MSState.audioClipSound (21, 0.3f);
			collisionObject.transform.SetParent (this.gameObject.transform);
			// Child 0 of the bin is rotated to z 320 and moved to (109, 109). DustBinAnim returns
			// it to z 0 and the origin afterwards.
			iTween.RotateTo(this.gameObject.transform.GetChild(0).gameObject, iTween.Hash("time",0.1f, "z",320, "easeType",iTween.EaseType.linear));
			iTween.MoveTo(this.gameObject.transform.GetChild(0).gameObject, iTween.Hash("position",new Vector3(109, 109), "time",0.2f, "easeType",iTween.EaseType.linear, "islocal",true));
			// The ping-pong loop on the bin's y keeps running until DustBinAnim calls iTween.Stop
			// on the bin.
			iTween.MoveTo(this.gameObject, iTween.Hash("y",-100, "time",0.2f,  "looptype",iTween.LoopType.pingPong, "easeType",iTween.EaseType.linear, "islocal",true));
			StartCoroutine("DustBinAnim",collisionObject.gameObject);
		}
		else if(this.gameObject.name == "Dirt1" && collisionObject.name == "DirtCleanCloth" && iTween.Count (collisionObject.gameObject) <= 0){
			// Each cloth contact lowers this spot's alpha by 0.1. With a duration of 0,
			// CrossFadeAlpha applies the new alpha at once. Starting from 1, a spot takes about
			// ten contacts to clear.
			StaticVariables.RoomDirtAlpha1-=0.1f;
			this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.RoomDirtAlpha1,0f,true);
			// Once the spot is clear, its collider is disabled and its alpha is reset to 1, so the
			// shared field starts full the next time it is used.
			if(StaticVariables.RoomDirtAlpha1 <= 0){
				GameObject.Find("Dirt1Hint").SetActive(false);
				this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				StaticVariables.RoomDirtAlpha1 = 1f;
				StaticVariables.DirtCount++;
				// The five cloth spots are Dirt1 to Dirt4 and TableDirt. Each one disables its own
				// collider before adding to DirtCount, so the count reaches 5 only after all five
				// are clear. The instance that clears the last spot starts DirtCleanCheck on
				// itself.
				if(StaticVariables.DirtCount == 5){
					collisionObject.tag = "NotMove";
					this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					StartCoroutine("DirtCleanCheck",collisionObject.gameObject);
				}
			}
		}
		else if(this.gameObject.name == "Dirt2" && collisionObject.name == "DirtCleanCloth" && iTween.Count (collisionObject.gameObject) <= 0){
			// Same steps as Dirt1, using RoomDirtAlpha2. In this branch the hint is hidden after
			// the alpha reset rather than before.
			StaticVariables.RoomDirtAlpha2-=0.1f;
			this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.RoomDirtAlpha2,0f,true);
			if(StaticVariables.RoomDirtAlpha2 <= 0){
				this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				StaticVariables.RoomDirtAlpha2 = 1f;
				GameObject.Find("Dirt2Hint").SetActive(false);
				StaticVariables.DirtCount++;
				if(StaticVariables.DirtCount == 5){
					collisionObject.tag = "NotMove";
					this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					StartCoroutine("DirtCleanCheck",collisionObject.gameObject);
				}
			}
		}
		else if(this.gameObject.name == "Dirt3" && collisionObject.name == "DirtCleanCloth" && iTween.Count (collisionObject.gameObject) <= 0){
			StaticVariables.RoomDirtAlpha3-=0.1f;
			this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.RoomDirtAlpha3,0f,true);
			if(StaticVariables.RoomDirtAlpha3 <= 0){
				this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				StaticVariables.RoomDirtAlpha3 = 1f;
				GameObject.Find("Dirt3Hint").SetActive(false);
				StaticVariables.DirtCount++;
				if(StaticVariables.DirtCount == 5){
					collisionObject.tag = "NotMove";
					this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					StartCoroutine("DirtCleanCheck",collisionObject.gameObject);
				}
			}
		}
		else if(this.gameObject.name == "Dirt4" && collisionObject.name == "DirtCleanCloth" && iTween.Count (collisionObject.gameObject) <= 0){
			StaticVariables.RoomDirtAlpha4-=0.1f;
			this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.RoomDirtAlpha4,0f,true);
			if(StaticVariables.RoomDirtAlpha4 <= 0){
				this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				GameObject.Find("Dirt4Hint").SetActive(false);
				StaticVariables.RoomDirtAlpha4 = 1f;
				StaticVariables.DirtCount++;
				if(StaticVariables.DirtCount == 5){
					collisionObject.tag = "NotMove";
					this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					StartCoroutine("DirtCleanCheck",collisionObject.gameObject);
				}
			}
		}
		else if(this.gameObject.name == "TableDirt" && collisionObject.name == "DirtCleanCloth" && iTween.Count (collisionObject.gameObject) <= 0){
			// The table spot uses RoomDirtAlpha5 and counts toward the same total of five as Dirt1
			// to Dirt4.
			StaticVariables.RoomDirtAlpha5-=0.1f;
			this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.RoomDirtAlpha5,0f,true);
			if(StaticVariables.RoomDirtAlpha5 <= 0){
				GameObject.Find("TableDirtHint").SetActive(false);
				this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				StaticVariables.RoomDirtAlpha5 = 1f;
				StaticVariables.DirtCount++;
				if(StaticVariables.DirtCount == 5){
					collisionObject.tag = "NotMove";
					this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					StartCoroutine("DirtCleanCheck",collisionObject.gameObject);
				}
			}
		}
		else if(this.gameObject.name == "TableCollisionObj" && collisionObject.name == "Table" && iTween.Count (collisionObject.gameObject) <= 0){
			// Flips the table to z -180 and snaps it to local (115, 145). It then bounces between
			// y 145 and 135 until TableAnim stops the loop.
			collisionObject.tag = "NotMove";
			MSState.audioClipSound (19, 0f);
			collisionObject.GetComponent<BoxCollider2D>().enabled = false;
			this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			iTween.RotateTo(collisionObject.gameObject, iTween.Hash("time",0.3f, "z",-180, "easeType",iTween.EaseType.linear));
			collisionObject.transform.localPosition = new Vector3(115,145);
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("y",135, "time",0.2f,  "looptype",iTween.LoopType.pingPong, "easeType",iTween.EaseType.linear, "islocal",true));
			TableDropHint.SetActive(false);
			StartCoroutine("TableAnim",collisionObject.gameObject);
		}
		else if(this.gameObject.name == "Dirt5" && collisionObject.name == "CleaningMachine"){
			// The cleaning-machine branches have no iTween.Count check, so contacts count even
			// while the machine is being tweened.
			StaticVariables.RoomDirtAlpha6-=0.1f;
			this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.RoomDirtAlpha6,0f,true);
			if(StaticVariables.RoomDirtAlpha6 <= 0){
				this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				StaticVariables.RoomDirtAlpha6 = 1f;
				StaticVariables.CleaningMachineDirtCount++;
				// The machine spots are Dirt5 to Dirt10, six in all, so the sixth cleared spot
				// starts MachineDirtCleanCheck.
				if(StaticVariables.CleaningMachineDirtCount == 6){
					collisionObject.tag = "NotMove";
					this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					StartCoroutine("MachineDirtCleanCheck",collisionObject.gameObject);
				}
			}
		}
		else if(this.gameObject.name == "Dirt6" && collisionObject.name == "CleaningMachine"){
			StaticVariables.RoomDirtAlpha7-=0.1f;
			this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.RoomDirtAlpha7,0f,true);
			if(StaticVariables.RoomDirtAlpha7 <= 0){
				this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				StaticVariables.RoomDirtAlpha7 = 1f;
				StaticVariables.CleaningMachineDirtCount++;
				if(StaticVariables.CleaningMachineDirtCount == 6){
					collisionObject.tag = "NotMove";
					this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					StartCoroutine("MachineDirtCleanCheck",collisionObject.gameObject);
				}
			}
		}
		else if(this.gameObject.name == "Dirt7" && collisionObject.name == "CleaningMachine"){
			StaticVariables.RoomDirtAlpha8-=0.1f;
			this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.RoomDirtAlpha8,0f,true);
			if(StaticVariables.RoomDirtAlpha8 <= 0){
				this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				StaticVariables.RoomDirtAlpha8 = 1f;
				StaticVariables.CleaningMachineDirtCount++;
				if(StaticVariables.CleaningMachineDirtCount == 6){
					collisionObject.tag = "NotMove";
					this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					StartCoroutine("MachineDirtCleanCheck",collisionObject.gameObject);
				}
			}
		}
		else if(this.gameObject.name == "Dirt8" && collisionObject.name == "CleaningMachine"){
			StaticVariables.RoomDirtAlpha9-=0.1f;
			this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.RoomDirtAlpha9,0f,true);
			if(StaticVariables.RoomDirtAlpha9 <= 0){
				this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				StaticVariables.RoomDirtAlpha9 = 1f;
				StaticVariables.CleaningMachineDirtCount++;
				if(StaticVariables.CleaningMachineDirtCount == 6){
					collisionObject.tag = "NotMove";
					this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					StartCoroutine("MachineDirtCleanCheck",collisionObject.gameObject);
				}
			}
		}
		else if(this.gameObject.name == "Dirt9" && collisionObject.name == "CleaningMachine"){
			StaticVariables.RoomDirtAlpha10-=0.1f;
			this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.RoomDirtAlpha10,0f,true);
			if(StaticVariables.RoomDirtAlpha10 <= 0){
				this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				StaticVariables.RoomDirtAlpha10 = 1f;
				StaticVariables.CleaningMachineDirtCount++;
				if(StaticVariables.CleaningMachineDirtCount == 6){
					collisionObject.tag = "NotMove";
					this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					StartCoroutine("MachineDirtCleanCheck",collisionObject.gameObject);
				}
			}
		}
		else if(this.gameObject.name == "Dirt10" && collisionObject.name == "CleaningMachine"){
			StaticVariables.RoomDirtAlpha11-=0.1f;
			this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.RoomDirtAlpha11,0f,true);
			if(StaticVariables.RoomDirtAlpha11 <= 0){
				this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				StaticVariables.RoomDirtAlpha11 = 1f;
				StaticVariables.CleaningMachineDirtCount++;
				if(StaticVariables.CleaningMachineDirtCount == 6){
					collisionObject.tag = "NotMove";
					this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					StartCoroutine("MachineDirtCleanCheck",collisionObject.gameObject);
				}
			}
		}
		else if(this.gameObject.name == "Bucket1" && collisionObject.name == "mop" && iTween.Count (collisionObject.gameObject) <= 0){
			// Parks the mop at the bucket, local (-380, 10). MopAnim then dips it and swaps its
			// sprite.
			collisionObject.tag = "NotMove";
			MopToBucketHint.SetActive(false);
			this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position",new Vector3(-380, 10, 0), "time",0.2f, "easeType",iTween.EaseType.linear, "islocal",true));
			StartCoroutine("MopAnim",collisionObject.gameObject);
		}
		else if(this.gameObject.name == "mopStand" && collisionObject.name == "mop" && iTween.Count (collisionObject.gameObject) <= 0){
			// Stops the drip sound and the particle system on child 0 that MopAnim started.
			GameObject.Find("WaterDripping").GetComponent<AudioSource>().Stop();
			collisionObject.tag = "NotMove";
			collisionObject.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
			MopToStandHint.SetActive(false);
			this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position",new Vector3(-85, -210, 0), "time",0.1f, "easeType",iTween.EaseType.linear, "islocal",true));
			StartCoroutine("MopStandAnim",collisionObject.gameObject);
		}
		else if((this.gameObject.name == "MopWaterColl1" || this.gameObject.name == "MopWaterColl2") && collisionObject.name == "mopStand2" && iTween.Count (collisionObject.gameObject) <= 0){
			this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			iTween.ScaleTo(this.gameObject.transform.GetChild(0).gameObject, iTween.Hash("time",0.5f,"scale",Vector3.one, "easeType",iTween.EaseType.linear));
			StaticVariables.WaterCount++;
			if(StaticVariables.WaterCount == 2){
				collisionObject.tag = "NotMove";
				StaticVariables.WaterCount = 0;
				StartCoroutine("MopStand2Anim",collisionObject.gameObject);
			}
		}
		else if(this.gameObject.name == "mopStand" && collisionObject.name == "mop2" && iTween.Count (collisionObject.gameObject) <= 0){
			collisionObject.tag = "NotMove";
			MopToStandHint.SetActive(false);
			this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position",new Vector3(-85, -210, 0), "time",0.1f, "easeType",iTween.EaseType.linear, "islocal",true));
			StartCoroutine("MopStandAnim",collisionObject.gameObject);
			GameObject.Find("MopWater1").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find("MopWater2").GetComponent<BoxCollider2D>().enabled = true;
		}
		else if((this.gameObject.name == "MopWater1" || this.gameObject.name == "MopWater2") && collisionObject.name == "mopStand2" && iTween.Count (collisionObject.gameObject) <= 0){
			this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			iTween.ScaleTo(this.gameObject, iTween.Hash("time",0.5f,"scale",Vector3.zero, "easeType",iTween.EaseType.linear));
			StaticVariables.WaterCount++;
			if(StaticVariables.WaterCount == 2){
				collisionObject.tag = "NotMove";
				StaticVariables.WaterCount = 0;
				StartCoroutine("MopStand2Anim2",collisionObject.gameObject);
			}
		}
		else if(this.gameObject.name == "TableCollider2" && collisionObject.name == "Table" && iTween.Count (collisionObject.gameObject) <= 0){
			this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			collisionObject.tag = "NotMove";
			TableBackHint.SetActive(false);
			collisionObject.GetComponent<BoxCollider2D>().enabled = false;
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position",this.gameObject.transform.localPosition, "time",0.3f, "easeType",iTween.EaseType.linear, "islocal",true));
			iTween.RotateTo(collisionObject.gameObject, iTween.Hash("time",0.3f, "z",0, "easeType",iTween.EaseType.linear));
			print ("Done GamePlay");
			SpriteObj.SendMessage("CharacterSmilingAnimation");
		}
	}
	/// <summary>
	/// The obj argument is not used. The coroutine only waits 0.2 s and then reports that the mop2
	/// stage is done.
	/// </summary>
	IEnumerator MopStand2Anim2(GameObject obj){
		yield return new WaitForSeconds (0.2f);
		SpriteObj.SendMessage("Mop2Done");
	}
	/// <summary>
	/// Sends mopStand2 to its local origin, then hides its Image and shows its parent's Image. Next
	/// it reveals mop2, raises it to y 50 and lowers it to y 0, then shows pressMobHint. The whole
	/// sequence takes about 1 s.
	/// </summary>
	IEnumerator MopStand2Anim(GameObject obj){
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo(obj.gameObject, iTween.Hash("position",new Vector3(0, 0, 0), "time",0.2f, "easeType",iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (0.5f);
		obj.GetComponent<Image>().enabled = false;
		mop2.SetActive (true);
		obj.transform.parent.GetComponent<Image> ().enabled = true;
		iTween.MoveTo(mop2.gameObject, iTween.Hash("position",new Vector3(-374, 50, 0), "time",0.3f, "easeType",iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo(mop2.gameObject, iTween.Hash("position",new Vector3(-374, 0, 0), "time",0.3f, "easeType",iTween.EaseType.linear, "islocal",true));
		pressMobHint.SetActive (true);
	}
	/// <summary>
	/// Runs on the mopStand instance. The mop shrinks to nothing, and the stand's own Image is
	/// swapped for its child 0. That child is set to "Untagged", so it is no longer marked
	/// "NotMove".
	/// </summary>
	IEnumerator MopStandAnim(GameObject obj){
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time",0.1f,"scale",Vector3.zero, "easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.1f);
		this.gameObject.GetComponent<Image>().enabled = false;
		this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
		this.gameObject.transform.GetChild(0).GetComponent<Image> ().enabled = true;
		this.gameObject.transform.GetChild (0).tag = "Untagged";
	}
	/// <summary>
	/// Timeline of the dip. After 0.3 s the mop lowers to y -90 and shrinks. After 0.5 s its sprite
	/// is replaced from Resources. After another 0.5 s it grows back, rises to y 10, and then to y
	/// 100, where dripping starts. If the asset is not found, Resources.Load returns null and the
	/// Image is left without a sprite.
	/// </summary>
	IEnumerator MopAnim(GameObject obj){
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo(obj.gameObject, iTween.Hash("y",-90, "time",0.2f, "easeType",iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time",0.2f,"scale",Vector3.zero, "easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		obj.gameObject.GetComponent<Image>().sprite = Resources.Load <Sprite>("Room_Clean_Screen/room_screens_other/mop_2");
		yield return new WaitForSeconds (0.5f);
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time",0.2f, "scale",Vector3.one, "easeType",iTween.EaseType.linear));
		iTween.MoveTo(obj.gameObject, iTween.Hash("y",10, "time",0.2f,  "easeType",iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo(obj.gameObject, iTween.Hash("position",new Vector3(-380, 100, 0), "time",0.2f, "easeType",iTween.EaseType.linear, "islocal",true));
		// Child 0 must carry a ParticleSystem. The mopStand branch stops that same system later.
		obj.transform.GetChild (0).GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (0.3f);
		// Returning the tag to "Untagged" only after every tween is queued lets the mop be carried
		// to the stand once the dip has finished.
		obj.tag = "Untagged";
		MopToStandHint.SetActive(true);
		GameObject.Find("WaterDripping").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// The table's ping-pong loop has half-cycles of 0.2 s, so stopping after 0.6 s leaves it at
	/// the end of the third half-cycle.
	/// </summary>
	IEnumerator TableAnim(GameObject obj){
		yield return new WaitForSeconds (0.6f);
		iTween.Stop (obj.gameObject);
		SpriteObj.SendMessage("CleaningMachineCall");
		GameObject.Find("VacumeCleaner").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Hiding the point hint on every item is harmless after the first, since it stays hidden.
	/// </summary>
	IEnumerator GarbageAnim(GameObject obj){
		ShopperPointHint.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo(obj, iTween.Hash("position",new Vector3(240, -130, 0), "time",0.4f, "easeType",iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (0.25f);
		// The counter goes up 0.45 s after the trigger, together with the shrink. Eight items
		// arriving close together are each counted exactly once.
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time",0.2f,"scale",Vector3.zero, "easeType",iTween.EaseType.linear));
		StaticVariables.RoomGarbageItemCount++;
		// Only the eighth item ends the stage. The counter is reset to 0 before the message is
		// sent.
		if (StaticVariables.RoomGarbageItemCount == 8) {
			StaticVariables.RoomGarbageItemCount = 0;
			SpriteObj.SendMessage ("ShopperCloseAndDustbinFunction");
			print ("Garbage Complete");
		}
	}
	/// <summary>
	/// The shopper rises to (30, 250) inside the bin's space, drops to (0, 150) and shrinks. About
	/// 0.35 s in, the bin's bounce loop is stopped.
	/// </summary>
	IEnumerator DustBinAnim(GameObject obj){
		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo(obj.gameObject, iTween.Hash("position",new Vector3(30, 250), "time",0.2f, "easeType",iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo(obj.gameObject, iTween.Hash("position",new Vector3(0, 150), "time",0.2f, "easeType",iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (0.05f);
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time",0.2f,"scale",Vector3.zero, "easeType",iTween.EaseType.linear));
		iTween.Stop (this.gameObject);
		yield return new WaitForSeconds (0.4f);
		// Returns the bin's child 0 to the rotation and position it had before the trigger branch
		// moved it.
		iTween.RotateTo(this.gameObject.transform.GetChild(0).gameObject, iTween.Hash("time",0.1f, "z",0, "easeType",iTween.EaseType.linear));
		iTween.MoveTo(this.gameObject.transform.GetChild(0).gameObject, iTween.Hash("position",new Vector3(0, 0), "time",0.2f, "easeType",iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (1f);
		// After a further second the bin slides off to x -900. The cloth stage is then requested.
		iTween.MoveTo(this.gameObject, iTween.Hash("x",-900, "time",0.2f, "easeType",iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (0.2f);
		SpriteObj.SendMessage("DirtCleaningClothCall");
	}
	/// <summary>
	/// Runs on whichever spot instance cleared last. The cloth travels to (-380, -230) over 1 s,
	/// nudges to x -365 and slides out to x -900, about 2.25 s in all.
	/// </summary>
	IEnumerator DirtCleanCheck(GameObject obj){
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo(obj.gameObject, iTween.Hash("position",new Vector3(-380, -230), "time",1f, "easeType",iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (1.5f);
		iTween.MoveTo(obj.gameObject, iTween.Hash("x",-365, "time",0.03f, "easeType",iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (0.05f);
		iTween.MoveTo(obj.gameObject, iTween.Hash("x",-900, "time",0.3f, "easeType",iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (0.5f);
		// The table becomes draggable only here, through ItemsDrag and the "Untagged" tag. This
		// happens after every cloth spot is clear and before the TableCollisionObj branch can
		// match.
		GameObject.Find ("Table").GetComponent<ItemsDrag> ().enabled = true;
		GameObject.Find ("Table").tag = "Untagged";
		TableDropHint.SetActive (true);
	}
	/// <summary>
	/// Stops the vacuum sound started in TableAnim. The machine then leaves along the same path as
	/// the cloth, and the bucket stage is requested.
	/// </summary>
	IEnumerator MachineDirtCleanCheck(GameObject obj){
		GameObject.Find("VacumeCleaner").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo(obj.gameObject, iTween.Hash("position",new Vector3(-380, -230), "time",1f, "easeType",iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (1.5f);
		iTween.MoveTo(obj.gameObject, iTween.Hash("x",-365, "time",0.03f, "easeType",iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (0.05f);
		iTween.MoveTo(obj.gameObject, iTween.Hash("x",-900, "time",0.3f, "easeType",iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (0.5f);
		SpriteObj.SendMessage("BucketCall");
	}
}
