/*
 * Initializes the Google billing plugin with its public key on Awake.
 */
using UnityEngine;

public class IAPInit : MonoBehaviour {
	
	void Awake () {
		GoogleIAB.init( Utils.GetGoogleIAPPublicKey() );
	}
	
}
