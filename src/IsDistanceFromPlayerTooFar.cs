using UnityEngine;
using System.Collections;

/// <summary>
/// Is distance from player too far.
/// Useful for checking if we need to disable an agent AI or combat scripts
/// </summary>

[AddComponentMenu("Lurk/Check distance from player and disable")]
public class IsDistanceFromPlayerTooFar : MonoBehaviour
{
	private float distance;
	public int maxDistance = 100;
	public bool isRespawnable = true;
	private GameObject player;
	private bool canUpdate = true;
	private bool isAssigned;
	/// <summary>
	/// Counts frames between checks. The distance is measured once every 101 frames.
	/// </summary>
	private int countToCheckPlayerdistance; //To save CPU, we have to check the radius only a bit

	// Use this for initialization
	void Awake()
	{
		StartCoroutine(AssignObjects());
	}

    /// <summary>
    /// We have to make sure the player is assigned based on whether it's respawnable or not
    /// </summary>
    
	private IEnumerator AssignObjects()
	{
		// Waits one frame at a time until the player exists, because Update reads player.
		while(GM.GetPlayer() == null)
		{
			yield return null;
		}
		
		player = GM.GetPlayer();
		isAssigned = true;
	}

    /// <summary>
    /// Checks the Vector3 position agains the player's position
    /// </summary>
    
	public bool IsDistanceTooFar(Vector3 pos, Vector3 playerPosition)
	{
		// The test is strictly greater than, so a distance of exactly maxDistance counts as near.
		if(Vector3.Distance(pos, playerPosition) > maxDistance)
			return true;
		
		return false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(isAssigned && transform && canUpdate) {
			if(countToCheckPlayerdistance >= 100) {
				if(IsDistanceTooFar(transform.position, player.transform.position)) {
					// Respawnable agents are destroyed outright. Others only have their animation,
					// controller and child capsule collider switched off, and get them back once
					// near again.
					DisableGoblin(isRespawnable);
				} else {
					EnableGoblin();
				}
				countToCheckPlayerdistance = 0;
			} else {
				countToCheckPlayerdistance++;
			}
		}
	}

    /// <summary>
    /// Enable the agent components
    /// </summary>
    
	private void EnableGoblin()
	{
		// A missing component throws at that line and skips the lines after it. The catch only
		// logs.
		try {
			gameObject.GetComponent<Animation>().enabled = true;
			gameObject.GetComponent<CharacterController>().enabled = true;
			gameObject.GetComponentInChildren<CapsuleCollider>().enabled = true;
		} catch {
			Debug.Log(transform.gameObject.name + " is missing a component");
		}
	}

    /// <summary>
    /// Disable the agent components
    /// </summary>
    
	private void DisableGoblin(bool delete)
	{
		try {
			if(delete) {
				// canUpdate is cleared before destroying, so Update stops acting on this object.
				canUpdate = false;
				DestroyImmediate(gameObject);
			} else {
				gameObject.GetComponent<Animation>().enabled = false;
				gameObject.GetComponent<CharacterController>().enabled = false;
				gameObject.GetComponentInChildren<CapsuleCollider>().enabled = false;
			}
		} catch {
			Debug.Log(transform.gameObject.name + " is missing a component");
		}
	}
}
