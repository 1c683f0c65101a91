/*
 * Triggers the end-of-stage camera's falling shake each time FallEffect is called.
 */
using UnityEngine;

public class DinoPlay_SpecialEffect_Model : MonoBehaviour 
{
	public void FallEffect()
	{
		StaticDinoPlay_SpecialEffect_Camera.FallingShake();
	}
}
