/*
 * Static game state shared across scenes: currency, the two mute flags, a load flag, a death count
 * and three reward values.
 */
using UnityEngine;

public class StaticStatus_Game : MonoBehaviour {

    public static double nowGold;
    public static double nowGem;

    public static bool isMuteBG;
    public static bool isMuteSFX;
    public static bool isLoadData;

    public static int dieCount;
    
    public static double valueGoldLevelPlayer = 9;
    public static double valueGoldReward = 9;
    public static double valueGemReward = 1;
}
