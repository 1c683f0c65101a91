using UnityEngine;
using System.Linq;

public static class StaticDinoPlay_CharacterAttackController
{
	public static DinoPlay_CharacterAttackController characterAttackController;

	public static void Attack()
	{
		if(characterAttackController!=null)
		{
			characterAttackController.Attack();
		}
	}

	public static void Growl()
	{
		if(characterAttackController!=null)
		{
			characterAttackController.Growl();
		}
	}
}

/// <summary>
/// Deals the player's attack: the bite hits the enemies in front, the growl every one around.
/// </summary>
public class DinoPlay_CharacterAttackController : MonoBehaviour
{
	[Header("Attack Range")]
	public float attackRange = 4f;
	public float attackAngle = 60f;
	public float growlRange = 8f;

	void Start()
	{
		StaticDinoPlay_CharacterAttackController.characterAttackController = this;
	}

	public void Attack()
	{
		HitEnemy(attackRange, attackAngle);
	}

	public void Growl()
	{
		HitEnemy(growlRange, 180);
	}

	/// <summary>
	/// Hits each enemy and boss within range whose direction is within angle of the character's
	/// forward, on the character's ground plane.
	/// </summary>
	void HitEnemy(float range, float angle)
	{
		foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy").Concat(GameObject.FindGameObjectsWithTag("Boss")))
		{
			Vector3 toEnemy = Vector3.ProjectOnPlane(enemy.transform.position - transform.position, transform.up);
			if(toEnemy.magnitude > range || Vector3.Angle(transform.forward, toEnemy) > angle)
			{
				continue;
			}
			if(enemy.tag == "Boss")
			{
				enemy.GetComponent<DinoPlay_BossController>().TakeDamage(StaticStatus_ResultPlayerAbility.resultAttack);
			}
			else
			{
				enemy.GetComponent<DinoPlay_EnemyController>().TakeDamage(StaticStatus_ResultPlayerAbility.resultAttack);
			}
		}
	}
}
