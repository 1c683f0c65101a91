/*
 * Shakes and sways the main camera. Static wrappers forward to the instance that registered itself
 * in Start, and Shake stores an offset that decays over time. FixedUpdate applies the shake to the
 * parent transform and the circular sway to this transform, so both can run at once. Calls through
 * the static class reach the instance only after its Start has run.
 */
using UnityEngine;

public static class StaticDinoPlay_CameraEffect
{
	public static DinoPlay_CameraEffect CameraEffect;

	public static void FootStepShake()
	{
		if(StaticStatus_Player.NowPlayer.isRunning)
		{
			
		}
	}

	public static void GrowlShake()
	{
		CameraEffect.Shake(new Vector3(1,1,1),2);
	}

	public static void AttackShake()
	{
	}

	public static void AttackSkillShake()
	{
	}

	public static void KillEnemyShake()
	{
		CameraEffect.Shake(new Vector3(1.5f,1.5f,1.5f),3);
	}

	public static void StartMoveCameraCircle()
	{
		CameraEffect.StartMoveCameraCircle();
	}

	public static void StoptMoveCameraCircle()
	{
		CameraEffect.StoptMoveCameraCircle();
	}

	public static void EnableCameraComponent()
	{
		CameraEffect.EnableCameraComponent();
	}

	public static void DisableCameraComponent()
	{
		CameraEffect.DisableCameraComponent();
	}
}

public class DinoPlay_CameraEffect : MonoBehaviour
{

	private Vector3 positionTemp;	
	private Vector3 forcePower;
	private float speedShake;

	private bool isCameraCircle;

	void Start () 
	{
		StaticDinoPlay_CameraEffect.CameraEffect = this;
		// The resting parent position is captured once. Every shaking step offsets from it, so any
		// other move of the parent is overwritten while a shake runs.
		positionTemp = transform.parent.localPosition;	
	}
	
	public void Shake(Vector3 power,float newSpeed)
	{
		forcePower = -power;
		speedShake = newSpeed;
	}

	void ShakeEffect () 
	{
		if(Vector3.Distance(forcePower,Vector3.zero)>0.01f)
		{
			// Each fixed step moves forcePower a fraction Time.fixedDeltaTime*speedShake toward
			// zero, e.g. 0.02*3 = 6% per step for the kill shake, and stops once its length is
			// 0.01 or less. One cosine scales all three axes, so they swing in step.
			forcePower = Vector3.Lerp(forcePower,Vector3.zero,Time.fixedDeltaTime*speedShake);
			transform.parent.localPosition = positionTemp + new Vector3(Mathf.Cos(Time.fixedTime*80)*forcePower.x,
				Mathf.Cos(Time.fixedTime*80)*forcePower.y,
				Mathf.Cos(Time.fixedTime*80)*forcePower.z);
		}
	}

	public void StartMoveCameraCircle()
	{
		isCameraCircle = true;
	}

	public void StoptMoveCameraCircle()
	{
		isCameraCircle = false;
	}

	public void DisableCameraComponent()
	{
		gameObject.GetComponent<Camera>().enabled = false;
	}

	public void EnableCameraComponent()
	{
		gameObject.GetComponent<Camera>().enabled = true;
	}

	void MoveCameraCircle()
	{
		if(isCameraCircle)
		{
			// Traces a 0.4-unit circle in the local X/Y plane, one turn every 2π seconds, while
			// keeping local Z.
			transform.localPosition = new Vector3(Mathf.Sin(Time.fixedTime)*0.4f,
				Mathf.Cos(Time.fixedTime)*0.4f,
				transform.localPosition.z);
		}
	}

	void FixedUpdate()
	{
		ShakeEffect();
		MoveCameraCircle();
	}
}
