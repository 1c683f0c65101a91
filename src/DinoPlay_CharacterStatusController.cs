/*
 * The static holder forwards each call to the status component that registered itself in Start,
 * and drops the call while none has. The component takes its HP and energy from the result
 * abilities and clears the last run's end flags. A hit at zero HP ends the run with the game over,
 * and a kill adds EXP and, on a level rise, recomputes abilities.
 */
using UnityEngine;

public static class StaticDinoPlay_CharacterStatusController
{
	public static DinoPlay_CharacterStatusController characterStatusController;

	public static void UseSkillAttack()
	{
		if(characterStatusController!=null)
		{
			characterStatusController.UseSkillAttack();
		}
	}

	public static void TakeDamage(double damage)
	{
		if(characterStatusController!=null)
		{
			characterStatusController.TakeDamage(damage);
		}
	}

	public static void KillEnemy(double exp)
	{
		if(characterStatusController!=null)
		{
			characterStatusController.KillEnemy(exp);
		}
	}
}

/// <summary>
/// The player's HP and energy in a run, and what a hit, a kill and a skill attack do to them.
/// </summary>
public class DinoPlay_CharacterStatusController : MonoBehaviour
{
	[Header("GameController")]
	public DinoPlay_CharacterController_Effect characterControllerEffect;

	[Header("Skill")]
	public double energySkillAttack = 5;

	[Tooltip("Normal Variable")]
	private double nowHP;
	private double nowEnergy;

	void Start()
	{
		StaticDinoPlay_CharacterStatusController.characterStatusController = this;
		nowHP = StaticStatus_ResultPlayerAbility.resultHP;
		nowEnergy = StaticStatus_ResultPlayerAbility.resultEnergy;
		// A run starts: the last run's end no longer holds.
		StaticStatus_Mission.NowMission.isGameEnd = false;
		StaticStatus_Mission.NowMission.isWaitStageClear = false;
	}

	public void TakeDamage(double damage)
	{
		// Once the run has ended, by this death or the boss's, further hits change nothing.
		if(StaticStatus_Mission.NowMission.isGameEnd)
		{
			return;
		}
		nowHP -= damage;
		characterControllerEffect.ShowDamageEffect(damage + "");
		StaticDinoPlay_CameraBloodEffect.ShowBloodEffect();

		if(nowHP <= 0)
		{
			nowHP = 0;
			StaticStatus_Mission.NowMission.isGameEnd = true;
			characterControllerEffect.DieEffect();
			StaticDinoPlay_SpecialEffectController.PlaySpecialEffect_GameOver();
		}
	}

	public void KillEnemy(double exp)
	{
		// The level is read before the EXP is added, so the comparison after CheckExpLevelUp shows
		// whether it rose.
		int oldLevel = StaticStatus_Player.NowPlayer.nowLevel;
		StaticStatus_Player.NowPlayer.nowExp += exp;
		characterControllerEffect.PlayKillSoundEffect();
		Utility_Player.CheckExpLevelUp();

		if(StaticStatus_Player.NowPlayer.nowLevel > oldLevel)
		{
			Utility_ResultPlayerAbility.CalculateResultAbility();
			characterControllerEffect.LevelUpWithTextEffect();
		}
	}

	public void UseSkillAttack()
	{
		// With resultEnergy 12 the energy goes 12, 7, 2, and the third skill attack gives -3,
		// clamped to 0 with the skill turned off.
		nowEnergy -= energySkillAttack;
		if(nowEnergy <= 0)
		{
			nowEnergy = 0;
			StaticStatus_Player.NowPlayer.isUsingSkill = false;
		}
	}
}
