using UnityEngine;

/// <summary>
/// An enemy of the running mission: its HP and attack come from its level; it hits the player in
/// reach and gives gold and EXP when it dies.
/// </summary>
public class DinoPlay_EnemyController : MonoBehaviour
{
	[Header("GameController")]
	public DinoPlay_EnemyController_Effect enemyControllerEffect;

	[Header("Attack")]
	public float attackRange = 4f;
	public float attackDelay = 2f;
	public float dieDelay = 2f;

	[Tooltip("Normal Variable")]
	private int level;
	private double HP;
	private bool isDie;
	private float attackTime;

	void Start()
	{
		level = Random.Range(StaticStatus_Mission.NowMission.minLevel, StaticStatus_Mission.NowMission.maxLevel + 1);
		HP = DinoEquationFormula.DF_Enemy.HP(level);
	}

	void Update()
	{
		CheckAttackPlayer();
	}

	/// <summary>
	/// Hits once every attackDelay seconds that the player stays in reach.
	/// </summary>
	void CheckAttackPlayer()
	{
		DinoPlay_CharacterStatusController player = StaticDinoPlay_CharacterStatusController.characterStatusController;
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
		if(isDie)
		{
			return;
		}
		HP -= damage;
		if(StaticStatus_Player.NowPlayer.isUsingSkill)
		{
			enemyControllerEffect.SkillDamageEffect();
		}
		else
		{
			enemyControllerEffect.NormalDamageEffect();
		}
		enemyControllerEffect.ShowDamageTextEffect(damage + "");

		if(HP <= 0)
		{
			Die();
		}
	}

	void Die()
	{
		isDie = true;
		enemyControllerEffect.DieEffect();

		StaticStatus_Game.valueGoldReward = DinoEquationFormula.DF_Enemy.Gold(level);
		StaticStatus_Game.nowGold += StaticStatus_Game.valueGoldReward;
		double exp = DinoEquationFormula.DF_Enemy.EXP(level);
		enemyControllerEffect.ShowRewardEffect("Gold", StaticStatus_Game.valueGoldReward + "", exp + "");
		StaticDinoPlay_CharacterStatusController.KillEnemy(exp);

		Destroy(gameObject, dieDelay);
	}
}
