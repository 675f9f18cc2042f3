/*
 * While the game is paused, snaps the object's local position and rotation back to the origin,
 * each part only if its flag is set. isReset is set on each snap and cleared on any frame where
 * the transform sits off the origin.
 */
using UnityEngine;

public class MCResetToOrigin : MonoBehaviour
{
	public bool zeroTransform;

	public bool isReset;

	public bool zeroRotation = true;

	private Vector3 zeroVector = Vector3.zero;

	private Quaternion zeroQuaternion = Quaternion.identity;

	private void Awake()
	{
		if (GM.GetPauseHandler().IsGamePaused())
		{
			this.zeroThisTransform();
		}
	}

	private void LateUpdate()
	{
		if (GM.GetPauseHandler().IsGamePaused())
		{
			this.zeroThisTransform();
		}
		// This runs after a paused snap, so if zeroTransform or zeroRotation is off and that part
		// is not at zero, isReset goes back to false in the same frame.
		if (this.gameObject.transform.localPosition != this.zeroVector || this.gameObject.transform.localRotation != this.zeroQuaternion)
		{
			this.isReset = false;
		}
	}

	public void zeroThisTransform()
	{
		if (this.zeroTransform)
		{
			// Unity returns zero when normalizing the zero vector, so this puts the local position
			// at the origin.
			this.gameObject.transform.localPosition = this.zeroVector.normalized;
		}
		if (this.zeroRotation)
		{
			this.gameObject.transform.localRotation = this.zeroQuaternion;
		}
		this.isReset = true;
	}
}
