/*
 * Turns hits into a screen blood overlay. A static holder lets other code call Damage on the
 * instance that registered in Start, and that instance tracks a 0 to 100 health value that
 * regenerates each frame and sets BleedBehavior's resting blood level.
 */
using UnityEngine;

public static class StaticDinoPlay_CameraBloodEffect
{
	public static DinoPlay_CameraBloodEffect cameraBloodEffect;
	public static void ShowBloodEffect()
	{
		if(cameraBloodEffect!=null)
		{
			cameraBloodEffect.Damage();
		}
	}
}

public class DinoPlay_CameraBloodEffect : MonoBehaviour
{
	private float maxHP = 100;
	private float HP = 100;

	[SerializeField]
	private float damageBloodAmount = 3;

	[SerializeField]
	private float maxBloodIndication = 0.5f;

	[SerializeField]
	private float recoverSpeed = 1;

	void Start () 
	{
		StaticDinoPlay_CameraBloodEffect.cameraBloodEffect = this;
		HP = maxHP;
	}

	void Update () 
	{
		HP += recoverSpeed*Time.deltaTime;
		if(HP > maxHP)
		{
			HP = maxHP;
		}
		BleedBehavior.minBloodAmount = maxBloodIndication*(maxHP-HP)/maxHP;
	}

	public void Damage()
	{
		// The burst grows as health drops. With damageBloodAmount 3, full 100 HP adds 0.6, while
		// 40 HP gives 1.5, which is clamped to 1.
		BleedBehavior.BloodAmount += Mathf.Clamp01(damageBloodAmount*20/HP);

		HP -= 20;
		if(HP <= 0)
		{
			HP = 0;
		}
		BleedBehavior.minBloodAmount = maxBloodIndication*(maxHP-HP)/maxHP;
	}
}
