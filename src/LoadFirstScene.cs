/*
 * Loads the KEYSOFNINE scene, named through Utils, as soon as this starts.
 */
using UnityEngine;

public class LoadFirstScene : MonoBehaviour {

	void Start () {
		Application.LoadLevel(Utils.GetSceneName(Utils.SCENENAMES.KEYSOFNINE));
	}
}
