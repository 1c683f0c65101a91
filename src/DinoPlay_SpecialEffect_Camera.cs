/*
 * Shakes, sways and repositions the camera used by the end-of-stage effects. Static wrappers
 * forward to the instance that registered in Start. Shake sets a decaying offset applied to the
 * parent each fixed step, the sway moves this transform on an ellipse, and SetCameraNewPos moves
 * the grandparent. Because each effect drives a different level of the hierarchy, they combine
 * without overwriting one another.
 */
using UnityEngine;

public static class StaticDinoPlay_SpecialEffect_Camera
{
	public static DinoPlay_SpecialEffect_Camera CameraEffect;

	public static void StartMoveCameraCircle()
	{
		CameraEffect.StartMoveCameraCircle();
	}
	
	public static void StoptMoveCameraCircle()
	{
		CameraEffect.StoptMoveCameraCircle();
	}

	public static void FootStepShake()
	{
		CameraEffect.Shake(new Vector3(0,0.13f,0),5);
	}

	public static void FallingShake()
	{
		CameraEffect.Shake(new Vector3(0,0.6f,0),3);
	}

	public static void FirwWorkShake ()
	{
		CameraEffect.Shake(new Vector3(0.15f,0.15f,0.15f),5);
	}

	public static void SetCameraNewPos(Transform temp)
	{
		CameraEffect.SetCameraNewPos(temp);
	}
}

public class DinoPlay_SpecialEffect_Camera : MonoBehaviour 
{
	private Vector3 positionTemp;	
	private Vector3 forcePower;
	private float speedShake;

	private bool isCameraCircle;

	void Start () 
	{
		StaticDinoPlay_SpecialEffect_Camera.CameraEffect = this;
		// Shake offsets are measured from this position, captured once. This object needs a
		// parent, and SetCameraNewPos also needs a grandparent.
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
			// With a 0.02-second fixed step, FallingShake's speed 3 removes 6% of the offset per
			// step, so its 0.6 drops to 0.01 or less after about 67 steps.
			forcePower = Vector3.Lerp(forcePower,Vector3.zero,Time.fixedDeltaTime*speedShake);
			transform.parent.localPosition = positionTemp + new Vector3(Mathf.Cos(Time.fixedTime*80)*forcePower.x,
				Mathf.Cos(Time.fixedTime*80)*forcePower.y,
				Mathf.Cos(Time.fixedTime*80)*forcePower.z);
		}
	}

	public void SetCameraNewPos(Transform temp)
	{
		transform.parent.parent.position = temp.transform.position;
		transform.parent.parent.rotation = temp.transform.rotation;
	}

	public void StartMoveCameraCircle()
	{
		isCameraCircle = true;
	}
	
	public void StoptMoveCameraCircle()
	{
		isCameraCircle = false;
	}

	void MoveCameraCircle()
	{
		if(isCameraCircle)
		{
			// Draws an ellipse 0.2 wide and 0.3 tall in local X/Y, one turn every 2π seconds,
			// keeping local Z.
			transform.localPosition = new Vector3(Mathf.Sin(Time.fixedTime)*0.2f,
			                                      Mathf.Cos(Time.fixedTime)*0.3f,
			                                      transform.localPosition.z);
		}
	}

	void FixedUpdate()
	{
		ShakeEffect();
		MoveCameraCircle();
	}
}
