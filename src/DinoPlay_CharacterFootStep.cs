/*
 * Plays footstep, wing-flap, attack and stage-clear sounds at the character's position. Footstep,
 * wing-flap and attack calls first trigger the matching camera shake or attack logic. An attack
 * made while NowPlayer.isUsingSkill is set also spends a skill attack.
 */
using UnityEngine;

public class DinoPlay_CharacterFootStep : MonoBehaviour 
{

	[Header("Sound")]
	public AudioClip flapWing_sound;
	public AudioClip footStep_sound;
	public AudioClip attack_sound;
	public AudioClip growl_sound;

	[Tooltip("Normal Variable")]
	private int countStageClear = 3;

	public void PlayFootStep()
	{
		StaticDinoPlay_CameraEffect.FootStepShake();
		AudioSource.PlayClipAtPoint(footStep_sound, this.transform.position, 0.3f);
	}

	public void PlayWingFlap()
	{
		StaticDinoPlay_CameraEffect.FootStepShake();
		AudioSource.PlayClipAtPoint(flapWing_sound, this.transform.position, 0.3f);
	}
	
	public void PlayAttackSound()
	{
		StaticDinoPlay_CharacterAttackController.Attack();

		if(StaticStatus_Player.NowPlayer.isUsingSkill)
		{
			StaticDinoPlay_CameraEffect.AttackSkillShake();
			StaticDinoPlay_CharacterStatusController.UseSkillAttack();
		}
		else
		{
			StaticDinoPlay_CameraEffect.AttackShake();
		}

		AudioSource.PlayClipAtPoint(attack_sound, this.transform.position, 0.5f);
	}

	public void PlaySoundStageClear()
	{
		// The growl plays at most three times per component instance, and later calls do nothing.
		if(countStageClear>0)
		{
			AudioSource.PlayClipAtPoint(growl_sound, this.transform.position, 0.5f);
			countStageClear--;
		}
	}
}
