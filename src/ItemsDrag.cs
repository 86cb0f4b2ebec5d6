/*
 * Drags UI images around a scene and plays per-item feedback. BeginDrag claims an object, records
 * its local start position and brings it to the front. Drag makes it follow the pointer, and
 * EndDrag tweens it back, or to a fixed spot for fresh items, and then clears the claim. Branches
 * keyed on object names run tweens, toggle a hint object, swap an image for its first child's
 * image, or send messages to ScriptObj to stop or restart its hints.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ItemsDrag : MonoBehaviour {
	/// <summary>
	/// The object being dragged. Null means nothing is held, so only one object can be dragged at a
	/// time.
	/// </summary>
	private GameObject imageToMove;
	public GameObject ShopperPointHint;
	/// <summary>
	/// Local position at drag start, used by EndDrag as the return target.
	/// </summary>
	private Vector3 ItemPos;
	private PlayEffects MSState;
	public GameObject Gabage1;
	public GameObject Gabage2;
	public GameObject ScriptObj;

	void Start () 
	{
		// BeginDrag and EndDrag call this component without checking it, so the object named
		// "SoundEffects" must exist before any drag starts.
		MSState = GameObject.Find ("SoundEffects").GetComponent<PlayEffects> ();

	}

	void Update () {
		
	}

	public void BeginDrag (RectTransform image) {
		// While another object is held, a new BeginDrag is ignored.
		if (image.gameObject.tag != "NotMove" && imageToMove == null) {
			MSState.audioClipSound (23, 0);
			ItemPos = image.transform.localPosition;
			imageToMove = image.gameObject;
			// Making it the last sibling draws it above the other UI elements under the same
			// parent.
			imageToMove.transform.SetAsLastSibling ();
			if (image.name == "DirtyObj1" || image.name == "DirtyObj2" || image.name == "DirtyObj3" || image.name == "DirtyObj4" || image.name == "DirtyObj5" || image.name == "DirtyObj6" || image.name == "DirtyObj7" || image.name == "DirtyObj8" || image.name == "DirtyObj9") {
				AnimateGarbage (image.gameObject);
			} else if (image.name == "DirtCleaner") {
				iTween.RotateTo (image.gameObject, iTween.Hash ("time", 0.2f, "z", -40, "easeType", iTween.EaseType.linear));
			} else if(image.name=="FreshItem1" || image.name=="FreshItem2" || image.name=="FreshItem3" || image.name=="FreshItem4" || image.name=="FreshItem5" || image.name=="FreshItem6" || image.name=="FreshItem7" || image.name=="FreshItem8" || image.name=="FreshItem9")
			{
				ScriptObj.SendMessage ("stopFreshItemRepeat");
			}else if(image.name=="Obj1" || image.name=="Obj2" || image.name=="Obj3" || image.name=="Obj4" || image.name=="Obj5" || image.name=="Obj6" || image.name=="Obj7" || image.name=="Obj8")
			{
				ShopperPointHint.SetActive(true);
				if (image.name == "Obj7") {
					ScriptObj.SendMessage ("stopItemRepeat");
				}

			}else if(image.name=="Plate6")
			{
				ScriptObj.SendMessage ("stopItemRepeat");

			}else if(image.name=="SprayIron")
			{
				// Shows the first child's image in place of its own. EndDrag swaps them back.
				image.GetComponent<Image> ().enabled = false;
				image.transform.GetChild (0).GetComponent<Image> ().enabled = true;


			}
		}
	}


	/// <summary>
	/// Unlike BeginDrag, this ignores imageToMove. EndCookingItems reverts the swap through
	/// ChangeItem, but only when nothing is being dragged.
	/// </summary>
	public void BeginCookingItems (RectTransform image) {
		if (image.gameObject.tag != "NotMove") {

			image.GetComponent<Image> ().enabled = false;
			image.transform.GetChild (0).GetComponent<Image> ().enabled = true;

		}
	}

	public void EndCookingItems(RectTransform image){
		if (image.gameObject.tag != "NotMove" && imageToMove == null) {

			StartCoroutine ("ChangeItem", image.gameObject);
		}

	}
	IEnumerator ChangeItem(GameObject obj)
	{
		yield return new WaitForSeconds (0.25f);
		obj.GetComponent<Image> ().enabled = true;
		obj.transform.GetChild (0).GetComponent<Image> ().enabled = false;
	}
	public void pinterDownAlphabet(RectTransform image)
	{
		
		// Multiplying x scale by -1 mirrors the image, so each press toggles it: 1 becomes -1,
		// then 1 again.
		image.transform.localScale = Vector3.Scale(image.transform.localScale, new Vector3(-1, 1, 1));
	}

	public void Drag (RectTransform image) {
		if (image.tag != "NotMove" && imageToMove) {
			// The pointer is converted at a distance of 100 from the camera and set as a world
			// position. The stored ItemPos, by contrast, is local.
			imageToMove.transform.position =Camera.main.ScreenToWorldPoint( new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100F));
		}
	}

	public void EndDrag (RectTransform image) {
		if (image.tag != "NotMove" && imageToMove!=null ) {

			MSState.audioClipSound (24, 0);
	
			if (image.name == "FreshItem1" || image.name == "FreshItem2" || image.name == "FreshItem3" || image.name == "FreshItem4" || image.name == "FreshItem5" || image.name == "FreshItem6" || image.name == "FreshItem7" || image.name == "FreshItem8" || image.name == "FreshItem9") {
				// A fresh item first tweens to local (-260, 50) over 0.25 s. AfterDelay waits for
				// that tween to end, then moves the item on to (-270, -30).
				iTween.MoveTo (imageToMove, iTween.Hash ("position", new Vector3 (-260f, 50), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));

				StartCoroutine ("AfterDelay", imageToMove.gameObject);

			} else if (image.name == "SprayIron") {
				iTween.MoveTo (imageToMove, iTween.Hash ("position", ItemPos, "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
				image.GetComponent<Image> ().enabled = true;
				image.transform.GetChild (0).GetComponent<Image> ().enabled = false;

			} else {
				iTween.MoveTo (imageToMove, iTween.Hash ("position", ItemPos, "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
				if (image.name == "DirtCleaner") {
					iTween.RotateTo (image.gameObject, iTween.Hash ("time", 0.2f, "z", 0, "easeType", iTween.EaseType.linear));

				}else if(image.name=="Obj1" || image.name=="Obj2" || image.name=="Obj3" || image.name=="Obj4" || image.name=="Obj5" || image.name=="Obj6" || image.name=="Obj7" || image.name=="Obj8")
				{
				 
					ShopperPointHint.SetActive(false);
					if (image.name == "Obj7") {
						ScriptObj.SendMessage ("StartRepeatHint");
					}


				}

			}

		}
		// This runs outside the guard, so the claim is always released at the end of a drag.
		imageToMove = null;
	}

	IEnumerator AfterDelay(GameObject obj)
	{
		yield return new WaitForSeconds (0.25f);
		// Puts Shopper last among its siblings, so it draws over the item just dropped.
		GameObject.Find ("Shopper").transform.SetAsLastSibling ();
		iTween.MoveTo (obj, iTween.Hash ("position", new Vector3 (-270f, -30), "time", 0.15f, "easeType", iTween.EaseType.linear, "islocal", true));

	}

	void AnimateGarbage(GameObject garbageObj)
	{
		ScriptObj.SendMessage ("stopRepeatHint");

		// The name picks which garbage object wobbles. DirtyObj1, 4, 7 and 9 give 1 (Gabage1), and
		// the other five give 2 (Gabage2). Any other name leaves 0, so nothing animates, yet
		// StopAnim still runs.
		int type = 0;
		if (garbageObj.name == "DirtyObj1") {
			type = 1;
		} else if (garbageObj.name == "DirtyObj2") {
			type = 2;
		} else if (garbageObj.name == "DirtyObj3") {
			type = 2;
		} else if (garbageObj.name == "DirtyObj4") {
			type = 1;
		} else if (garbageObj.name == "DirtyObj5") {
			type = 2;
		} else if (garbageObj.name == "DirtyObj6") {
			type = 2;
		} else if (garbageObj.name == "DirtyObj7") {
			type = 1;
		} else if (garbageObj.name == "DirtyObj8") {
			type = 2;
		} else if (garbageObj.name == "DirtyObj9") {
			type = 1;
		}

		if (type == 1) {
			// Starting at -5 degrees and ping-ponging to 5 every 0.2 s rocks the object, while the
			// y tween bounces it to -220 every 0.1 s.
			Gabage1.transform.localRotation = Quaternion.Euler(0,0,-5);
			iTween.RotateTo (Gabage1, iTween.Hash ("time", 0.2f, "z", 5,"looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
		
			iTween.MoveTo (Gabage1.gameObject, iTween.Hash ("y", -220, "time", 0.1f, "easeType", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal", true));
		} else if (type == 2) {
			Gabage2.transform.localRotation = Quaternion.Euler(0,0,-5);
			iTween.RotateTo (Gabage2, iTween.Hash ("time", 0.2f, "z", 5,"looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));

			iTween.MoveTo (Gabage2.gameObject, iTween.Hash ("y", -220, "time", 0.1f, "easeType", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "islocal", true));
		}

		StartCoroutine ("StopAnim");

	}


		IEnumerator StopAnim()
		{
			// After 0.6 s, both garbage objects are stopped and reset to zero rotation and fixed
			// local positions, whichever one was animated.
			yield return new WaitForSeconds (0.6f);
			iTween.Stop (Gabage1);
			Gabage1.transform.localRotation = Quaternion.Euler(0,0,0);
			Gabage1.transform.localPosition = new Vector3 (-160f, -230f, 0);

			iTween.Stop (Gabage2);
			Gabage2.transform.localRotation = Quaternion.Euler(0,0,0);
			Gabage2.transform.localPosition = new Vector3 (-370f, -230f, 0);
		}

}
