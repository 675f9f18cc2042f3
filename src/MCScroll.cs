using UnityEngine;

/// <summary>Zooms this object's camera by narrowing or widening its field of view.</summary>
public class MCScroll : MonoBehaviour {
	public float minFieldOfView = 30f;
	public float maxFieldOfView = 70f;
	public float zoomStep = 1f;

	public void Pinch(bool zoomIn) {
		Camera cam = GetComponent<Camera>();
		cam.fieldOfView = Mathf.Clamp(cam.fieldOfView + (zoomIn ? -zoomStep : zoomStep), minFieldOfView, maxFieldOfView);
	}
}
