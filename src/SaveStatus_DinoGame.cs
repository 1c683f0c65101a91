/*
 * A plain serializable record of the values a save holds: currency, selected character, level and
 * experience, two character unlocks, three ability levels and a cleared flag for each of twelve
 * missions. It has no logic.
 */
using UnityEngine;

[System.Serializable]
public class SaveStatus_DinoGame {
    /// <summary>
    /// Gold and gems use double, like StaticStatus_Game.nowGold and nowGem.
    /// </summary>
    public double nowGold;
    public double nowGem;

    public int nowCharacterIndex;
    public int nowLevel;
    public double nowExp;

    public bool isUnlockCharacter_1;
    public bool isUnlockCharacter_2;

    public int abilityHP_level;
    public int abilityAttack_level;
    public int abilityEnergy_level;

    public bool isClearedMission_1;
    public bool isClearedMission_2;
    public bool isClearedMission_3;
    public bool isClearedMission_4;
    public bool isClearedMission_5;
    public bool isClearedMission_6;
    public bool isClearedMission_7;
    public bool isClearedMission_8;
    public bool isClearedMission_9;
    public bool isClearedMission_10;
    public bool isClearedMission_11;
    public bool isClearedMission_12;
}
