/*
 * Static holders for three abilities (HP, attack and energy), each with a result value plus a
 * current and next figure, shared between scenes with no logic of their own.
 */
using UnityEngine;

public class StaticStatus_ResultPlayerAbility : MonoBehaviour {

    public static double resultHP;
    public static double resultAttack;
    public static double resultEnergy;

    public static double AbilityHP_nowAbility;
    public static double AbilityHP_nextAbility;

    public static double AbilityAttack_nowAbility;
    public static double AbilityAttack_nextAbility;

    public static double AbilityEnergy_nowAbility;
    public static double AbilityEnergy_nextAbility;
}
