/*
 * Moves this object each frame along direction at speed units per second, in its own local space,
 * since Translate defaults to Space.Self.
 */
using UnityEngine;

public class DinoPlay_RewardMove : MonoBehaviour 
{

	public Vector3 direction;
	public float speed;

	void Update () 
	{
		transform.Translate(direction*speed*Time.deltaTime);
	}
}
