/*
 * Waits until an object named LurkUnchainedWeaponHolder exists, then after 0.3 seconds activates
 * the halberd under it with a reset local transform, removes the head's joint, pushes the head
 * with an explosion force and disables this component.
 */
using System.Collections;
using UnityEngine;

public class PickupHalberd : MonoBehaviour
{
	private bool pickingUp;

	public GameObject halberd;

	private GameObject halberdParent;

	public GameObject head;

	private void AssignParent()
	{
		this.halberdParent = GameObject.Find("LurkUnchainedWeaponHolder");
	}

	private IEnumerator TryPickup()
	{
		yield return new WaitForSeconds(0.3f);
		// Any exception is swallowed with pickingUp still true, so Update starts no further
		// attempt.
		try
		{
			this.halberd.SetActive(true);
			this.halberd.transform.parent = this.halberdParent.transform;
			this.halberd.transform.localPosition = Vector3.zero;
			this.halberd.transform.localRotation = Quaternion.identity;
			this.halberd.transform.localScale = new Vector3(1f, 1f, 1f);
			Object.Destroy(this.head.GetComponent<Joint>());
			this.head.rigidbody.AddExplosionForce(10f, Vector3.up, 2f);
			this.pickingUp = false;
			// Disabling stops Update, so the pickup happens only once.
			base.enabled = false;
		}
		catch
		{
		}
	}

	private void Update()
	{
		if (!this.pickingUp)
		{
			// pickingUp stays true while a pickup coroutine is pending, so only one is started at
			// a time.
			this.pickingUp = true;
			if (this.halberdParent)
			{
				base.StartCoroutine(this.TryPickup());
			}
			else
			{
				// Without a holder the lookup is retried on the next frame.
				this.AssignParent();
				this.pickingUp = false;
			}
		}
	}
}
