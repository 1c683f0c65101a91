using UnityEngine;

public class Utility_ResultPlayerAbility : MonoBehaviour {

	//Function CalculateResultAbility
	public static void CalculateResultAbility(){
		// Base status of the level plus the bought ability; HP and attack then grow with the level.
		StaticStatus_ResultPlayerAbility.resultHP = (StaticStatus_Player.NowPlayer.baseHP + StaticStatus_Player.Ability_HP.nowAbility)
			* DinoEquationFormula.CalculatePlayerGrowthRateHP(StaticStatus_Player.NowPlayer.nowLevel);
		StaticStatus_ResultPlayerAbility.resultAttack = (StaticStatus_Player.NowPlayer.baseAttack + StaticStatus_Player.Ability_Attack.nowAbility)
			* DinoEquationFormula.CalculatePlayerGrowthRate(StaticStatus_Player.NowPlayer.nowLevel);
		StaticStatus_ResultPlayerAbility.resultEnergy = StaticStatus_Player.NowPlayer.baseEnergy + StaticStatus_Player.Ability_Energy.nowAbility;
	}
}
