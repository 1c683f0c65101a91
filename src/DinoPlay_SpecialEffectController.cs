/*
 * Runs the end-of-stage sequence. A static holder forwards calls to the instance registered in
 * Start and skips them while none is registered. Game over and stage clear both hide the main
 * camera and UI, replace the background clip with a one-shot clip, show their effect object, save,
 * and after seven seconds fade out and load the home scene. Only the game-over path also
 * increments the death count.
 */
using UnityEngine;
using System.Collections;

public static class StaticDinoPlay_SpecialEffectController
{
	public static DinoPlay_SpecialEffectController specialEffectController;
	public static void PlaySpecialEffect_GameOver()
	{
		if(specialEffectController!=null)
		{
			specialEffectController.PlaySpecialEffect_GameOver();
		}
	}

	public static void PlaySpecialEffect_StageClear()
	{
		if(specialEffectController!=null)
		{
			specialEffectController.PlaySpecialEffect_StageClear();
		}
	}

	public static void DisableUI()
	{
		if(specialEffectController!=null)
		{
			specialEffectController.DisableUI();
		}
	}
}

public class DinoPlay_SpecialEffectController : MonoBehaviour 
{
	[Header("GameObject")]
	public Camera camera_Main;
	public GameObject camera_UI;
	public GameObject canvas_UI;
	public GameObject miniMap_UI;
	public AudioSource BGSound;

	[Header("Effect")]
	public GameObject specialEffect_GameOver;
	public GameObject specialEffect_StageClear;

	[Header("Sound")]
	public AudioClip gameOverSound;
	public AudioClip stageClearSound;

	[Tooltip("Normal Variable")]
	private float showAdsTime = 60f;

	void Start()
	{
		StaticDinoPlay_SpecialEffectController.specialEffectController = this;
	}

	void Update()
	{
		CheckShowAdsTime();
	}

	private void CheckShowAdsTime()
	{
		// Counts down once from 60 seconds and stops at or just below zero.
		if(showAdsTime>0)
		{
			showAdsTime -= Time.deltaTime;
		}
	}

	public void DisableUI()
	{
		// Unlike the end-of-stage paths, this leaves the main camera enabled.
		camera_UI.SetActive(false);
		canvas_UI.SetActive(false);
		miniMap_UI.SetActive(false);
	}

	private void DisableCameraAndUI()
	{
		camera_Main.enabled = false;
		camera_UI.SetActive(false);
		canvas_UI.SetActive(false);
		miniMap_UI.SetActive(false);
	}

	public void PlaySpecialEffect_GameOver()
	{
		DisableCameraAndUI();

		// Loop is turned off so the new clip plays once.
		BGSound.clip = gameOverSound;
		BGSound.volume = 1;
		BGSound.loop = false;
		BGSound.Play();

		specialEffect_GameOver.SetActive(true);

		Utility_SaveLoadGame.SaveData();
		// Invoke finds the method by name, so the string must match DelayLoadSceneFail.
		Invoke("DelayLoadSceneFail",7);
	}

	public void PlaySpecialEffect_StageClear()
	{
		DisableCameraAndUI();

		BGSound.clip = stageClearSound;
		BGSound.volume = 1;
		BGSound.loop = false;
		BGSound.Play();

		specialEffect_StageClear.SetActive(true);

		Utility_SaveLoadGame.SaveData();
		Invoke("DelayLoadSceneStageClear",7);
	}

	void DelayLoadSceneFail()
	{
		StaticStatus_Game.dieCount++;
		// The string overload of StartCoroutine passes the scene name as the coroutine's single
		// argument.
		StartCoroutine("LoadScene", "DinoSimulator_Home");
	}

	void DelayLoadSceneStageClear()
	{
		StartCoroutine("LoadScene", "DinoSimulator_Home");
	}

	IEnumerator LoadScene(string sceneName)
	{
		// Needs a Fading component on this object. The 0.8-second wait gives the fade time to run
		// before the scene is replaced.
		gameObject.GetComponent<Fading>().BeginFade(+1);
		yield return new WaitForSeconds(0.8f);
		Application.LoadLevel(sceneName);
	}
}
