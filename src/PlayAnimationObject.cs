/*
 * Plays a clip on a referenced Animation component, either forward from its start or backward from
 * its end, when enabled and/or when a collider tagged Player enters the trigger.
 */
using UnityEngine;

public class PlayAnimationObject : MonoBehaviour
{
	public AnimationClip theClip;

	public Animation animationObject;

	public bool doOnEnable;

	public bool doOnTrigger;

	public bool playInReverse;

	public float animSpeed = 1f;

	private void OnEnable()
	{
		if (this.doOnEnable && this.animationObject)
		{
			if (!this.playInReverse)
			{
				// If animationObject has no state for theClip, setup and play are both skipped.
				if (this.animationObject[this.theClip.name])
				{
					this.animationObject[this.theClip.name].time = 0f;
					this.animationObject[this.theClip.name].speed = this.animSpeed;
				}
			}
			else if (this.animationObject[this.theClip.name])
			{
				// Reverse play starts at the clip's end with a negated speed; for example
				// animSpeed 1 runs it back at speed -1.
				this.animationObject[this.theClip.name].time = this.animationObject[this.theClip.name].length;
				this.animationObject[this.theClip.name].speed = this.animSpeed * -1f;
			}
			if (this.animationObject && this.animationObject[this.theClip.name])
			{
				this.animationObject.Play(this.theClip.name);
			}
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (this.doOnTrigger)
		{
			// This path expects animationObject to be assigned and to hold a state for theClip.
			if (other.gameObject.tag == "Player")
			{
				if (!this.playInReverse)
				{
					this.animationObject[this.theClip.name].time = 0f;
					this.animationObject[this.theClip.name].speed = this.animSpeed;
				}
				else
				{
					this.animationObject[this.theClip.name].time = this.animationObject[this.theClip.name].length;
					this.animationObject[this.theClip.name].speed = this.animSpeed * -1f;
				}
				this.animationObject.Play(this.theClip.name);
			}
		}
	}
}
