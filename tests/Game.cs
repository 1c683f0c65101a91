using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The game's state is static and shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	/// <summary>A new install: no objects, no PlayerPrefs, the static state at its first values.</summary>
	public static void NewInstall()
	{
		Driver.Reset();
		StaticStatus_Game.nowGold = StaticStatus_Game.nowGem = 0;
		StaticStatus_Game.isMuteBG = StaticStatus_Game.isMuteSFX = StaticStatus_Game.isLoadData = false;
		StaticStatus_Game.dieCount = 0;
		StaticStatus_Game.valueGoldReward = 9;
		StaticStatus_Game.valueGemReward = 1;
		StaticStatus_Player.NowPlayer.nowLevel = 1;
		StaticStatus_Player.NowPlayer.nowExp = StaticStatus_Player.NowPlayer.maxExp = 0;
		StaticStatus_Player.NowPlayer.nowCharacterIndex = 0;
		StaticStatus_Player.NowPlayer.isUsingSkill = StaticStatus_Player.NowPlayer.isRunning = false;
		StaticStatus_Player.Character_1.isUnlock = true;
		StaticStatus_Player.Character_2.isUnlock = false;
		StaticStatus_Player.Ability_HP.level = StaticStatus_Player.Ability_Attack.level = StaticStatus_Player.Ability_Energy.level = 1;
		StaticStatus_Mission.NowMission.missionNumber = 1;
		StaticStatus_Mission.NowMission.minLevel = 1;
		StaticStatus_Mission.NowMission.maxLevel = 10;
		StaticStatus_Mission.NowMission.isGameEnd = StaticStatus_Mission.NowMission.isWaitStageClear = false;
		foreach (Type mission in typeof(StaticStatus_Mission).GetNestedTypes().Where(t => t.Name.StartsWith("Mission_")))
			mission.GetField("isCleared").SetValue(null, false);
		Utility_GameTesting.isTestMode = Utility_GameTesting.isLoadDataTesting = false;
		AudioListener.pause = false;
		BleedBehavior.BloodAmount = BleedBehavior.minBloodAmount = 0;
		Advertisement.isSupported = false;
	}

	/// <summary>A run: the home scene's start, then the play scene, not yet started. Enemies are
	/// at level 1 unless the test says otherwise.</summary>
	public static Scene.Play NewRun(Vector3 enemy, Vector3 boss)
	{
		NewInstall();
		new GameObject("GameController").AddComponent<DinoHome_GameController>();
		StaticStatus_Mission.NowMission.maxLevel = 1;
		return Scene.BuildPlay(enemy, boss);
	}

	public static readonly Vector3 far = new Vector3(50, 0, 50);

	/// <summary>The texts of the live copies of the template called name below the given component.</summary>
	public static string[] Copies(Component under, string name) =>
		UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.name == name + "(Clone)" && IsUnder(t.transform, under.transform)).Select(t => t.text).ToArray();

	public static int Count(string name) => GameObjectsNamed(name).Length;

	public static GameObject[] GameObjectsNamed(string name) =>
		UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name == name).ToArray();

	static bool IsUnder(Transform t, Transform root) => t != null && (t == root || IsUnder(t.parent, root));
}
