/*
 * Plays animClip on this object's own Animation, forward or reversed, when enabled if playOnEnable
 * is set, or when a collider in triggerLayerMask enters the trigger.
 */
using UnityEngine;

public class PlayAnimationOn : MonoBehaviour
{
	public AnimationClip animClip;

	public bool playOnEnable;

	public LayerMask triggerLayerMask;

	public bool playInReverse;

	public bool playOnTrigger = true;

	public float animSpeed = 1f;

	/// <summary>
	/// Each call rewinds the clip to its start, or to its end with negated speed when reversed,
	/// before playing it.
	/// </summary>
	public void DoWork()
	{
		if (!this.playInReverse)
		{
			base.animation[this.animClip.name].time = 0f;
			base.animation[this.animClip.name].speed = this.animSpeed;
		}
		else
		{
			base.animation[this.animClip.name].time = base.animation[this.animClip.name].length;
			base.animation[this.animClip.name].speed = this.animSpeed * -1f;
		}
		base.animation.Play(this.animClip.name);
	}

	private void OnEnable()
	{
		if (this.playOnEnable)
		{
			this.DoWork();
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		// playOnTrigger is not checked here; only the layer mask decides.
		if (Utils.IsInLayerMask(other.gameObject, this.triggerLayerMask))
		{
			this.DoWork();
		}
	}
}
