/*
 * Keeps its game object alive across scene loads and exposes the demo flag.
 */
using UnityEngine;

public class PersistentData : MonoBehaviour
{
	public bool isDemo;

	private void Awake()
	{
		Object.DontDestroyOnLoad(base.gameObject);
	}

	public bool IsDemo()
	{
		return this.isDemo;
	}
}
