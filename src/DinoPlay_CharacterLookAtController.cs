using UnityEngine;
using System.Linq;

public class DinoPlay_CharacterLookAtController : MonoBehaviour
{
	[Header("Look At Range")]
	public float lookAtRange = 8f;

	/// <summary>
	/// Turns about the character's up axis to face the nearest enemy or boss in range; with none in
	/// range the heading stays.
	/// </summary>
	public void LookAtEnemy()
	{
		Vector3 nearest = Vector3.zero;
		float nearestDistance = lookAtRange;
		foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy").Concat(GameObject.FindGameObjectsWithTag("Boss")))
		{
			Vector3 toEnemy = Vector3.ProjectOnPlane(enemy.transform.position - transform.position, transform.up);
			if(toEnemy.magnitude <= nearestDistance)
			{
				nearest = toEnemy;
				nearestDistance = toEnemy.magnitude;
			}
		}
		if(nearest.magnitude > 0)
		{
			transform.rotation = Quaternion.LookRotation(nearest, transform.up);
		}
	}
}
