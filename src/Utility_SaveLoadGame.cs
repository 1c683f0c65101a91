/*
 * Copies the game's progress between the static status classes and one JSON record kept in
 * PlayerPrefs. SaveData fills a SaveStatus_DinoGame with gold, gems, character choice and unlocks,
 * level, EXP, three ability levels and twelve mission flags; LoadData writes those same fields
 * back. Values derived from them, such as maxExp, the base stats and the ability amounts, are not
 * stored, so they keep whatever they held until recomputed from the loaded levels.
 */
using UnityEngine;

public class Utility_SaveLoadGame : MonoBehaviour {

	// The whole save is one JSON string under this PlayerPrefs key.
	public static string saveKey = "SaveStatus_DinoGame";

	//Function SaveData
	public static void SaveData(){
		// Any field added to SaveStatus_DinoGame has to be set here and read back in LoadData, or
		// it saves and loads as its default.
		SaveStatus_DinoGame save = new SaveStatus_DinoGame();
		save.nowGold = StaticStatus_Game.nowGold;
		save.nowGem = StaticStatus_Game.nowGem;
		save.nowCharacterIndex = StaticStatus_Player.NowPlayer.nowCharacterIndex;
		save.nowLevel = StaticStatus_Player.NowPlayer.nowLevel;
		save.nowExp = StaticStatus_Player.NowPlayer.nowExp;
		save.isUnlockCharacter_1 = StaticStatus_Player.Character_1.isUnlock;
		save.isUnlockCharacter_2 = StaticStatus_Player.Character_2.isUnlock;
		save.abilityHP_level = StaticStatus_Player.Ability_HP.level;
		save.abilityAttack_level = StaticStatus_Player.Ability_Attack.level;
		save.abilityEnergy_level = StaticStatus_Player.Ability_Energy.level;
		save.isClearedMission_1 = StaticStatus_Mission.Mission_1.isCleared;
		save.isClearedMission_2 = StaticStatus_Mission.Mission_2.isCleared;
		save.isClearedMission_3 = StaticStatus_Mission.Mission_3.isCleared;
		save.isClearedMission_4 = StaticStatus_Mission.Mission_4.isCleared;
		save.isClearedMission_5 = StaticStatus_Mission.Mission_5.isCleared;
		save.isClearedMission_6 = StaticStatus_Mission.Mission_6.isCleared;
		save.isClearedMission_7 = StaticStatus_Mission.Mission_7.isCleared;
		save.isClearedMission_8 = StaticStatus_Mission.Mission_8.isCleared;
		save.isClearedMission_9 = StaticStatus_Mission.Mission_9.isCleared;
		save.isClearedMission_10 = StaticStatus_Mission.Mission_10.isCleared;
		save.isClearedMission_11 = StaticStatus_Mission.Mission_11.isCleared;
		save.isClearedMission_12 = StaticStatus_Mission.Mission_12.isCleared;
		// SetString replaces the previous save as a whole; nothing from it is merged.
		PlayerPrefs.SetString(saveKey, JsonUtility.ToJson(save));
	}

	//Function LoadData
	public static void LoadData(){
		// With nothing saved yet the static defaults stay.
		if(PlayerPrefs.GetString(saveKey) == string.Empty){
			return;
		}
		// The key is read a second time here; a field absent from the stored JSON keeps the
		// default that SaveStatus_DinoGame gives it.
		SaveStatus_DinoGame save = JsonUtility.FromJson<SaveStatus_DinoGame>(PlayerPrefs.GetString(saveKey));
		StaticStatus_Game.nowGold = save.nowGold;
		StaticStatus_Game.nowGem = save.nowGem;
		StaticStatus_Player.NowPlayer.nowCharacterIndex = save.nowCharacterIndex;
		// Only level and EXP come back; maxExp and the base stats keep their current values until
		// code such as CheckExpLevelUp recomputes them from nowLevel.
		StaticStatus_Player.NowPlayer.nowLevel = save.nowLevel;
		StaticStatus_Player.NowPlayer.nowExp = save.nowExp;
		StaticStatus_Player.Character_1.isUnlock = save.isUnlockCharacter_1;
		StaticStatus_Player.Character_2.isUnlock = save.isUnlockCharacter_2;
		// Only the ability levels are stored; CalculatePlayerAbility must be called for each type
		// to rebuild nowAbility, nextAbility and costUpgrade from them.
		StaticStatus_Player.Ability_HP.level = save.abilityHP_level;
		StaticStatus_Player.Ability_Attack.level = save.abilityAttack_level;
		StaticStatus_Player.Ability_Energy.level = save.abilityEnergy_level;
		StaticStatus_Mission.Mission_1.isCleared = save.isClearedMission_1;
		StaticStatus_Mission.Mission_2.isCleared = save.isClearedMission_2;
		StaticStatus_Mission.Mission_3.isCleared = save.isClearedMission_3;
		StaticStatus_Mission.Mission_4.isCleared = save.isClearedMission_4;
		StaticStatus_Mission.Mission_5.isCleared = save.isClearedMission_5;
		StaticStatus_Mission.Mission_6.isCleared = save.isClearedMission_6;
		StaticStatus_Mission.Mission_7.isCleared = save.isClearedMission_7;
		StaticStatus_Mission.Mission_8.isCleared = save.isClearedMission_8;
		StaticStatus_Mission.Mission_9.isCleared = save.isClearedMission_9;
		StaticStatus_Mission.Mission_10.isCleared = save.isClearedMission_10;
		StaticStatus_Mission.Mission_11.isCleared = save.isClearedMission_11;
		StaticStatus_Mission.Mission_12.isCleared = save.isClearedMission_12;
	}
}
