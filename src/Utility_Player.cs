/*
 * Static helpers that read and rewrite the shared player status held in StaticStatus_Player: a gem
 * price looked up by level, an EXP percentage, level-ups that carry leftover EXP forward, and the
 * current, next and upgrade-cost values of one ability. They keep no state of their own and take
 * no instance, so each call works on whatever the static fields hold at that moment.
 */
using UnityEngine;

public class Utility_Player : MonoBehaviour {

	//Function CalculateGemRequired
	public static int CalculateGemRequired(){
		// buyGem holds the gem price per ten levels: levels 1 to 9 read index 0, which is free.
		return StaticWord.buyGem[StaticStatus_Player.NowPlayer.nowLevel / 10];
	}

	//Function CalculateExpPercent
	public static float CalculateExpPercent(){
		return (float)(StaticStatus_Player.NowPlayer.nowExp / StaticStatus_Player.NowPlayer.maxExp * 100);
	}

	//Function CheckExpLevelUp
	public static void CheckExpLevelUp(){
		// Each level takes its own maxExp off the EXP, so one large gain can raise several levels.
		while(StaticStatus_Player.NowPlayer.nowExp >= StaticStatus_Player.NowPlayer.maxExp && StaticStatus_Player.NowPlayer.nowLevel < StaticStatus_Player.NowPlayer.maxLevel){
			// Taking off maxExp before raising the level carries the surplus over, and maxExp is
			// recomputed for the new level before the loop tests again; with nowExp 250, maxExp
			// 100 at level 3 and MaxExp(4) giving 120, the first pass leaves 150 at level 4 and
			// the second leaves 30 at level 5; at maxLevel the loop stops and any surplus EXP
			// stays.
			StaticStatus_Player.NowPlayer.nowExp -= StaticStatus_Player.NowPlayer.maxExp;
			StaticStatus_Player.NowPlayer.nowLevel++;
			StaticStatus_Player.NowPlayer.maxExp = DinoEquationFormula.DF_Player.MaxExp(StaticStatus_Player.NowPlayer.nowLevel);
		}
		// The base stats are refreshed even when no level was gained, so a call also brings them
		// back in line with nowLevel.
		StaticStatus_Player.NowPlayer.baseHP = DinoEquationFormula.DF_Player.BaseHP(StaticStatus_Player.NowPlayer.nowLevel);
		StaticStatus_Player.NowPlayer.baseAttack = DinoEquationFormula.DF_Player.BaseAttack(StaticStatus_Player.NowPlayer.nowLevel);
		StaticStatus_Player.NowPlayer.baseEnergy = DinoEquationFormula.DF_Player.BaseEnergy(StaticStatus_Player.NowPlayer.nowLevel);
	}

	//Function CalculatePlayerAbility
	public static void CalculatePlayerAbility(string type){
		// The type must match "HP", "Attack" or "Energy" exactly, case included; any other string
		// changes nothing.
		if(type == "HP"){
			StaticStatus_Player.Ability_HP.nowAbility = DinoEquationFormula.DF_PlayerAbility_HP.Ability(StaticStatus_Player.Ability_HP.level);
			// nextAbility previews the value one level up, while costUpgrade is priced from the
			// current level.
			StaticStatus_Player.Ability_HP.nextAbility = DinoEquationFormula.DF_PlayerAbility_HP.Ability(StaticStatus_Player.Ability_HP.level + 1);
			StaticStatus_Player.Ability_HP.costUpgrade = DinoEquationFormula.DF_PlayerAbility_HP.CostUpgrade(StaticStatus_Player.Ability_HP.level);
		}else if(type == "Attack"){
			StaticStatus_Player.Ability_Attack.nowAbility = DinoEquationFormula.DF_PlayerAbility_Attack.Ability(StaticStatus_Player.Ability_Attack.level);
			StaticStatus_Player.Ability_Attack.nextAbility = DinoEquationFormula.DF_PlayerAbility_Attack.Ability(StaticStatus_Player.Ability_Attack.level + 1);
			StaticStatus_Player.Ability_Attack.costUpgrade = DinoEquationFormula.DF_PlayerAbility_Attack.CostUpgrade(StaticStatus_Player.Ability_Attack.level);
		}else if(type == "Energy"){
			StaticStatus_Player.Ability_Energy.nowAbility = DinoEquationFormula.DF_PlayerAbility_Energy.Ability(StaticStatus_Player.Ability_Energy.level);
			StaticStatus_Player.Ability_Energy.nextAbility = DinoEquationFormula.DF_PlayerAbility_Energy.Ability(StaticStatus_Player.Ability_Energy.level + 1);
			StaticStatus_Player.Ability_Energy.costUpgrade = DinoEquationFormula.DF_PlayerAbility_Energy.CostUpgrade(StaticStatus_Player.Ability_Energy.level);
		}
	}
}
