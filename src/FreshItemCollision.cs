/*
 * Snaps a dragged fresh item onto its matching hint slot when their 2D triggers meet, and counts
 * placements in a static counter that every hint shares. OnTriggerEnter2D takes only an item that
 * has no running iTween and whose name number matches this hint's. It locks the item, reparents it
 * under FreshItemsHint and tweens it just above the slot. NextItem then settles the item into the
 * slot and either asks ManageObj for the next item or, on the ninth placement, slides both shopper
 * bags away and shows FrideCloseHint.
 */
using UnityEngine;
using System.Collections;

public class FreshItemCollision : MonoBehaviour {
    /// <summary>
    /// Receives the "NextFreshItems" message after each placement except the ninth.
    /// </summary>
    public GameObject ManageObj;
    public GameObject FreshItemsHint;
    /// <summary>
    /// Only its tag is changed here, to "Untagged", once all nine items are placed.
    /// </summary>
    public GameObject OpenButton;
    public GameObject ShopperBag;
    public GameObject ShopperBag1;
    public GameObject FrideCloseHint;
    
    // Use this for initialization
    void Start() {
    }
    // Update is called once per frame
    void Update() {
    }
    /// <summary>
    /// The iTween.Count check skips any item that is still being tweened, so an item in mid-flight
    /// can't match a slot.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collisionObject){
        if (iTween.Count(collisionObject.gameObject) <= 0) {
            // The nine branches are identical except for the name pair. An item matches only the
            // hint with the same number, so FreshItem3 entering FreshHint5 does nothing.
            if (collisionObject.name == "FreshItem1" && gameObject.name == "FreshHint1") {
                collisionObject.tag = "NotMove";
                // Disabling this hint's own trigger stops further enter events on it, so a slot
                // can't be filled or counted twice.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                // The item is reparented before the tween, and "islocal" is true, so the target is
                // read in FreshItemsHint's local space.
                collisionObject.transform.SetParent(FreshItemsHint.transform);
                // The target is offset from the hint, so the item lands slightly above the slot.
                // For a hint at local (100, 50, 0), the item goes to (110, 80, 0) in 0.25 s.
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", gameObject.transform.localPosition + new Vector3(10, 30, 0), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
                // Started by name, which lets StopCoroutine("NextItem") cancel it.
                StartCoroutine("NextItem",collisionObject.gameObject);
            }else if(collisionObject.name == "FreshItem2" && gameObject.name == "FreshHint2"){
                collisionObject.tag = "NotMove";
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collisionObject.transform.SetParent(FreshItemsHint.transform);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", gameObject.transform.localPosition + new Vector3(10, 30, 0), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
                StartCoroutine("NextItem",collisionObject.gameObject);
            }else if(collisionObject.name == "FreshItem3" && gameObject.name == "FreshHint3"){
                collisionObject.tag = "NotMove";
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collisionObject.transform.SetParent(FreshItemsHint.transform);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", gameObject.transform.localPosition + new Vector3(10, 30, 0), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
                StartCoroutine("NextItem",collisionObject.gameObject);
            }else if(collisionObject.name == "FreshItem4" && gameObject.name == "FreshHint4"){
                collisionObject.tag = "NotMove";
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collisionObject.transform.SetParent(FreshItemsHint.transform);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", gameObject.transform.localPosition + new Vector3(10, 30, 0), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
                StartCoroutine("NextItem",collisionObject.gameObject);
            }else if(collisionObject.name == "FreshItem5" && gameObject.name == "FreshHint5"){
                collisionObject.tag = "NotMove";
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collisionObject.transform.SetParent(FreshItemsHint.transform);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", gameObject.transform.localPosition + new Vector3(10, 30, 0), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
                StartCoroutine("NextItem",collisionObject.gameObject);
            }else if(collisionObject.name == "FreshItem6" && gameObject.name == "FreshHint6"){
                collisionObject.tag = "NotMove";
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collisionObject.transform.SetParent(FreshItemsHint.transform);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", gameObject.transform.localPosition + new Vector3(10, 30, 0), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
                StartCoroutine("NextItem",collisionObject.gameObject);
            }else if(collisionObject.name == "FreshItem7" && gameObject.name == "FreshHint7"){
                collisionObject.tag = "NotMove";
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collisionObject.transform.SetParent(FreshItemsHint.transform);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", gameObject.transform.localPosition + new Vector3(10, 30, 0), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
                StartCoroutine("NextItem",collisionObject.gameObject);
            }else if(collisionObject.name == "FreshItem8" && gameObject.name == "FreshHint8"){
                collisionObject.tag = "NotMove";
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collisionObject.transform.SetParent(FreshItemsHint.transform);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", gameObject.transform.localPosition + new Vector3(10, 30, 0), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
                StartCoroutine("NextItem",collisionObject.gameObject);
            }else if(collisionObject.name == "FreshItem9" && gameObject.name == "FreshHint9"){
                collisionObject.tag = "NotMove";
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collisionObject.transform.SetParent(FreshItemsHint.transform);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", gameObject.transform.localPosition + new Vector3(10, 30, 0), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
                StartCoroutine("NextItem",collisionObject.gameObject);
            }
        }
    }
    /// <summary>
    /// The 0.25 s wait matches the first tween's time, so the drop into the slot starts as the lift
    /// ends.
    /// </summary>
    IEnumerator NextItem(GameObject obj){
        yield return new WaitForSeconds(0.25f);
        // This second move brings the item from the offset point to the hint's exact local
        // position, for example (110, 80, 0) to (100, 50, 0) in 0.15 s.
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", gameObject.transform.localPosition, "time", 0.15f, "easeType", iTween.EaseType.linear, "islocal", true));
        // The counter is static, so placements on all nine hints add up. It is never reset in this
        // class.
        StaticVariables.FreshItemsCount++;
        // On the first eight placements the counter reaches 1 to 8 and the next item is requested.
        // The ninth placement makes it 9 and runs the bag sequence instead.
        if(StaticVariables.FreshItemsCount < 9){
            ManageObj.SendMessage("NextFreshItems");
        }else{
            // The extra 0.3 s lets the last item's 0.15 s drop finish before the bags move.
            yield return new WaitForSeconds(0.3f);
            // Both bags jump to x = -260 in 0.03 s. The 0.05 s wait covers this before the slower
            // 0.3 s slide to x = -900.
            iTween.MoveTo(ShopperBag,iTween.Hash("x", -260, "time", 0.03f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(ShopperBag1,iTween.Hash("x", -260, "time", 0.03f, "easeType", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.05f);
            iTween.MoveTo(ShopperBag,iTween.Hash("x", -900, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(ShopperBag1,iTween.Hash("x", -900, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
            // The button's tag is cleared only after the bags start leaving.
            OpenButton.tag = "Untagged";
            FrideCloseHint.SetActive(true);
        }
    }
}
