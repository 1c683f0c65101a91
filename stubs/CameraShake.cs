// Stand-in for the Camera Shake asset (Thinksquirrel.CShake): it counts the shakes asked of it and
// keeps the last magnitude; it moves nothing.
using System;
using UnityEngine;

namespace Thinksquirrel.CShake
{
	public enum ShakeType { CameraMatrix, LocalPosition }

	public class CameraShake : MonoBehaviour
	{
		public ShakeType shakeType;
		/// <summary>Not the asset's API: what the stand-in keeps of the shakes asked of it.</summary>
		public int shakeCount;
		public float lastMagnitude;

		public void Shake(ShakeType shakeType, int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount,
			float magnitude, float roughness, float fadeInTime, float fadeOutTime, bool multiplyByTimeScale, Action callback)
		{
			shakeCount += numberOfShakes;
			lastMagnitude = magnitude;
		}
	}
}
