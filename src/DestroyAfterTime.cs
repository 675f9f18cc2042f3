/*
 * Destroys its own game object a set number of seconds after Start.
 */
using System.Collections;
using UnityEngine;

[AddComponentMenu("Lurk/Destroy After Time")]
public class DestroyAfterTime : MonoBehaviour
{
	public float time = 1f;

	private void Start()
	{
		this.StartCoroutine(this.StartDestroyingAfterTime());
	}

	private IEnumerator StartDestroyingAfterTime()
	{
		// WaitForSeconds counts scaled time, so a time scale of zero holds off the destruction.
		yield return new WaitForSeconds(this.time);
		Object.Destroy(this.gameObject);
	}
}
