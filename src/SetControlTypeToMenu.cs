/*
 * Component with an empty Start, so adding it does nothing by itself.
 */
using UnityEngine;

public class SetControlTypeToMenu : MonoBehaviour
{
	private void Start()
	{
	}
}
