/*
 * Runs a step-by-step dish-washing sequence through 2D trigger contacts. One component class sits
 * on several scene objects, and OnTriggerEnter2D chooses its behaviour from the name of the object
 * it is on and the name of the object that entered. Thirteen items are first gathered at a
 * left-side zone. Each item is then taken through the sink, the DishWasher drop, scrubbing two
 * soap bubbles, wiping drop images with a cloth, and the basket. Steps hand over by enabling the
 * next collider, switching the NotMove tag, showing hint objects and updating static counters in
 * StaticVariables that every instance shares. The coroutines add the timed animations between
 * steps and each ends by opening the next step, so the steps only work in this order.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class KitchenItemCollision : MonoBehaviour {
	/// <summary>
	/// SinkItem is the parent an item is moved under while it is on the sink, and its child 0 is
	/// read back when drying ends. BasketItem collects finished items, and its child count decides
	/// when the game is complete. SpriteObj receives the CharacterSmilingAnimation message.
	/// </summary>
	public GameObject SinkItem, BasketItem,SpriteObj;
	/// <summary>
	/// Sound player that Start fetches once and that plays effects 9 and 10; it stays null until
	/// Start has run.
	/// </summary>
	PlayEffects MSState;
	/// <summary>
	/// Slid in to local x = -350 once all thirteen items are gathered; its collider is switched on
	/// again each time an item is dried.
	/// </summary>
	public GameObject basket;
	/// <summary>
	/// Slid to local x = 0 at the same time as the basket.
	/// </summary>
	public GameObject Tools;
	/// <summary>
	/// Its children are tagged NotMove while an item is being washed and set back to Untagged once
	/// the item reaches the basket. Their colliders are enabled after all thirteen items are
	/// gathered.
	/// </summary>
	public GameObject DirtItems;
	/// <summary>
	/// Its collider is turned back on each time an item lands in the basket, so the next item can
	/// be dropped on the sink.
	/// </summary>
	public GameObject Sink;
	/// <summary>
	/// Pulsed for one second after an item reaches the sink, then untagged; DishWasherEnable uses
	/// it.
	/// </summary>
	public GameObject DishWahser;
	/// <summary>
	/// Pulsed for one second at the end of DropAnim, then untagged.
	/// </summary>
	public GameObject Scoth;
	/// <summary>
	/// Collider that DishWasherEnable turns on so the DishWasher drop can be accepted.
	/// </summary>
	public GameObject PlateOnSinkColl;
	/// <summary>
	/// Shown whenever the sink is ready for a new item and hidden as soon as an item arrives there.
	/// </summary>
	public GameObject plateToSinkHint;
	/// <summary>
	/// Shown once both soap bubbles have been scrubbed.
	/// </summary>
	public GameObject waterTapHint;
	/// <summary>
	/// Shown when drying finishes and hidden when the item reaches the basket.
	/// </summary>
	public GameObject SinkToBasket;
	/// <summary>
	/// Both are set to Untagged together when scrubbing of the current item is done.
	/// </summary>
	public GameObject BlueTap,RedTap;

	void Start ()
	{
		// GameObject.Find returns null when no active object has this name, and calling
		// GetComponent on null throws. An active SoundEffects object must therefore exist when
		// Start runs, or every later sound call fails.
		MSState = GameObject.Find("SoundEffects").GetComponent<PlayEffects> ();
	}
	// Update is called once per frame
	void Update ()
	{
	}
	/// <summary>
	/// Checks this object's name first, then the entering collider's name. An entry is acted on
	/// only when iTween.Count shows no running tween on the entering object, so an item that is
	/// still moving is ignored. Any name pair that is not listed does nothing.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collisionObject)
	{
		// Gathering zone. Each of the thirteen known items is parked at its own local slot. This
		// zone switches off its own collider until kitchenItemArrange turns it back on, so it
		// takes one item at a time.
		if(this.gameObject.name=="LeftSideSinkColl")
		{
			if(collisionObject.name=="Plate1" && iTween.Count(collisionObject.gameObject) <=0)
			{
				// Effect 9 plays for every accepted item in this zone.
				MSState.audioClipSound(9,0);
				// The parked item gets the NotMove tag, and its collider stays off until every
				// item is gathered; kitchenItemArrange then enables the colliders of DirtItems'
				// children again.
				collisionObject.tag="NotMove";
				// Closing this zone keeps a second item out until kitchenItemArrange reopens it at
				// least a frame later.
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				// A 0.3 s linear move in the parent's local space; "islocal" makes the vector a
				// localPosition. Plate1 is parked at (227, 56).
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(227,56,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				// Started by name, so the string must match the coroutine method exactly. It
				// counts this item and checks whether gathering is complete.
				StartCoroutine("kitchenItemArrange");
			}
			else if(collisionObject.name=="Plate2" && iTween.Count(collisionObject.gameObject) <=0)
			{
				MSState.audioClipSound(9,0);
				collisionObject.tag="NotMove";
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				// Same steps as Plate1; only the slot changes, (176, 35) for Plate2.
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(176,35,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				StartCoroutine("kitchenItemArrange");
			}
			else if(collisionObject.name=="Plate3" && iTween.Count(collisionObject.gameObject) <=0)
			{
				MSState.audioClipSound(9,0);
				collisionObject.tag="NotMove";
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				// Plate3 is parked lower at (355, -87); every item has its own fixed slot, so the
				// thirteen never overlap.
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(355,-87,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				StartCoroutine("kitchenItemArrange");
			}
			else if(collisionObject.name=="Plate4" && iTween.Count(collisionObject.gameObject) <=0)
			{
				MSState.audioClipSound(9,0);
				collisionObject.tag="NotMove";
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(209,102,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				StartCoroutine("kitchenItemArrange");
			}
			else if(collisionObject.name=="Plate5" && iTween.Count(collisionObject.gameObject) <=0)
			{
				MSState.audioClipSound(9,0);
				collisionObject.tag="NotMove";
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(283,144,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				StartCoroutine("kitchenItemArrange");
			}
			else if(collisionObject.name=="Plate6" && iTween.Count(collisionObject.gameObject) <=0)
			{
				MSState.audioClipSound(9,0);
				collisionObject.tag="NotMove";
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(217,29,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				StartCoroutine("kitchenItemArrange");
			}
			else if(collisionObject.name=="Plate7" && iTween.Count(collisionObject.gameObject) <=0)
			{
				MSState.audioClipSound(9,0);
				collisionObject.tag="NotMove";
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(250,96,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				StartCoroutine("kitchenItemArrange");
			}
			else if(collisionObject.name=="Cup1" && iTween.Count(collisionObject.gameObject) <=0)
			{
				MSState.audioClipSound(9,0);
				collisionObject.tag="NotMove";
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(331,137,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				StartCoroutine("kitchenItemArrange");
			}
			else if(collisionObject.name=="Cup2" && iTween.Count(collisionObject.gameObject) <=0)
			{
				MSState.audioClipSound(9,0);
				collisionObject.tag="NotMove";
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				// Cup2's slot is (408, -37), the right-most slot of all thirteen.
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(408,-37,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				StartCoroutine("kitchenItemArrange");
			}
			else if(collisionObject.name=="CuttingBoard" && iTween.Count(collisionObject.gameObject) <=0)
			{
				MSState.audioClipSound(9,0);
				collisionObject.tag="NotMove";
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(349,-18,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				StartCoroutine("kitchenItemArrange");
			}
			else if(collisionObject.name=="Pan" && iTween.Count(collisionObject.gameObject) <=0)
			{
				MSState.audioClipSound(9,0);
				collisionObject.tag="NotMove";
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				// The pan has its own slot at (315, 112); the rest of the branch matches the other
				// items.
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(315,112,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				StartCoroutine("kitchenItemArrange");
			}
			else if(collisionObject.name=="Spoon1" && iTween.Count(collisionObject.gameObject) <=0)
			{
				MSState.audioClipSound(9,0);
				collisionObject.tag="NotMove";
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(361,64,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				StartCoroutine("kitchenItemArrange");
			}
			else if(collisionObject.name=="Spoon2" && iTween.Count(collisionObject.gameObject) <=0)
			{
				MSState.audioClipSound(9,0);
				collisionObject.tag="NotMove";
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				// Spoon2 is the last item in the chain; parking it follows the same steps as the
				// others.
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(224,-4,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				StartCoroutine("kitchenItemArrange");
			}
		}
		else if(this.gameObject.name=="Sink")
		{
			if(collisionObject.name=="Plate1" && iTween.Count(collisionObject.gameObject) <=0)
			{
				// Indexes run from 0 for Plate1 to 12 for Spoon2 in chain order. They must stay in
				// line with the else-if chain in SoapBubbleAnim, which maps each index back to an
				// object name and sprite path.
				StaticVariables.itemOnSinkValue=0;
				// The hint is hidden while an item is being washed; CheckBasketItem shows it again
				// when the next item is needed.
				plateToSinkHint.SetActive(false);
				// Closing the sink's collider keeps a second item off the sink until the basket
				// branch turns it back on.
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				// After SetParent, the move below is in SinkItem's local space. This item also
				// becomes SinkItem's child 0, which the drying branches read back, as long as
				// SinkItem has no other children.
				collisionObject.transform.SetParent(SinkItem.transform);
				collisionObject.tag="NotMove";
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				// Most items sit at (-23, 27) on the sink; Plate4, Pan, Spoon1 and Spoon2 use
				// their own offsets.
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-23,27,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				// Tags every remaining child of DirtItems as NotMove while this item is being
				// washed.
				DirtItemDraggableFalse ();
				// Pulses the DishWasher object, then opens PlateOnSinkColl so the next step can
				// start.
				StartCoroutine("DishWasherEnable");
			}
			else if(collisionObject.name=="Plate2" && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.itemOnSinkValue=1;
				plateToSinkHint.SetActive(false);
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.transform.SetParent(SinkItem.transform);
				collisionObject.tag="NotMove";
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-23,27,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				DirtItemDraggableFalse ();
				StartCoroutine("DishWasherEnable");
			}
			else if(collisionObject.name=="Plate3" && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.itemOnSinkValue=2;
				plateToSinkHint.SetActive(false);
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.transform.SetParent(SinkItem.transform);
				collisionObject.tag="NotMove";
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-23,27,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				DirtItemDraggableFalse ();
				StartCoroutine("DishWasherEnable");
			}
			else if(collisionObject.name=="Plate4" && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.itemOnSinkValue=3;
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				plateToSinkHint.SetActive(false);
				collisionObject.transform.SetParent(SinkItem.transform);
				collisionObject.tag="NotMove";
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				// Plate4 sits a little lower, at (-23, 14).
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-23,14,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				DirtItemDraggableFalse ();
				StartCoroutine("DishWasherEnable");
			}
			else if(collisionObject.name=="Plate5" && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.itemOnSinkValue=4;
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				plateToSinkHint.SetActive(false);
				collisionObject.tag="NotMove";
				collisionObject.transform.SetParent(SinkItem.transform);
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-23,27,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				DirtItemDraggableFalse ();
				StartCoroutine("DishWasherEnable");
			}
			else if(collisionObject.name=="Plate6" && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.itemOnSinkValue=5;
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				plateToSinkHint.SetActive(false);
				collisionObject.tag="NotMove";
				collisionObject.transform.SetParent(SinkItem.transform);
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-23,27,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				DirtItemDraggableFalse ();
				StartCoroutine("DishWasherEnable");
			}
			else if(collisionObject.name=="Plate7" && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.itemOnSinkValue=6;
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				plateToSinkHint.SetActive(false);
				collisionObject.tag="NotMove";
				collisionObject.transform.SetParent(SinkItem.transform);
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-23,27,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				DirtItemDraggableFalse ();
				StartCoroutine("DishWasherEnable");
			}
			else if(collisionObject.name=="Cup1" && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.itemOnSinkValue=7;
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				plateToSinkHint.SetActive(false);
				collisionObject.tag="NotMove";
				collisionObject.transform.SetParent(SinkItem.transform);
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-23,27,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				DirtItemDraggableFalse ();
				StartCoroutine("DishWasherEnable");
			}
			else if(collisionObject.name=="Cup2" && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.itemOnSinkValue=8;
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.tag="NotMove";
				plateToSinkHint.SetActive(false);
				collisionObject.transform.SetParent(SinkItem.transform);
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-23,27,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				DirtItemDraggableFalse ();
				StartCoroutine("DishWasherEnable");
			}
			else if(collisionObject.name=="CuttingBoard" && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.itemOnSinkValue=9;
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				plateToSinkHint.SetActive(false);
				collisionObject.tag="NotMove";
				collisionObject.transform.SetParent(SinkItem.transform);
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-23,27,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				DirtItemDraggableFalse ();
				StartCoroutine("DishWasherEnable");
			}
			else if(collisionObject.name=="Pan" && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.itemOnSinkValue=10;
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				plateToSinkHint.SetActive(false);
				collisionObject.tag="NotMove";
				collisionObject.transform.SetParent(SinkItem.transform);
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				// The pan is offset left, to (-78, 14).
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-78,14,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				DirtItemDraggableFalse ();
				StartCoroutine("DishWasherEnable");
			}
			else if(collisionObject.name=="Spoon1" && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.itemOnSinkValue=11;
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.tag="NotMove";
				plateToSinkHint.SetActive(false);
				collisionObject.transform.SetParent(SinkItem.transform);
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				// Spoon1 sits at (-43, 46) on the sink.
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-43,46,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				DirtItemDraggableFalse ();
				StartCoroutine("DishWasherEnable");
			}
			else if(collisionObject.name=="Spoon2" && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.itemOnSinkValue=12;
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				plateToSinkHint.SetActive(false);
				collisionObject.tag="NotMove";
				collisionObject.transform.SetParent(SinkItem.transform);
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				// Spoon2 sits right of centre, at (24, 60).
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(24,60,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				DirtItemDraggableFalse ();
				StartCoroutine("DishWasherEnable");
			}
		}
		else if(this.gameObject.name=="PlateOnSinkColl")
		{
			if(collisionObject.name=="DishWasher"   && iTween.Count(collisionObject.gameObject) <=0)
			{
				// The DishWasher object is tagged NotMove for the whole animation and gets no tag
				// change back here.
				collisionObject.tag="NotMove";
				// Closing this collider stops a second DishWasher entry from starting DropAnim
				// again.
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				// Moved in local space to (-104, 88) over 0.3 s, while the rotation below finishes
				// in 0.1 s.
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-104,88,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				iTween.RotateTo(collisionObject.gameObject,iTween.Hash("time",0.1f,"z",300,"easeType",iTween.EaseType.linear));
				// The string overload of StartCoroutine passes this single argument through to
				// DropAnim.
				StartCoroutine ("DropAnim",collisionObject.gameObject);
			}
		}
		else if(this.gameObject.name=="soapBubbles1")
		{
			if(collisionObject.name=="Scoth"   && iTween.Count(collisionObject.gameObject) <=0)
			{
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				// Turning off Scoth's collider stops it from hitting the other bubble straight
				// away; SoapBubbleAnim turns it back on 0.5 s later.
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				MSState.audioClipSound(10,0);
				// The Vector2 converts to a Vector3 with z = 0, so the bubble is flattened
				// completely until SoapBubbleAnim scales it back to one.
				this.gameObject.transform.localScale=new Vector2(0f,0f);
				StartCoroutine ("SoapBubbleAnim",collisionObject.gameObject);
			}
		}
		else if(this.gameObject.name=="soapBubbles2")
		{
			if(collisionObject.name=="Scoth"   && iTween.Count(collisionObject.gameObject) <=0)
			{
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				MSState.audioClipSound(10,0);
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				this.gameObject.transform.localScale=new Vector2(0f,0f);
				StartCoroutine ("SoapBubbleAnim",collisionObject.gameObject);
			}
		}
		else if(this.gameObject.name=="basket")
		{
			// The basket's collider is opened only when drying finishes, so an item can get here
			// only after the drops have been wiped.
			if(collisionObject.name=="Plate1"  && iTween.Count(collisionObject.gameObject) <=0)
			{
				// The basket closes itself again so only one item is taken per wash cycle.
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				// Moving the item under BasketItem is what CheckBasketItem counts.
				collisionObject.transform.SetParent(BasketItem.transform);
				// All items land at (-326, 54) in BasketItem's space except the pan.
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-326,54,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				// Sets every remaining DirtItems child back to Untagged, so another item can be
				// chosen for the sink.
				DirtItemDraggableTrue ();
				// Reopens the sink, which the Sink branch closed when this item arrived.
				Sink.GetComponent<BoxCollider2D>().enabled=true;
				collisionObject.tag="NotMove";
				SinkToBasket.SetActive(false);
				// Decides whether the game is done or whether the sink hint should show for the
				// next item.
				StartCoroutine("CheckBasketItem");
			}
			else if(collisionObject.name=="Plate2"   && iTween.Count(collisionObject.gameObject) <=0)
			{
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.transform.SetParent(BasketItem.transform);
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-326,54,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				DirtItemDraggableTrue ();
				Sink.GetComponent<BoxCollider2D>().enabled=true;
				collisionObject.tag="NotMove";
				SinkToBasket.SetActive(false);
				StartCoroutine("CheckBasketItem");
			}
			else if(collisionObject.name=="Plate3"  && iTween.Count(collisionObject.gameObject) <=0)
			{
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.transform.SetParent(BasketItem.transform);
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-326,54,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				collisionObject.tag="NotMove";
				Sink.GetComponent<BoxCollider2D>().enabled=true;
				DirtItemDraggableTrue ();
				SinkToBasket.SetActive(false);
				StartCoroutine("CheckBasketItem");
			}
			else if(collisionObject.name=="Plate4"   && iTween.Count(collisionObject.gameObject) <=0)
			{
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.transform.SetParent(BasketItem.transform);
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-326,54,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				collisionObject.tag="NotMove";
				Sink.GetComponent<BoxCollider2D>().enabled=true;
				DirtItemDraggableTrue ();
				SinkToBasket.SetActive(false);
				StartCoroutine("CheckBasketItem");
			}
			else if(collisionObject.name=="Plate5"  && iTween.Count(collisionObject.gameObject) <=0)
			{
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.transform.SetParent(BasketItem.transform);
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-326,54,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				collisionObject.tag="NotMove";
				Sink.GetComponent<BoxCollider2D>().enabled=true;
				DirtItemDraggableTrue ();
				SinkToBasket.SetActive(false);
				StartCoroutine("CheckBasketItem");
			}
			else if(collisionObject.name=="Plate6"  && iTween.Count(collisionObject.gameObject) <=0)
			{
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.transform.SetParent(BasketItem.transform);
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-326,54,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				collisionObject.tag="NotMove";
				Sink.GetComponent<BoxCollider2D>().enabled=true;
				DirtItemDraggableTrue ();
				SinkToBasket.SetActive(false);
				StartCoroutine("CheckBasketItem");
			}
			else if(collisionObject.name=="Plate7"   && iTween.Count(collisionObject.gameObject) <=0)
			{
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.transform.SetParent(BasketItem.transform);
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-326,54,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				collisionObject.tag="NotMove";
				Sink.GetComponent<BoxCollider2D>().enabled=true;
				DirtItemDraggableTrue ();
				SinkToBasket.SetActive(false);
				StartCoroutine("CheckBasketItem");
			}
			else if(collisionObject.name=="Cup1"  && iTween.Count(collisionObject.gameObject) <=0)
			{
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.transform.SetParent(BasketItem.transform);
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-326,54,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				collisionObject.tag="NotMove";
				Sink.GetComponent<BoxCollider2D>().enabled=true;
				DirtItemDraggableTrue ();
				SinkToBasket.SetActive(false);
				StartCoroutine("CheckBasketItem");
			}
			else if(collisionObject.name=="Cup2"    && iTween.Count(collisionObject.gameObject) <=0)
			{
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.transform.SetParent(BasketItem.transform);
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-326,54,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				collisionObject.tag="NotMove";
				Sink.GetComponent<BoxCollider2D>().enabled=true;
				DirtItemDraggableTrue ();
				SinkToBasket.SetActive(false);
				StartCoroutine("CheckBasketItem");
			}
			else if(collisionObject.name=="CuttingBoard"  && iTween.Count(collisionObject.gameObject) <=0)
			{
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.transform.SetParent(BasketItem.transform);
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-326,54,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				collisionObject.tag="NotMove";
				Sink.GetComponent<BoxCollider2D>().enabled=true;
				DirtItemDraggableTrue ();
				SinkToBasket.SetActive(false);
				StartCoroutine("CheckBasketItem");
			}
			else if(collisionObject.name=="Pan"  && iTween.Count(collisionObject.gameObject) <=0)
			{
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.transform.SetParent(BasketItem.transform);
				// The pan is placed at (-366, 113) in the basket instead of the shared spot.
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-366,113,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				collisionObject.tag="NotMove";
				Sink.GetComponent<BoxCollider2D>().enabled=true;
				DirtItemDraggableTrue ();
				SinkToBasket.SetActive(false);
				StartCoroutine("CheckBasketItem");
			}
			else if(collisionObject.name=="Spoon1"  && iTween.Count(collisionObject.gameObject) <=0)
			{
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.transform.SetParent(BasketItem.transform);
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-326,54,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				collisionObject.tag="NotMove";
				Sink.GetComponent<BoxCollider2D>().enabled=true;
				DirtItemDraggableTrue ();
				SinkToBasket.SetActive(false);
				StartCoroutine("CheckBasketItem");
			}
			else if(collisionObject.name=="Spoon2"  && iTween.Count(collisionObject.gameObject) <=0)
			{
				this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.GetComponent<BoxCollider2D>().enabled=false;
				collisionObject.transform.SetParent(BasketItem.transform);
				iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(-326,54,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
				collisionObject.tag="NotMove";
				Sink.GetComponent<BoxCollider2D>().enabled=true;
				DirtItemDraggableTrue ();
				SinkToBasket.SetActive(false);
				StartCoroutine("CheckBasketItem");
			}
		}
		else if(this.gameObject.name=="p1Drops")
		{
			if(collisionObject.name=="Cloth"  && iTween.Count(collisionObject.gameObject) <=0)
			{
				// This value is static and shared by every drops object. It is reset to 1 only
				// when an image is fully wiped, so a partly wiped value carries over to whichever
				// drops object the cloth touches next.
				StaticVariables.ClothDropsAlpha-=0.1f;
				// Duration 0 with ignoreTimeScale true applies the new alpha straight away.
				this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ClothDropsAlpha,0,true);
				// Using <= instead of == allows for the rounding error that builds up from
				// repeated 0.1f subtraction.
				if(StaticVariables.ClothDropsAlpha<=0.0f)
				{
					// The fully wiped drop stops reacting to the cloth.
					this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
					collisionObject.tag="NotMove";
					// Moves the cloth to (160, -175) in local space.
					iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(160,-175,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
					// Reset so the next item's drops start again from full opacity.
					StaticVariables.ClothDropsAlpha=1f;
					// Child 0 of SinkItem is the item the Sink branch moved there. Setting it to
					// Untagged and enabling its collider lets it reach the basket trigger.
					SinkItem.transform.GetChild (0).tag = "Untagged";
					SinkItem.transform.GetChild (0).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
					// The basket's collider opens only here, so an item cannot be put away before
					// it is dried.
					basket.GetComponent<BoxCollider2D> ().enabled = true;
					SinkToBasket.SetActive(true);
				}
			}
		}
		else if(this.gameObject.name=="p2Drops")
		{
			if(collisionObject.name=="Cloth"  && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.ClothDropsAlpha-=0.1f;
				this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ClothDropsAlpha,0,true);
				if(StaticVariables.ClothDropsAlpha<=0.0f)
				{
					this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
					collisionObject.tag="NotMove";
					iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(160,-175,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
					StaticVariables.ClothDropsAlpha=1f;
					SinkItem.transform.GetChild (0).tag = "Untagged";
					SinkItem.transform.GetChild (0).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
					basket.GetComponent<BoxCollider2D> ().enabled = true;
					SinkToBasket.SetActive(true);
				}
			}
		}
		else if(this.gameObject.name=="p3Drops")
		{
			if(collisionObject.name=="Cloth"   && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.ClothDropsAlpha-=0.1f;
				this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ClothDropsAlpha,0,true);
				if(StaticVariables.ClothDropsAlpha<=0.0f)
				{
					this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
					collisionObject.tag="NotMove";
					iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(160,-175,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
					StaticVariables.ClothDropsAlpha=1f;
					SinkItem.transform.GetChild (0).tag = "Untagged";
					SinkItem.transform.GetChild (0).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
					basket.GetComponent<BoxCollider2D> ().enabled = true;
					SinkToBasket.SetActive(true);
				}
			}
		}
		else if(this.gameObject.name=="p4Drops")
		{
			if(collisionObject.name=="Cloth"   && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.ClothDropsAlpha-=0.1f;
				this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ClothDropsAlpha,0,true);
				if(StaticVariables.ClothDropsAlpha<=0.0f)
				{
					this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
					collisionObject.tag="NotMove";
					iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(160,-175,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
					StaticVariables.ClothDropsAlpha=1f;
					SinkItem.transform.GetChild (0).tag = "Untagged";
					SinkItem.transform.GetChild (0).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
					basket.GetComponent<BoxCollider2D> ().enabled = true;
					SinkToBasket.SetActive(true);
				}
			}
		}
		else if(this.gameObject.name=="p5Drops")
		{
			if(collisionObject.name=="Cloth"  && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.ClothDropsAlpha-=0.1f;
				this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ClothDropsAlpha,0,true);
				if(StaticVariables.ClothDropsAlpha<=0.0f)
				{
					this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
					collisionObject.tag="NotMove";
					iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(160,-175,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
					StaticVariables.ClothDropsAlpha=1f;
					SinkItem.transform.GetChild (0).tag = "Untagged";
					SinkItem.transform.GetChild (0).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
					basket.GetComponent<BoxCollider2D> ().enabled = true;
					SinkToBasket.SetActive(true);
				}
			}
		
		}
		else if(this.gameObject.name=="p6Drops")
		{
			if(collisionObject.name=="Cloth"   && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.ClothDropsAlpha-=0.1f;
				this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ClothDropsAlpha,0,true);
				if(StaticVariables.ClothDropsAlpha<=0.0f)
				{
					this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
					collisionObject.tag="NotMove";
					iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(160,-175,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
					StaticVariables.ClothDropsAlpha=1f;
					SinkItem.transform.GetChild (0).tag = "Untagged";
					SinkItem.transform.GetChild (0).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
					basket.GetComponent<BoxCollider2D> ().enabled = true;
					SinkToBasket.SetActive(true);
				}
			}
		}
		else if(this.gameObject.name=="p7Drops")
		{
			if(collisionObject.name=="Cloth"   && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.ClothDropsAlpha-=0.1f;
				this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ClothDropsAlpha,0,true);
				if(StaticVariables.ClothDropsAlpha<=0.0f)
				{
					this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
					collisionObject.tag="NotMove";
					iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(160,-175,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
					StaticVariables.ClothDropsAlpha=1f;
					SinkItem.transform.GetChild (0).tag = "Untagged";
					SinkItem.transform.GetChild (0).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
					basket.GetComponent<BoxCollider2D> ().enabled = true;
					SinkToBasket.SetActive(true);
				}
			}
		}
		else if(this.gameObject.name=="Cup1Drops")
		{
			if(collisionObject.name=="Cloth"   && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.ClothDropsAlpha-=0.1f;
				this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ClothDropsAlpha,0,true);
				if(StaticVariables.ClothDropsAlpha<=0.0f)
				{
					this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
					collisionObject.tag="NotMove";
					iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(160,-175,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
					StaticVariables.ClothDropsAlpha=1f;
					SinkItem.transform.GetChild (0).tag = "Untagged";
					SinkItem.transform.GetChild (0).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
					basket.GetComponent<BoxCollider2D> ().enabled = true;
					SinkToBasket.SetActive(true);
				}
			}
		}
		else if(this.gameObject.name=="Cup2Drops")
		{
			if(collisionObject.name=="Cloth"   && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.ClothDropsAlpha-=0.1f;
				this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ClothDropsAlpha,0,true);
				if(StaticVariables.ClothDropsAlpha<=0.0f)
				{
					this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
					collisionObject.tag="NotMove";
					iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(160,-175,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
					StaticVariables.ClothDropsAlpha=1f;
					SinkItem.transform.GetChild (0).tag = "Untagged";
					SinkItem.transform.GetChild (0).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
					basket.GetComponent<BoxCollider2D> ().enabled = true;
					SinkToBasket.SetActive(true);
				}
			}
		}
		else if(this.gameObject.name=="CuttingBDrops")
		{
			if(collisionObject.name=="Cloth"   && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.ClothDropsAlpha-=0.1f;
				this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ClothDropsAlpha,0,true);
				if(StaticVariables.ClothDropsAlpha<=0.0f)
				{
					this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
					collisionObject.tag="NotMove";
					iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(160,-175,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
					StaticVariables.ClothDropsAlpha=1f;
					SinkItem.transform.GetChild (0).tag = "Untagged";
					SinkItem.transform.GetChild (0).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
					basket.GetComponent<BoxCollider2D> ().enabled = true;
					SinkToBasket.SetActive(true);
				}
			}
		}
		else if(this.gameObject.name=="PanDrops")
		{
			// The pan's drops work like the plates' drops, including the reset of the shared alpha
			// to 1.
			if(collisionObject.name=="Cloth"  && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.ClothDropsAlpha-=0.1f;
				this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ClothDropsAlpha,0,true);
				if(StaticVariables.ClothDropsAlpha<=0.0f)
				{
					this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
					collisionObject.tag="NotMove";
					iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(160,-175,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
					StaticVariables.ClothDropsAlpha=1f;
					SinkItem.transform.GetChild (0).tag = "Untagged";
					SinkItem.transform.GetChild (0).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
					basket.GetComponent<BoxCollider2D> ().enabled = true;
					SinkToBasket.SetActive(true);
				}
			}
		}
		else if(this.gameObject.name=="Spoon1Drops")
		{
			if(collisionObject.name=="Cloth"  && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.ClothDropsAlpha-=0.1f;
				this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ClothDropsAlpha,0,true);
				if(StaticVariables.ClothDropsAlpha<=0.0f)
				{
					this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
					collisionObject.tag="NotMove";
					iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(160,-175,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
					StaticVariables.ClothDropsAlpha=1f;
					SinkItem.transform.GetChild (0).tag = "Untagged";
					SinkItem.transform.GetChild (0).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
					basket.GetComponent<BoxCollider2D> ().enabled = true;
					SinkToBasket.SetActive(true);
				}
			}
		}
		else if(this.gameObject.name=="Spoon2Drops")
		{
			// Last drops branch; finishing it opens the basket for Spoon2 in the same way as for
			// the other items.
			if(collisionObject.name=="Cloth"   && iTween.Count(collisionObject.gameObject) <=0)
			{
				StaticVariables.ClothDropsAlpha-=0.1f;
				this.gameObject.GetComponent<Image>().CrossFadeAlpha(StaticVariables.ClothDropsAlpha,0,true);
				if(StaticVariables.ClothDropsAlpha<=0.0f)
				{
					this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
					collisionObject.tag="NotMove";
					iTween.MoveTo(collisionObject.gameObject,iTween.Hash("position",new Vector3(160,-175,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
					StaticVariables.ClothDropsAlpha=1f;
					SinkItem.transform.GetChild (0).tag = "Untagged";
					SinkItem.transform.GetChild (0).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
					basket.GetComponent<BoxCollider2D> ().enabled = true;
					SinkToBasket.SetActive(true);
				}
			}
		}
	}
	/// <summary>
	/// Runs 0.2 s after an item enters the basket. If all items are there, it sends the finish
	/// message to SpriteObj; otherwise it shows the sink hint again for the next item.
	/// </summary>
	IEnumerator CheckBasketItem()
	{
		yield return new WaitForSeconds (0.2f);
		// Counts every direct child of BasketItem. If BasketItem starts empty, the 13th item
		// brings the count to 13; any other child placed under it would shift the threshold.
		if (BasketItem.transform.childCount == 13) 
		{
			// SendMessage with no options requires a receiver, so Unity logs an error if nothing
			// on SpriteObj has CharacterSmilingAnimation.
			SpriteObj.SendMessage ("CharacterSmilingAnimation");
		} 
		else 
		{
			// With fewer than 13 children, for example 5 after the fifth item, the player is
			// pointed back to the sink.
			plateToSinkHint.SetActive(true);
		}
	}
	/// <summary>
	/// Counts gathered items. The 13th arrival slides the basket and tools in and opens the washing
	/// stage; any earlier arrival simply reopens the gathering zone.
	/// </summary>
	IEnumerator kitchenItemArrange()
	{
		// The counter is static and shared, and it is raised here and never reset in this class.
		// After the 13th item, any further increment skips the completion block.
		StaticVariables.KitchenItemCount++;
		// Holds the rest back for at least one frame before the zone may reopen.
		yield return new WaitForSeconds(0);
		// Example: after twelve items the count is 12 and the zone reopens; the thirteenth makes
		// it 13 and this block runs instead, leaving the zone closed.
		if(StaticVariables.KitchenItemCount==13)
		{
			// Half a second passes before the scene changes, which gives the last item's 0.3 s
			// move time to finish.
			yield return new WaitForSeconds(0.5f);
			// Passing only "x" moves the local x coordinate and leaves y and z unchanged.
			iTween.MoveTo(basket.gameObject,iTween.Hash("x",-350,"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
			iTween.MoveTo(Tools.gameObject,iTween.Hash("x",0,"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
			// Every DirtItems child is set to Untagged and has its collider turned on, including
			// the ones the gathering zone switched off.
			for (int i = 0; i < DirtItems.transform.childCount; i++) 
			{
				DirtItems.transform.GetChild (i).gameObject.tag = "Untagged";
				DirtItems.transform.GetChild (i).gameObject.GetComponent<BoxCollider2D> ().enabled = true;
				// This runs on each pass. If DirtItems has no children, the sink's collider is
				// never turned on here.
				Sink.GetComponent<BoxCollider2D> ().enabled = true;
			}
			// Shows the sink hint for the first item.
			plateToSinkHint.SetActive(true);
		}
		else
		{
			// Reopens this gathering zone so the next item can be parked.
			this.gameObject.GetComponent<BoxCollider2D>().enabled=true;
		}
	}
	/// <summary>
	/// Tags every current child of DirtItems as NotMove. Items already moved under SinkItem or
	/// BasketItem are no longer children, so they are not touched.
	/// </summary>
	void DirtItemDraggableFalse()
	{
		for (int i = 0; i < DirtItems.transform.childCount; i++) 
		{
			DirtItems.transform.GetChild (i).gameObject.tag = "NotMove";
		}
	}
	/// <summary>
	/// Sets every current child of DirtItems back to Untagged; their colliders are not changed.
	/// </summary>
	void DirtItemDraggableTrue()
	{
		for (int i = 0; i < DirtItems.transform.childCount; i++) 
		{
			DirtItems.transform.GetChild (i).gameObject.tag = "Untagged";
		}
	}
	/// <summary>
	/// Waits 0.2 s, pulses the DishWasher object for one second, then opens PlateOnSinkColl, about
	/// 1.2 s after the item lands on the sink.
	/// </summary>
	IEnumerator DishWasherEnable()
	{
		yield return new WaitForSeconds(0.2f);
		// A ping-pong loop scales between the current scale and 1.1 every 0.2 s and runs until
		// iTween.Stop is called.
		iTween.ScaleTo(DishWahser.gameObject,iTween.Hash("time",0.2f,"scale",Vector3.one* 1.1f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		yield return new WaitForSeconds(1f);
		// Stopping mid-loop can leave any scale between the two ends, so the scale is set back to
		// 1 right after.
		iTween.Stop(DishWahser);
		DishWahser.transform.localScale=new Vector3(1,1,1);
		// Opens the next step, where the DishWasher object can be dropped on the item.
		PlateOnSinkColl.GetComponent<BoxCollider2D>().enabled=true;
		DishWahser.tag="Untagged";
	}
	/// <summary>
	/// Timed animation on the DishWasher object that lasts about 3.1 s. Its child 0 image slides
	/// twice from (42, 73) to (89, 46), the object tilts back and leaves, both soap bubbles open,
	/// and Scoth pulses.
	/// </summary>
	IEnumerator DropAnim(GameObject obj)
	{
		yield return new WaitForSeconds (0.5f);
		// Child 0 of the object is shown and slides over 0.3 s; the 0.4 s wait lets the move end
		// before it is hidden.
		obj.transform.GetChild (0).gameObject.GetComponent<Image> ().enabled = true;
		iTween.MoveTo(obj.transform.GetChild (0).gameObject,iTween.Hash("position",new Vector3(89,46,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.4f);
		obj.transform.GetChild (0).gameObject.GetComponent<Image> ().enabled = false;
		// Moving it back to (42, 73) makes the second slide replay the same path. The first slide
		// starts from wherever the child already was.
		obj.transform.GetChild (0).gameObject.transform.localPosition=new Vector3(42,73,0);
		yield return new WaitForSeconds (0.05f);
		obj.transform.GetChild (0).gameObject.GetComponent<Image> ().enabled = true;
		iTween.MoveTo(obj.transform.GetChild (0).gameObject,iTween.Hash("position",new Vector3(89,46,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.4f);
		obj.transform.GetChild (0).gameObject.GetComponent<Image> ().enabled = false;
		obj.transform.GetChild (0).transform.localPosition=new Vector3(42,73,0);
		yield return new WaitForSeconds (0.1f);
		// Undoes the tilt to z = 300 made when the object was accepted.
		iTween.RotateTo (obj.gameObject,iTween.Hash("time",0.2f,"z",0,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.2f);
		// Moves the object to (-160, -175) in local space.
		iTween.MoveTo(obj.gameObject,iTween.Hash("position",new Vector3(-160,-175,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
		// GameObject.Find only finds active objects, so both bubbles must be active or these calls
		// throw.
		GameObject.Find ("soapBubbles1").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("soapBubbles2").GetComponent<BoxCollider2D> ().enabled = true;
		yield return new WaitForSeconds (0.2f);
		
		// Same pulse-and-reset pattern as DishWasherEnable, this time on Scoth.
		iTween.ScaleTo(Scoth.gameObject,iTween.Hash("time",0.2f,"scale",Vector3.one* 1.1f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		yield return new WaitForSeconds(1f);
		iTween.Stop(Scoth);
		Scoth.transform.localScale=new Vector3(1,1,1);
		// After the pulse, Scoth's tag goes back to Untagged, ready for scrubbing.
		Scoth.tag="Untagged";
	}
	/// <summary>
	/// Runs on the bubble that was hit, with obj being the Scoth that hit it. It grows the bubble
	/// back, counts the scrub, and after the second bubble marks the sink item clean.
	/// </summary>
	IEnumerator SoapBubbleAnim(GameObject obj)
	{
		// Example: the first bubble raises the count from 0 to 1 and only regrows; the second
		// raises it to 2 and runs the completion block.
		StaticVariables.SoapBubblesCount++;
		yield return new WaitForSeconds (0.3f);	
		this.gameObject.GetComponent<Image>().enabled=true;
		// Grows from the zero scale set on contact back to 1 over 0.2 s, matching the wait below.
		iTween.ScaleTo(this.gameObject,iTween.Hash("time",0.2f,"scale",Vector3.one* 1f,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.2f);
		// Scoth's collider is turned back on before the count check, so after the first bubble it
		// can reach the second one.
		obj.GetComponent<BoxCollider2D> ().enabled = true;
		if(StaticVariables.SoapBubblesCount ==2)
		{
			// Reset so the next item's two bubbles count again from zero.
			StaticVariables.SoapBubblesCount=0;
			// This flag is set here and never cleared in this class.
			StaticVariables.ScothUsed=true;
			waterTapHint.SetActive(true);
			// Scoth gets the NotMove tag and is moved to (0, -175) in local space.
			obj.tag="NotMove";
			iTween.MoveTo(obj.gameObject,iTween.Hash("position",new Vector3(0,-175,0),"time",0.3f,"easeType",iTween.EaseType.linear,"islocal",true));
			// Chooses the sink item by the index the Sink branch stored. An index outside 0 to 12
			// swaps nothing, but the taps below are still set to Untagged.
			if(StaticVariables.itemOnSinkValue==0)
			{
				// The item is found by name, so it must be active. Resources.Load returns null for
				// a missing path, which would leave the image with no sprite.
				GameObject.Find("Plate1").GetComponent<Image>().sprite=Resources.Load<Sprite>("kitchen_Clean_Screen/plate1-clean");
				// Child 0 of the cleaned item has its image switched on, next to the new clean
				// sprite.
				GameObject.Find("Plate1").transform.GetChild(0).GetComponent<Image>().enabled=true;
			}
			else if(StaticVariables.itemOnSinkValue==1)
			{
				GameObject.Find("Plate2").GetComponent<Image>().sprite=Resources.Load<Sprite>("kitchen_Clean_Screen/plate2-clean");
				GameObject.Find("Plate2").transform.GetChild(0).GetComponent<Image>().enabled=true;
			}
			else if(StaticVariables.itemOnSinkValue==2)
			{
				GameObject.Find("Plate3").GetComponent<Image>().sprite=Resources.Load<Sprite>("kitchen_Clean_Screen/plate3-clean");
				GameObject.Find("Plate3").transform.GetChild(0).GetComponent<Image>().enabled=true;
			}
			else if(StaticVariables.itemOnSinkValue==3)
			{
				GameObject.Find("Plate4").GetComponent<Image>().sprite=Resources.Load<Sprite>("kitchen_Clean_Screen/plate4-clean");
				GameObject.Find("Plate4").transform.GetChild(0).GetComponent<Image>().enabled=true;
			}
			else if(StaticVariables.itemOnSinkValue==4)
			{
				GameObject.Find("Plate5").GetComponent<Image>().sprite=Resources.Load<Sprite>("kitchen_Clean_Screen/plate5-clean");
				GameObject.Find("Plate5").transform.GetChild(0).GetComponent<Image>().enabled=true;
			}
			else if(StaticVariables.itemOnSinkValue==5)
			{
				GameObject.Find("Plate6").GetComponent<Image>().sprite=Resources.Load<Sprite>("kitchen_Clean_Screen/plate6-clean");
				GameObject.Find("Plate6").transform.GetChild(0).GetComponent<Image>().enabled=true;
			}
			else if(StaticVariables.itemOnSinkValue==6)
			{
				GameObject.Find("Plate7").GetComponent<Image>().sprite=Resources.Load<Sprite>("kitchen_Clean_Screen/plate7-clean");
				GameObject.Find("Plate7").transform.GetChild(0).GetComponent<Image>().enabled=true;
			}
			else if(StaticVariables.itemOnSinkValue==7)
			{
				GameObject.Find("Cup1").GetComponent<Image>().sprite=Resources.Load<Sprite>("kitchen_Clean_Screen/cup1-clean");
				GameObject.Find("Cup1").transform.GetChild(0).GetComponent<Image>().enabled=true;
			}
			else if(StaticVariables.itemOnSinkValue==8)
			{
				GameObject.Find("Cup2").GetComponent<Image>().sprite=Resources.Load<Sprite>("kitchen_Clean_Screen/cup2-clean");
				GameObject.Find("Cup2").transform.GetChild(0).GetComponent<Image>().enabled=true;
			}
			else if(StaticVariables.itemOnSinkValue==9)
			{
				// Index 9 maps back to CuttingBoard, as set in the Sink branch.
				GameObject.Find("CuttingBoard").GetComponent<Image>().sprite=Resources.Load<Sprite>("kitchen_Clean_Screen/cuttingboard-clean");
				GameObject.Find("CuttingBoard").transform.GetChild(0).GetComponent<Image>().enabled=true;
			}
			else if(StaticVariables.itemOnSinkValue==10)
			{
				GameObject.Find("Pan").GetComponent<Image>().sprite=Resources.Load<Sprite>("kitchen_Clean_Screen/pan-clean");
				GameObject.Find("Pan").transform.GetChild(0).GetComponent<Image>().enabled=true;
			}
			else if(StaticVariables.itemOnSinkValue==11)
			{
				GameObject.Find("Spoon1").GetComponent<Image>().sprite=Resources.Load<Sprite>("kitchen_Clean_Screen/spoon1-clean");
				GameObject.Find("Spoon1").transform.GetChild(0).GetComponent<Image>().enabled=true;
			}
			else if(StaticVariables.itemOnSinkValue==12)
			{
				// Index 12 maps back to Spoon2, the last entry in the Sink branch.
				GameObject.Find("Spoon2").GetComponent<Image>().sprite=Resources.Load<Sprite>("kitchen_Clean_Screen/spoon2-clean");
				GameObject.Find("Spoon2").transform.GetChild(0).GetComponent<Image>().enabled=true;
			}
			// Both taps are set to Untagged only after the item's sprite has been swapped, so they
			// change state once the scrubbing is complete.
			BlueTap.tag="Untagged";
			RedTap.tag="Untagged";
		}
	}
}
