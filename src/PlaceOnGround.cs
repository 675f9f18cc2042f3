/*
 * On Start, casts a ray straight down up to distance on layerMask and moves the object to the hit
 * point plus offset; with no hit it stays put.
 */
using UnityEngine;

[AddComponentMenu("RPG Kit/Scenes/Place On Ground")]
public class PlaceOnGround : MonoBehaviour
{
	public float distance = 100f;

	public LayerMask layerMask = 1;

	public Vector3 offset = Vector3.zero;

	private void Start()
	{
		this.Place();
	}

	public void Place()
	{
		RaycastHit raycastHit;
		if (Physics.Raycast(this.transform.position, -Vector3.up, out raycastHit, this.distance, this.layerMask))
		{
			this.transform.position = raycastHit.point + this.offset;
		}
	}
}
