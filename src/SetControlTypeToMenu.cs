using UnityEngine;

/// <summary>
/// Start is empty, so this component holds no state and changes nothing.
/// </summary>
public class SetControlTypeToMenu : MonoBehaviour
{
	public SetControlTypeToMenu()
	{
	}

	private void Start()
	{
	}
}
