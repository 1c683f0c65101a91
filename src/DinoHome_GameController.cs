using UnityEngine;
using System;

/// <summary>
/// Home scene's start and the EXP button's level-up. Its Awake runs before the labels' OnEnable, so
/// they show the loaded data.
/// </summary>
public class DinoHome_GameController : MonoBehaviour {

    // Event :: Awake
    void Awake()
    {
        // The offers count down from this time, read back with Convert.ToDateTime.
        if (PlayerPrefs.GetString("firstTimePlay") == string.Empty)
        {
            PlayerPrefs.SetString("firstTimePlay", DateTime.Now.ToString());
        }

        // The save is loaded once a run; later visits of the home scene keep the static state.
        if (!StaticStatus_Game.isLoadData)
        {
            Utility_SaveLoadGame.LoadData();
            StaticStatus_Game.isLoadData = true;
        }
        Utility_GameTesting.LoadDataForTesting();

        StaticStatus_Player.NowPlayer.maxExp = DinoEquationFormula.DF_Player.MaxExp(StaticStatus_Player.NowPlayer.nowLevel);
        Utility_Player.CheckExpLevelUp();
        Utility_Player.CalculatePlayerAbility("HP");
        Utility_Player.CalculatePlayerAbility("Attack");
        Utility_Player.CalculatePlayerAbility("Energy");
        Utility_ResultPlayerAbility.CalculateResultAbility();

        SetUnlockMission();
    }

    /// <summary>
    /// Opens the missions up to one past the highest cleared one.
    /// </summary>
    void SetUnlockMission()
    {
        bool[] isCleared = {
            StaticStatus_Mission.Mission_1.isCleared, StaticStatus_Mission.Mission_2.isCleared,
            StaticStatus_Mission.Mission_3.isCleared, StaticStatus_Mission.Mission_4.isCleared,
            StaticStatus_Mission.Mission_5.isCleared, StaticStatus_Mission.Mission_6.isCleared,
            StaticStatus_Mission.Mission_7.isCleared, StaticStatus_Mission.Mission_8.isCleared,
            StaticStatus_Mission.Mission_9.isCleared, StaticStatus_Mission.Mission_10.isCleared,
            StaticStatus_Mission.Mission_11.isCleared, StaticStatus_Mission.Mission_12.isCleared
        };
        StaticStatus_Mission.NowMission.nowUnlockMission = Array.LastIndexOf(isCleared, true) + 2;
    }

    // Event :: Button
    public void ExpButton_Upgrade()
    {
        // The gems buy the rest of this level's EXP, so the player goes up exactly one level.
        StaticStatus_Game.nowGem -= Utility_Player.CalculateGemRequired();
        StaticStatus_Player.NowPlayer.nowExp = StaticStatus_Player.NowPlayer.maxExp;
        Utility_Player.CheckExpLevelUp();
        Utility_ResultPlayerAbility.CalculateResultAbility();
        Utility_SaveLoadGame.SaveData();
    }

    public void ExpButton_Ultimate()
    {
        ExpButton_Upgrade();
    }
}
