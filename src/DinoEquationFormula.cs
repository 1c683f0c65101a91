/*
 * Static formulas that turn a level number into game numbers: stat growth, upgrade costs,
 * growth-rate multipliers, player base stats and experience caps, and enemy HP, attack, experience
 * and gold. CalculateStepGrowth and CalculateUpgradeCost are the shared building blocks. The
 * nested ability classes and DF_Enemy call them with their own step sizes, while the experience
 * and gold curves repeat the same banded exponential pattern inline. Levels are grouped in bands
 * of ten, and each band picks a slightly larger base or step. No state is kept, so calls can come
 * in any order.
 */
using UnityEngine;

public class DinoEquationFormula : MonoBehaviour {

	//**** DF = DinoEquationFormula

	//Function Step round 10
	public static double CalculateStepGrowth(int level , double step){
		// Builds a total where each level past 1 adds a growing multiple of step. Levels 2 to 10
		// add 1 step each, 11 to 20 add 2, 21 to 30 add 3, and so on up to 10 steps each for
		// levels 91 to 100. Level 1 gives 0, level 10 gives 9 steps, level 20 gives 29 steps and
		// level 100 gives 549 steps.
		double calculatedAbility = 0;
		// This is the first band: level minus 1, capped at 9. A level of 0 or below makes this
		// term negative, so level 0 returns minus one step.
		calculatedAbility += 0 + (step * Mathf.Min((level - 1) , 9));
		if(level >= 11){
			// Each later block adds the band's first level (2 steps here), plus 2 steps for every
			// level beyond it, found by taking level minus 1 modulo the band start. The cap at 19
			// makes the whole band count once levels pass 20. With step 5, level 12 gives 45 + 10
			// + 10 = 65.
			calculatedAbility += (2 * step) + (2 * step) * (Mathf.Min((level - 1) , 19) % 10);
		}
		if(level >= 21){
			calculatedAbility += (3 * step) + (3 * step) * (Mathf.Min((level - 1) , 29) % 20);
		}
		if(level >= 31){
			calculatedAbility += (4 * step) + (4 * step) * (Mathf.Min((level - 1) , 39) % 30);
		}
		if(level >= 41){
			calculatedAbility += (5 * step) + (5 * step) * (Mathf.Min((level - 1) , 49) % 40);
		}
		if(level >= 51){
			calculatedAbility += (6 * step) + (6 * step) * (Mathf.Min((level - 1) , 59) % 50);
		}
		if(level >= 61){
			calculatedAbility += (7 * step) + (7 * step) * (Mathf.Min((level - 1) , 69) % 60);
		}
		if(level >= 71){
			calculatedAbility += (8 * step) + (8 * step) * (Mathf.Min((level - 1) , 79) % 70);
		}
		if(level >= 81){
			calculatedAbility += (9 * step) + (9 * step) * (Mathf.Min((level - 1) , 89) % 80);
		}
		if(level >= 91){
			// The cap at 99 means levels above 100 keep returning the level 100 value, because
			// there is no further band.
			calculatedAbility += (10 * step) + (10 * step) * (Mathf.Min((level - 1) , 99) % 90);
		}
		return calculatedAbility;
	}

	//function CalculateUpgradeCost
	public static double CalculateUpgradeCost(int level){
		// Cost is 60 times a base raised to level minus 1. The base is picked by the level's band
		// of ten and applies to the whole exponent, not just to the levels inside that band. Level
		// 1 costs 60, level 2 costs 69 and level 10 costs 211. Entering a new band jumps more than
		// a normal step, because every earlier level is re-priced at the higher base.
		double calculatedCost = 0;
		if(level <= 10){
			calculatedCost = 60 * Mathf.Pow(1.15f, level - 1);
		}else if(level <= 20){
			calculatedCost = 60 * Mathf.Pow(1.152f, level - 1);
		}else if(level <= 30){
			calculatedCost = 60 * Mathf.Pow(1.154f, level - 1);
		}else if(level <= 40){
			calculatedCost = 60 * Mathf.Pow(1.156f, level - 1);
		}else if(level <= 50){
			calculatedCost = 60 * Mathf.Pow(1.158f, level - 1);
		}else if(level <= 60){
			calculatedCost = 60 * Mathf.Pow(1.160f, level - 1);
		}else if(level <= 70){
			calculatedCost = 60 * Mathf.Pow(1.162f, level - 1);
		}else if(level <= 80){
			calculatedCost = 60 * Mathf.Pow(1.164f, level - 1);
		}else if(level <= 90){
			calculatedCost = 60 * Mathf.Pow(1.166f, level - 1);
		}else{
			// Levels above 90, including those above 100, use the last base. Levels of 0 or below
			// fall into the first branch.
			calculatedCost = 60 * Mathf.Pow(1.168f, level - 1);
		}
		// Mathf.Pow works in float, so the value carries float precision before it is floored to a
		// whole number.
		calculatedCost = Mathf.Floor((float)calculatedCost);
		return calculatedCost;
	}

	//Function CalculatePlayerGrowthRate
	public static float CalculatePlayerGrowthRate(int level){
		// Integer division makes the rate rise by 0.10 per full ten levels. Levels 1 to 9 give
		// 1.0, levels 10 to 19 give 1.1, and level 25 gives 1.2.
		float rateGrowth = 1 + (0.10f * (level/10));
		return rateGrowth;
	}

	//Function CalculatePlayerGrowthRateHP
	public static float CalculatePlayerGrowthRateHP(int level){
		// Same stepping as CalculatePlayerGrowthRate but 0.30 per ten levels, so level 25 gives
		// 1.6.
		float rateGrowth = 1 + (0.30f * (level/10));
		return rateGrowth;
	}

	//Class DF_Player
	public class DF_Player{

		//Function DF_BaseHP
		public static double BaseHP(int level){
			// Linear in level: level 1 gives 100 and level 10 gives 145.
			return 100 + 5 * (level - 1);
		}

		//Function DF_BaseAttack
		public static double BaseAttack(int level){
			return 20 + 3 * (level - 1);
		}

		//Function DF_BaseEnergy
		public static double BaseEnergy(int level){
			return 20 + 1 * (level - 1);
		}

		//Function DF_MaxExp
		public static double MaxExp(int level){
			// Same banded exponential as CalculateUpgradeCost but starting at 30 instead of 60.
			// Level 1 needs 30, level 2 needs 34 and level 10 needs 105.
			double calculatedStatus = 0;
			if(level <= 10){
				calculatedStatus = 30 * Mathf.Pow(1.15f, level - 1);
			}else if(level <= 20){
				calculatedStatus = 30 * Mathf.Pow(1.152f, level - 1);
			}else if(level <= 30){
				calculatedStatus = 30 * Mathf.Pow(1.154f, level - 1);
			}else if(level <= 40){
				calculatedStatus = 30 * Mathf.Pow(1.156f, level - 1);
			}else if(level <= 50){
				calculatedStatus = 30 * Mathf.Pow(1.158f, level - 1);
			}else if(level <= 60){
				calculatedStatus = 30 * Mathf.Pow(1.160f, level - 1);
			}else if(level <= 70){
				calculatedStatus = 30 * Mathf.Pow(1.162f, level - 1);
			}else if(level <= 80){
				calculatedStatus = 30 * Mathf.Pow(1.164f, level - 1);
			}else if(level <= 90){
				calculatedStatus = 30 * Mathf.Pow(1.166f, level - 1);
			}else{
				calculatedStatus = 30 * Mathf.Pow(1.168f, level - 1);
			}
			calculatedStatus = Mathf.Floor((float)calculatedStatus);
			return calculatedStatus;
		}
	}

	//Class Class DF_PlayerAbility_HP 
	public class DF_PlayerAbility_HP{

		//Function Player Ability HP
		public static double Ability(int level){
			// HP uses a step of 5, so level 1 adds 0, level 10 adds 45 and level 11 adds 55.
			return CalculateStepGrowth(level , 5);
		}

		//Function Cost Upgrade HP
		public static double CostUpgrade(int level){
			// All three abilities share one cost curve, so upgrading any of them at a given level
			// costs the same.
			return CalculateUpgradeCost(level);
		}

	}

	//Class Class DF_PlayerAbility_Attack
	public class DF_PlayerAbility_Attack{

		//Function Player Ability Attack
		public static double Ability(int level){
			// Attack uses a step of 2, so level 10 adds 18 and level 20 adds 58.
			return CalculateStepGrowth(level , 2);
		}

		//Function Cost Upgrade Attack
		public static double CostUpgrade(int level){
			return CalculateUpgradeCost(level);
		}

	}

	//Class Class DF_PlayerAbility_Energy
	public class DF_PlayerAbility_Energy{

		//Function Player Ability Energy
		public static double Ability(int level){
			// Energy grows by a flat 1 per level instead of following the stepped curve.
			return level - 1;
		}

		//Function Cost Upgrade Energy
		public static double CostUpgrade(int level){
			return CalculateUpgradeCost(level);
		}
	}

	//Class DF_Enemy
	public class DF_Enemy{

		//Function Enemy HP
		public static double HP(int level){
			// Each band uses its own step for both the linear term and CalculateStepGrowth, which
			// applies that step to every earlier level too. The first three bands are then divided
			// by 2.5, 2 and 1.5. Level 1 gives 70 / 2.5 = 28, level 10 gives (70 + 54 + 54) / 2.5
			// = 71, and level 11 gives (70 + 70 + 77) / 2 = 108.
			double calculatedStatus = 0;
			if(level <= 10){
				calculatedStatus = 70 + (6 * (level -1)) + CalculateStepGrowth(level,6);
				calculatedStatus /= 2.5;
			}else if(level <= 20){
				calculatedStatus = 70 + (7 * (level -1)) + CalculateStepGrowth(level,7);
				calculatedStatus /= 2;
			}else if(level <= 30){
				calculatedStatus = 70 + (8 * (level -1)) + CalculateStepGrowth(level,8);
				calculatedStatus /= 1.5;
			}else if(level <= 40){
				calculatedStatus = 70 + (9 * (level -1)) + CalculateStepGrowth(level,9);
			}else if(level <= 50){
				calculatedStatus = 70 + (10 * (level -1)) + CalculateStepGrowth(level,10);
			}else if(level <= 60){
				calculatedStatus = 70 + (11 * (level -1)) + CalculateStepGrowth(level,11);
			}else if(level <= 70){
				calculatedStatus = 70 + (12 * (level -1)) + CalculateStepGrowth(level,12);
			}else if(level <= 80){
				calculatedStatus = 70 + (13 * (level -1)) + CalculateStepGrowth(level,13);
			}else if(level <= 90){
				calculatedStatus = 70 + (14 * (level -1)) + CalculateStepGrowth(level,14);
			}else if(level <= 100){
				calculatedStatus = 70 + (15 * (level -1)) + CalculateStepGrowth(level,15);
			}
			// Levels above 100 match no branch, so the result stays 0. Levels of 0 or below use
			// the first branch.
			calculatedStatus = Mathf.Floor((float)calculatedStatus);
			return calculatedStatus;
		}

		//Function Enemy Attack
		public static double Attack(int level){
			// Same band layout as HP, with a fixed linear term of 2 per level and a step that
			// rises by 0.1 per band. Level 1 gives 10 / 2.5 = 4, and level 10 gives (10 + 18 + 9)
			// / 2.5 = 14. Above level 100 the result is 0. The float step literals are widened to
			// double, so they carry float rounding.
			double calculatedStatus = 0;
			if(level <= 10){
				calculatedStatus = 10 + (2 * (level -1)) + CalculateStepGrowth(level,1);
				calculatedStatus /= 2.5;
			}else if(level <= 20){
				calculatedStatus = 10 + (2 * (level -1)) + CalculateStepGrowth(level,1.1f);
				calculatedStatus /= 2;
			}else if(level <= 30){
				calculatedStatus = 10 + (2 * (level -1)) + CalculateStepGrowth(level,1.2f);
				calculatedStatus /= 1.5;
			}else if(level <= 40){
				calculatedStatus = 10 + (2 * (level -1)) + CalculateStepGrowth(level,1.3f);
			}else if(level <= 50){
				calculatedStatus = 10 + (2 * (level -1)) + CalculateStepGrowth(level,1.4f);
			}else if(level <= 60){
				calculatedStatus = 10 + (2 * (level -1)) + CalculateStepGrowth(level,1.5f);
			}else if(level <= 70){
				calculatedStatus = 10 + (2 * (level -1)) + CalculateStepGrowth(level,1.6f);
			}else if(level <= 80){
				calculatedStatus = 10 + (2 * (level -1)) + CalculateStepGrowth(level,1.7f);
			}else if(level <= 90){
				calculatedStatus = 10 + (2 * (level -1)) + CalculateStepGrowth(level,1.8f);
			}else if(level <= 100){
				calculatedStatus = 10 + (2 * (level -1)) + CalculateStepGrowth(level,1.9f);
			}
			calculatedStatus = Mathf.Floor((float)calculatedStatus);
			return calculatedStatus;
		}

		//Function Enemy EXP
		public static double EXP(int level){
			// Banded exponential like MaxExp, starting at 5 with bases from 1.13 upward. Level 1
			// and level 2 both give 5. Unlike HP and Attack, the final else covers every level
			// above 90, so levels past 100 do not return 0.
			double calculatedStatus = 0;
			if(level <= 10){
				calculatedStatus = 5 * Mathf.Pow(1.13f, (level - 1));
			}else if(level <= 20){
				calculatedStatus = 5 * Mathf.Pow(1.132f, (level - 1));
			}else if(level <= 30){
				calculatedStatus = 5 * Mathf.Pow(1.134f, (level - 1));
			}else if(level <= 40){
				calculatedStatus = 5 * Mathf.Pow(1.136f, (level - 1));
			}else if(level <= 50){
				calculatedStatus = 5 * Mathf.Pow(1.138f, (level - 1));
			}else if(level <= 60){
				calculatedStatus = 5 * Mathf.Pow(1.140f, (level - 1));
			}else if(level <= 70){
				calculatedStatus = 5 * Mathf.Pow(1.142f, (level - 1));
			}else if(level <= 80){
				calculatedStatus = 5 * Mathf.Pow(1.144f, (level - 1));
			}else if(level <= 90){
				calculatedStatus = 5 * Mathf.Pow(1.146f, (level - 1));
			}else{
				calculatedStatus = 5 * Mathf.Pow(1.148f, (level - 1));
			}
			calculatedStatus = Mathf.Floor((float)calculatedStatus);
			return calculatedStatus;
		}

		//Function Enemy Gold
		public static double Gold(int level){
			// Same curve as EXP but starting at 6, so level 1 and level 2 both give 6. BuyGoldPack
			// takes this value at the player's current level and multiplies it to size its gold
			// rewards.
			double calculatedStatus = 0;
			if(level <= 10){
				calculatedStatus = 6 * Mathf.Pow(1.13f, (level - 1));
			}else if(level <= 20){
				calculatedStatus = 6 * Mathf.Pow(1.132f, (level - 1));
			}else if(level <= 30){
				calculatedStatus = 6 * Mathf.Pow(1.134f, (level - 1));
			}else if(level <= 40){
				calculatedStatus = 6 * Mathf.Pow(1.136f, (level - 1));
			}else if(level <= 50){
				calculatedStatus = 6 * Mathf.Pow(1.138f, (level - 1));
			}else if(level <= 60){
				calculatedStatus = 6 * Mathf.Pow(1.140f, (level - 1));
			}else if(level <= 70){
				calculatedStatus = 6 * Mathf.Pow(1.142f, (level - 1));
			}else if(level <= 80){
				calculatedStatus = 6 * Mathf.Pow(1.144f, (level - 1));
			}else if(level <= 90){
				calculatedStatus = 6 * Mathf.Pow(1.146f, (level - 1));
			}else{
				calculatedStatus = 6 * Mathf.Pow(1.148f, (level - 1));
			}
			calculatedStatus = Mathf.Floor((float)calculatedStatus);
			return calculatedStatus;
		}
	}

}
