/*
 * Seeds the static game, player and mission state with a fixed starting setup for testing, and
 * does so only once. It returns at once unless isTestMode is true and the data has not already
 * been loaded.
 */
using UnityEngine;

public class Utility_GameTesting {
	/// <summary>
	/// Set at the end of LoadDataForTesting so that later calls return early. Nothing in this class
	/// resets it.
	/// </summary>
	public static bool isLoadDataTesting;

	public static bool isTestMode = false;
	public static void LoadDataForTesting(){

		if(!isTestMode || isLoadDataTesting){
			return;
		}

		//**** SHOW START DATA GAME ****

		//Gold & Gem
		StaticStatus_Game.nowGem = 0; //Gem start 0
		StaticStatus_Game.nowGold = 0; //Gold start 0

		//Character
		StaticStatus_Player.NowPlayer.nowCharacterIndex = 0; //Dino(index 0)
		
		//Player Level & Exp
		StaticStatus_Player.NowPlayer.nowLevel = 10; //player level 10
		StaticStatus_Player.NowPlayer.nowExp = 0; //player exp 0
		// maxExp is computed from the level just set, so level 10 gives 105. It is filled in
		// before Utility_Player.CheckExpLevelUp is called.
		StaticStatus_Player.NowPlayer.maxExp = DinoEquationFormula.DF_Player.MaxExp(StaticStatus_Player.NowPlayer.nowLevel);
		Utility_Player.CheckExpLevelUp();

		//Player Ability Status - HP
		StaticStatus_Player.Ability_HP.level = 1;
		// Each ability level is set before CalculatePlayerAbility is called with that ability's
		// name string.
		Utility_Player.CalculatePlayerAbility("HP");
		//Player Ability Status - Attack
		StaticStatus_Player.Ability_Attack.level = 1;
		Utility_Player.CalculatePlayerAbility("Attack");
		//Player Ability Status - Energy
		StaticStatus_Player.Ability_Energy.level = 1;
		Utility_Player.CalculatePlayerAbility("Energy");

		// The combined result is calculated only after all three abilities have been recalculated.
		Utility_ResultPlayerAbility.CalculateResultAbility();


		// Marks missions 1 through 12 as cleared.
		StaticStatus_Mission.Mission_1.isCleared = true;
		StaticStatus_Mission.Mission_2.isCleared = true;
		StaticStatus_Mission.Mission_3.isCleared = true;
		StaticStatus_Mission.Mission_4.isCleared = true;
		StaticStatus_Mission.Mission_5.isCleared = true;
		StaticStatus_Mission.Mission_6.isCleared = true;
		StaticStatus_Mission.Mission_7.isCleared = true;
		StaticStatus_Mission.Mission_8.isCleared = true;
		StaticStatus_Mission.Mission_9.isCleared = true;
		StaticStatus_Mission.Mission_10.isCleared = true;
		StaticStatus_Mission.Mission_11.isCleared = true;
		StaticStatus_Mission.Mission_12.isCleared = true;

		// Set last, so the guard blocks repeat calls only after a full load has completed.
		isLoadDataTesting = true;
	
	}
}
