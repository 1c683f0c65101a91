// Stand-in for the blood overlay asset: it keeps the overlay's amounts; it draws nothing.
using UnityEngine;

public class BleedBehavior : MonoBehaviour
{
	public static float BloodAmount;
	public static float minBloodAmount;
}
