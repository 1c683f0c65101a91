/*
 * Runs the mission's final fight. The boss's level is the mission's maxLevel, and while the
 * registered player is within attackRange it hits once every attackDelay seconds. The player's
 * attack controller calls TakeDamage. At zero HP, Die adds gemReward to the gems, passes the
 * level's EXP through the status holder, marks the running mission cleared and ends the run.
 * DelayStageClear then runs dieDelay seconds later.
 */
using UnityEngine;

/// <summary>
/// The boss of the running mission, at the mission's top level: it gives gems, and its death clears
/// the mission and starts the stage clear.
/// </summary>
public class DinoPlay_BossController : MonoBehaviour
{
	[Header("GameController")]
	public DinoPlay_BossController_Effect bossControllerEffect;

	[Header("Attack")]
	public float attackRange = 5f;
	public float attackDelay = 2f;
	public float dieDelay = 2f;

	[Header("Reward")]
	public double gemReward = 1;

	[Tooltip("Normal Variable")]
	private int level;
	private double HP;
	private bool isDie;
	private float attackTime;

	void Start()
	{
		// The boss always takes the top of the level range that each enemy's level is drawn from.
		level = StaticStatus_Mission.NowMission.maxLevel;
		HP = DinoEquationFormula.DF_Enemy.HP(level);
	}

	void Update()
	{
		CheckAttackPlayer();
	}

	void CheckAttackPlayer()
	{
		DinoPlay_CharacterStatusController player = StaticDinoPlay_CharacterStatusController.characterStatusController;
		// attackTime resets while the boss is out of reach or dead, so a hit needs attackDelay
		// seconds in reach without a break: 120 frames at 60 a second for the default 2.
		if(isDie || player == null || Vector3.Distance(transform.position, player.transform.position) > attackRange)
		{
			attackTime = 0;
			return;
		}
		attackTime += Time.deltaTime;
		if(attackTime >= attackDelay)
		{
			attackTime = 0;
			player.TakeDamage(DinoEquationFormula.DF_Enemy.Attack(level));
		}
	}

	public void TakeDamage(double damage)
	{
		// Hits that land between death and destruction are ignored, so the gems, the EXP and the
		// clear are given only once.
		if(isDie)
		{
			return;
		}
		HP -= damage;
		if(StaticStatus_Player.NowPlayer.isUsingSkill)
		{
			bossControllerEffect.SkillDamageEffect();
		}
		else
		{
			bossControllerEffect.NormalDamageEffect();
		}
		bossControllerEffect.ShowDamageTextEffect(damage + "");

		if(HP <= 0)
		{
			Die();
		}
	}

	void Die()
	{
		isDie = true;
		bossControllerEffect.DieEffect();

		StaticStatus_Game.valueGemReward = gemReward;
		StaticStatus_Game.nowGem += StaticStatus_Game.valueGemReward;
		double exp = DinoEquationFormula.DF_Enemy.EXP(level);
		bossControllerEffect.ShowRewardEffect("Gem", StaticStatus_Game.valueGemReward + "", exp + "");
		StaticDinoPlay_CharacterStatusController.KillEnemy(exp);

		SetMissionCleared();
		// The player stops and nothing more can hurt it while the stage clear waits.
		StaticStatus_Mission.NowMission.isWaitStageClear = true;
		StaticStatus_Mission.NowMission.isGameEnd = true;
		// Invoke calls DelayStageClear by name once dieDelay seconds have passed.
		Invoke("DelayStageClear", dieDelay);
	}

	void DelayStageClear()
	{
		StaticDinoPlay_SpecialEffectController.PlaySpecialEffect_StageClear();
		Destroy(gameObject);
	}

	void SetMissionCleared()
	{
		int missionNumber = StaticStatus_Mission.NowMission.missionNumber;
		// A mission number outside 1 to 12 marks nothing cleared.
		if (missionNumber == 1) StaticStatus_Mission.Mission_1.isCleared = true;
		else if (missionNumber == 2) StaticStatus_Mission.Mission_2.isCleared = true;
		else if (missionNumber == 3) StaticStatus_Mission.Mission_3.isCleared = true;
		else if (missionNumber == 4) StaticStatus_Mission.Mission_4.isCleared = true;
		else if (missionNumber == 5) StaticStatus_Mission.Mission_5.isCleared = true;
		else if (missionNumber == 6) StaticStatus_Mission.Mission_6.isCleared = true;
		else if (missionNumber == 7) StaticStatus_Mission.Mission_7.isCleared = true;
		else if (missionNumber == 8) StaticStatus_Mission.Mission_8.isCleared = true;
		else if (missionNumber == 9) StaticStatus_Mission.Mission_9.isCleared = true;
		else if (missionNumber == 10) StaticStatus_Mission.Mission_10.isCleared = true;
		else if (missionNumber == 11) StaticStatus_Mission.Mission_11.isCleared = true;
		else if (missionNumber == 12) StaticStatus_Mission.Mission_12.isCleared = true;
	}
}
