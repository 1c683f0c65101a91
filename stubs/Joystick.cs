// Stand-in for the on-screen joystick asset: JoystickAxis is the stick's direction, which a touch
// (here the example or a test) sets.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 JoystickAxis;
}
