/*
 * Loads a scene on Awake when autoLoadScene is set, through LoadLevel, or when a collider tagged
 * Player enters the trigger, optionally saving a checkpoint first. The loading coroutine waits
 * until the streamed scene data can be loaded, showing progress on a slider found by name. It then
 * waits timeToWait seconds before loading. isLoading keeps LoadLevel from starting a second load
 * while one is pending.
 */
using System.Collections;
using UnityEngine;

public class SceneSwitcher : MonoBehaviour
{
	public bool autoLoadScene;

	public Utils.SCENENAMES sceneName;

	public UISlider streamSlider;

	private bool isLoading;

	public bool doOnTrigger;

	public bool setCheckPointOnTrigger;

	public Utils.CHECKPOINT checkPointNumber;

	public float timeToWait = 1f;

	private void Awake()
	{
		// The slider is found once by name, centred and hidden until a load starts.
		if (GameObject.Find("progressDownloading") != null)
		{
			this.streamSlider = GameObject.Find("progressDownloading").GetComponent<UISlider>();
			this.streamSlider.transform.localPosition = Vector3.zero;
			this.streamSlider.gameObject.SetActive(false);
		}
		if (this.autoLoadScene)
		{
			this.autoLoadScene = false;
			base.StartCoroutine(this.StartLoadingLevel());
		}
	}

	public void LoadLevel(Utils.SCENENAMES sceneName)
	{
		// A call while a load is running only unpauses.
		if (!this.isLoading)
		{
			this.sceneName = sceneName;
			base.StartCoroutine(this.StartLoadingLevel());
		}
		// The game is unpaused on every call, whether or not a new load started.
		GM.GetPauseHandler().PauseGame(false);
		if (!this.isLoading)
		{
			// Only LoadLevel sets isLoading; the Awake auto-load path leaves it false.
			this.isLoading = true;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (this.doOnTrigger)
		{
			if (other.gameObject.tag == "Player")
			{
				if (this.setCheckPointOnTrigger)
				{
					Utils.SetPlayerCheckPoint(this.checkPointNumber);
				}
				this.LoadLevel(this.sceneName);
			}
		}
	}

	private IEnumerator StartLoadingLevel()
	{
		if (this.streamSlider)
		{
			this.streamSlider.gameObject.SetActive(true);
		}
		while (!Application.CanStreamedLevelBeLoaded(Utils.GetSceneName(this.sceneName)))
		{
			if (this.streamSlider)
			{
				// Stream progress runs from 0 to 1 and is shown on the slider each frame until the
				// scene can be loaded.
				this.streamSlider.value = Application.GetStreamProgressForLevel(Utils.GetSceneName(this.sceneName));
			}
			yield return null;
		}
		if (this.streamSlider)
		{
			this.streamSlider.gameObject.SetActive(false);
		}
		yield return new WaitForSeconds(this.timeToWait);
		Application.LoadLevel(Utils.GetSceneName(this.sceneName));
		// Clearing the flag lets a later LoadLevel call start a new load.
		this.isLoading = false;
	}
}
