/*
 * Each frame copies the main camera's X and Y rotation onto this object while keeping its own Z,
 * so world-space UI turns with the camera. Nothing happens while there is no main camera.
 */
using UnityEngine;

public class FixRotateUIWorldSpace : MonoBehaviour 
{
	void Update () 
	{
		if(Camera.main != null)
		transform.eulerAngles = new Vector3(Camera.main.transform.eulerAngles.x,
		                                    Camera.main.transform.eulerAngles.y,
		                                    transform.eulerAngles.z);
	}
}
