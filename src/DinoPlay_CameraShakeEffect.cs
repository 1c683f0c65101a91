/*
 * Drives a CameraShake component on the same object with fixed presets. Each preset sends one
 * translation-only shake with the same range, roughness and fade-out, differing in magnitude and
 * fade-in. The storm preset instead runs a coroutine that repeats a smaller shake 25 times at
 * 0.2-second intervals, about five seconds in all. The component is looked up in Start, so a
 * preset called before Start has no component to use.
 */
using UnityEngine;
using System.Collections;
using Thinksquirrel.CShake;

public class DinoPlay_CameraShakeEffect : MonoBehaviour 
{

	CameraShake m_Shake;

	void Start () 
	{
		m_Shake = GetComponent<CameraShake>();
	}

	public void ShakeFootStep()
	{
		Vector3 translationRange = new Vector3(2.0f, 2.0f, 2.0f);
		Vector3 rotationRange = new Vector3(0, 0, 0);
		float magnitude = 0.008f;
		float roughness = 50.0f;
		float fadeInTime = 0.3f;
		float fadeOutTime = 1.0f;

		// Rotation range is zero, so these presets only move the camera. The remaining arguments
		// are passed straight to the library call.
		m_Shake.Shake
		(m_Shake.shakeType, 1, translationRange, rotationRange, magnitude, roughness, fadeInTime, fadeOutTime, true, null);
	}

	public void ShakeSkill_1()
	{
		Vector3 translationRange = new Vector3(2.0f, 2.0f, 2.0f);
		Vector3 rotationRange = new Vector3(0, 0, 0);
		float magnitude = 0.025f;
		float roughness = 50.0f;
		float fadeInTime = 0.3f;
		float fadeOutTime = 1.0f;

		m_Shake.Shake
		(m_Shake.shakeType, 1, translationRange, rotationRange, magnitude, roughness, fadeInTime, fadeOutTime, true, null);
	}

	public void ShakeSkill_2()
	{
		// The coroutine is started by name, so the string must match the DurationStorm method
		// exactly.
		StartCoroutine("DurationStorm");
	}

	public void ShakeSkill_3_Hit()
	{
		Vector3 translationRange = new Vector3(2.0f, 2.0f, 2.0f);
		Vector3 rotationRange = new Vector3(0, 0, 0);
		// Hit and critical differ only in magnitude: 0.0015 here against 0.0022 below.
		float magnitude = 0.0015f;
		float roughness = 50.0f;
		float fadeInTime = 0.1f;
		float fadeOutTime = 1.0f;
		
		m_Shake.Shake
		(m_Shake.shakeType, 1, translationRange, rotationRange, magnitude, roughness, fadeInTime, fadeOutTime, true, null);
	}

	public void ShakeSkill_3_Critical()
	{
		Vector3 translationRange = new Vector3(2.0f, 2.0f, 2.0f);
		Vector3 rotationRange = new Vector3(0, 0, 0);
		float magnitude = 0.0022f;
		float roughness = 50.0f;
		float fadeInTime = 0.1f;
		float fadeOutTime = 1.0f;
		
		m_Shake.Shake
		(m_Shake.shakeType, 1, translationRange, rotationRange, magnitude, roughness, fadeInTime, fadeOutTime, true, null);
	}

	void StormShake()
	{
		Vector3 translationRange = new Vector3(2.0f, 2.0f, 2.0f);
		Vector3 rotationRange = new Vector3(0, 0, 0);
		float magnitude = 0.004f;
		float roughness = 50.0f;
		float fadeInTime = 0.1f;
		float fadeOutTime = 1.0f;
		
		m_Shake.Shake
		(m_Shake.shakeType, 1, translationRange, rotationRange, magnitude, roughness, fadeInTime, fadeOutTime, true, null);
	}

	IEnumerator DurationStorm()
	{
		for(int i=0;i<25;i++)
		{
			StormShake();
			yield return new WaitForSeconds(0.2f);
		}
	}
}
