/*
 * Runs once, when the component first starts. If the player has amountToPay coins, it deducts
 * them, shows the paid message, may remove the parent's MultiChoiceController, and may start
 * moving objToMoveAfterPayment to locationToMoveAfterPayment; otherwise it shows the not-enough
 * message with the amount. Update then moves the object at constant speed and switches it to its
 * idle clip on arrival.
 */
using UnityEngine;

public class Orc1_PayOrc : MonoBehaviour {
	public int amountToPay = 50;
	public float displayTime = 5f;
	public bool moveObjectAfterPayment = true;
	public GameObject objToMoveAfterPayment;
	public GameObject locationToMoveAfterPayment;
	public float speedMovement = 1f;
	public float smoothMovement = 0.5f;
	public float startTime;
	public float journeyLength;
	public bool playMovingAnimationFromObjectDuringMove = false;
	public AnimationClip animToPlayOnMove;
	public float animToPlayOnMoveSpeed = 1f;
	public bool playIdleAnimationFromObjectAfterMove;
	public AnimationClip animToPlayOnIdle;
	public float animToPlayOnIdleSpeed = 1f;
	public string messageDisplayedIfNotEnough = "Not enough money, you need";
	public string messageDisplayedIfEnough = "You paid him the money";
	public Vector3 origLocation;
	public bool destroyMultiChoiceSelectorAfterPayment = true;
	public bool isObjectMoving = false;
	void Start() {
		// The move is set up and the object turned to face the target even when payment fails; it
		// just never starts moving.
		if (moveObjectAfterPayment) {
			origLocation = objToMoveAfterPayment.transform.position;
			startTime = Time.time;
			journeyLength = Vector3.Distance(origLocation, locationToMoveAfterPayment.transform.position);
			objToMoveAfterPayment.transform.LookAt(locationToMoveAfterPayment.transform.position);
		}
		if(Utils.HasCurrency(Utils.CURRENCYTYPE.COINS,amountToPay)) {
			GM.AddMoney(-amountToPay,true);
		
			GM.GetDisplayMessageToUser().DisplayMessage(Localization.Get(messageDisplayedIfEnough, gameObject.name),Utils.MESSAGESTYLE.STORY,displayTime);
			if (destroyMultiChoiceSelectorAfterPayment) {
				// Needs a parent object; removing its MultiChoiceController stops that dialogue
				// from opening again.
				Destroy(gameObject.transform.parent.gameObject.GetComponent<MultiChoiceController>());
			}
			if (moveObjectAfterPayment) {
				isObjectMoving = true;
			}
		} else {
			GM.GetDisplayMessageToUser().DisplayMessage(Localization.Get(messageDisplayedIfNotEnough, gameObject.name) + " " + amountToPay, Utils.MESSAGESTYLE.STORY,displayTime);
		}
	}
	void Update() {
		if (isObjectMoving) {
			// Elapsed time times speed, divided by the total distance, gives the fraction. With
			// speed 1 and a 4-unit path, 2 seconds gives 0.5, which is halfway, and 4 seconds
			// reaches the target; Lerp clamps the fraction to 1, so the object stops there.
			float distCovered = (Time.time - startTime) * speedMovement;
			float fracJourney = distCovered / journeyLength;
			objToMoveAfterPayment.transform.position = Vector3.Lerp (origLocation, locationToMoveAfterPayment.transform.position, fracJourney);
			// Unity compares Vector3 values approximately, so arrival is detected once the
			// fraction reaches 1.
			if (objToMoveAfterPayment.transform.position != locationToMoveAfterPayment.transform.position) {
				// Starting the move clip only when it is not already playing keeps it from
				// restarting every frame.
				if (playMovingAnimationFromObjectDuringMove && !objToMoveAfterPayment.animation.IsPlaying(animToPlayOnMove.name)) {
					objToMoveAfterPayment.animation.Play(animToPlayOnMove.name);
					objToMoveAfterPayment.animation[animToPlayOnMove.name].speed = animToPlayOnMoveSpeed;
				}
			} else {
				isObjectMoving = false;
				if (playIdleAnimationFromObjectAfterMove) {
					objToMoveAfterPayment.animation.Play(animToPlayOnIdle.name);
					objToMoveAfterPayment.animation[animToPlayOnIdle.name].speed = animToPlayOnIdleSpeed;
				}
			}
		}
	}
}
