/*
 * Component with three private references and an empty Awake.
 */
using UnityEngine;

public class SceneAssigner : MonoBehaviour
{
	private GameObject masterCamera;

	private Camera mCCamera;

	private EasyTouch easyTouch;

	private void Awake()
	{
	}
}
