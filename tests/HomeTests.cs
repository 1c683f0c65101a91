/*
 * Checks the home scene and the progress code under it: upgrading and levelling, save and load,
 * mission buttons, timed and one-off shop entries, purchases, settings and the test-mode preset.
 * Each test resets the shared state with Game.NewInstall, sets the values the scene should start
 * from, builds it with Scene.BuildHome and moves time with Driver.Frame or Driver.Run. It then
 * reads back labels, active flags, static fields and PlayerPrefs. A second build in the same test
 * checks what a later start keeps and what it loads again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests
{
	/// <summary>
	/// Level and gems are set after the reset but before the build, so start-up reads them. The
	/// frame lets Start and the first updates run before any label is read.
	/// </summary>
	static Scene.Home Home(int level = 1, double gems = 0)
	{
		Game.NewInstall();
		StaticStatus_Player.NowPlayer.nowLevel = level;
		StaticStatus_Game.nowGem = gems;
		Scene.Home home = Scene.BuildHome();
		Driver.Frame();
		return home;
	}

	/// <summary>
	/// The price text is on the first child of the upgrade button's first child.
	/// </summary>
	static string Price(Scene.Home home) =>
		home.expLabel.Upgrade_button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text;

	/// <summary>
	/// Turning the object off and on runs its scripts' OnDisable and then OnEnable, so a panel that
	/// fills itself in on enable shows changes made since it was built.
	/// </summary>
	static void Reenable(MonoBehaviour label)
	{
		label.gameObject.SetActive(false);
		label.gameObject.SetActive(true);
	}

	[Fact]
	public void ExpPanel_UpgradeButtonLevelsUpFillsTheBarAndRefreshesTheLabel()
	{
		Scene.Home home = Home();
		// A new install shows a level-1 price of 0, so the press below succeeds without gems.
		Assert.Equal(("LV. 1", "EXP : 0.00%", "0"), (home.expLabel.ShowLv_text.text, home.expLabel.ShowExp_text.text, Price(home)));

		home.expLabel.Upgrade_Button();
		// 0.2 s after the press the bar is part filled and the label still says level 1; by 0.7 s
		// the level is 2 and saved.
		Driver.Run(0.2f);
		Assert.InRange(home.expLabel.Exp_fill.transform.localScale.x, 0.1f, 0.9f);
		Assert.Equal("LV. 1", home.expLabel.ShowLv_text.text);
		Driver.Run(0.5f);

		Assert.Equal("LV. 2", home.expLabel.ShowLv_text.text);
		Assert.Equal(2, JsonUtility.FromJson<SaveStatus_DinoGame>(PlayerPrefs.GetString(Utility_SaveLoadGame.saveKey)).nowLevel);
		Assert.Equal(1, Game.Count("UpgradeEffect(Clone)"));
	}

	[Fact]
	public void ExpPanel_PaysTheBandsPriceRefusesWhenShortAndEndsAtMax()
	{
		// At level 10 the price is 200, and 199 gems are too few, so neither value changes.
		Scene.Home home = Home(10, 199);
		Assert.Equal("200", Price(home));
		home.expLabel.Upgrade_Button();
		Driver.Run(1);
		Assert.Equal((10, 199.0), (StaticStatus_Player.NowPlayer.nowLevel, StaticStatus_Game.nowGem));

		// From level 99 with 1000 gems one press reaches level 100 and leaves 400, a price of 600.
		// At the top level the panel shows MAX, hides the button and shows Medel.
		home = Home(99, 1000);
		home.expLabel.Upgrade_Button();
		Driver.Run(1);
		Assert.Equal((100, 400.0), (StaticStatus_Player.NowPlayer.nowLevel, StaticStatus_Game.nowGem));
		Assert.Equal(1, Game.Count("UltimateEffect(Clone)"));
		Assert.Equal(("LV. 100", "EXP : MAX"), (home.expLabel.ShowLv_text.text, home.expLabel.ShowExp_text.text));
		Assert.False(home.expLabel.Upgrade_button.activeSelf);
		Assert.True(home.expLabel.Medel.activeSelf);
	}

	[Fact]
	public void LevelUp_TakesEachLevelsMaxExpStopsAtMaxAndSetsTheBaseStatus()
	{
		Game.NewInstall();
		StaticStatus_Player.NowPlayer.maxExp = DinoEquationFormula.DF_Player.MaxExp(1);
		// NewInstall left maxExp at 0, so level 1's value was set first. With 74 experience, 30
		// raises level 1 to 2 and 34 raises level 2 to 3, leaving 10 against level 3's 39.
		StaticStatus_Player.NowPlayer.nowExp = 30 + 34 + 10;
		Utility_Player.CheckExpLevelUp();
		Assert.Equal((3, 10.0, 39.0), (StaticStatus_Player.NowPlayer.nowLevel, StaticStatus_Player.NowPlayer.nowExp, StaticStatus_Player.NowPlayer.maxExp));
		Assert.Equal((110.0, 26.0, 22.0), (StaticStatus_Player.NowPlayer.baseHP, StaticStatus_Player.NowPlayer.baseAttack, StaticStatus_Player.NowPlayer.baseEnergy));

		// 1e12 experience is far past what all levels need, and the level stops at 100.
		StaticStatus_Player.NowPlayer.nowExp = 1e12;
		Utility_Player.CheckExpLevelUp();
		Assert.Equal(100, StaticStatus_Player.NowPlayer.nowLevel);
	}

	[Fact]
	public void Progress_SaveThenLoadGivesBackEveryField()
	{
		Game.NewInstall();
		// Each saved field gets a value unlike its new-install one, so a lost or swapped field
		// shows after the reload.
		StaticStatus_Game.nowGold = 12;
		StaticStatus_Game.nowGem = 34;
		StaticStatus_Player.NowPlayer.nowCharacterIndex = 1;
		StaticStatus_Player.NowPlayer.nowLevel = 7;
		StaticStatus_Player.NowPlayer.nowExp = 5;
		StaticStatus_Player.Character_1.isUnlock = false;
		StaticStatus_Player.Character_2.isUnlock = true;
		StaticStatus_Player.Ability_HP.level = 2;
		StaticStatus_Player.Ability_Attack.level = 3;
		StaticStatus_Player.Ability_Energy.level = 4;
		StaticStatus_Mission.Mission_1.isCleared = StaticStatus_Mission.Mission_12.isCleared = true;
		Utility_SaveLoadGame.SaveData();
		string saved = PlayerPrefs.GetString(Utility_SaveLoadGame.saveKey);

		Game.NewInstall();
		Utility_SaveLoadGame.LoadData();
		Assert.Equal(1, StaticStatus_Player.NowPlayer.nowLevel);

		// Loading the saved string and saving again must give back the very same string.
		PlayerPrefs.SetString(Utility_SaveLoadGame.saveKey, saved);
		Utility_SaveLoadGame.LoadData();
		Utility_SaveLoadGame.SaveData();
		Assert.Equal(saved, PlayerPrefs.GetString(Utility_SaveLoadGame.saveKey));
		Assert.Equal((12.0, 34.0, 1, 7, 5.0), (StaticStatus_Game.nowGold, StaticStatus_Game.nowGem,
			StaticStatus_Player.NowPlayer.nowCharacterIndex, StaticStatus_Player.NowPlayer.nowLevel, StaticStatus_Player.NowPlayer.nowExp));
		Assert.Equal((false, true, 2, 3, 4), (StaticStatus_Player.Character_1.isUnlock, StaticStatus_Player.Character_2.isUnlock,
			StaticStatus_Player.Ability_HP.level, StaticStatus_Player.Ability_Attack.level, StaticStatus_Player.Ability_Energy.level));
		Assert.True(StaticStatus_Mission.Mission_1.isCleared && StaticStatus_Mission.Mission_12.isCleared && !StaticStatus_Mission.Mission_2.isCleared);
	}

	[Fact]
	public void Progress_HomeStartStampsTheFirstPlayOnceLoadsOnceARunAndOpensMissions()
	{
		Home();
		DateTime stamp = Convert.ToDateTime(PlayerPrefs.GetString("firstTimePlay"));
		Assert.InRange((DateTime.Now - stamp).TotalMinutes, 0, 1);
		Assert.Equal(1, StaticStatus_Mission.NowMission.nowUnlockMission);

		// Mission 3 is cleared in the save but not in memory, so the builds below show whether the
		// save is read.
		StaticStatus_Mission.Mission_3.isCleared = true;
		Utility_SaveLoadGame.SaveData();
		StaticStatus_Mission.Mission_3.isCleared = false;
		PlayerPrefs.SetString("firstTimePlay", "2026-01-01 10:00:00");
		// With isLoadData left set by the first start, this build reads no save and keeps the
		// stamp written in between.
		Scene.BuildHome();
		Assert.Equal("2026-01-01 10:00:00", PlayerPrefs.GetString("firstTimePlay"));
		Assert.Equal(1, StaticStatus_Mission.NowMission.nowUnlockMission);

		// Once isLoadData is cleared the save is read, and mission 3 being cleared opens mission
		// 4.
		StaticStatus_Game.isLoadData = false;
		Scene.BuildHome();
		Assert.Equal(4, StaticStatus_Mission.NowMission.nowUnlockMission);
	}

	[Fact]
	public void Missions_ShowLockedOpenAndCleared()
	{
		Scene.Home home = Home();
		Assert.True(home.missions[0].select_button.activeSelf && !home.missions[0].clear_text.activeSelf);
		Assert.True(home.missions[1].lock_text.activeSelf && home.missions[1].lock_button.activeSelf && !home.missions[1].select_button.activeSelf);
		Assert.Equal(0f, home.missions[1].icon_pic.color.r);

		Game.NewInstall();
		// NewInstall cleared isLoadData, so this build reads the hand-written save with mission 1
		// cleared. The icon's red channel goes from 0 when locked to 1 when open.
		PlayerPrefs.SetString(Utility_SaveLoadGame.saveKey, JsonUtility.ToJson(new SaveStatus_DinoGame { nowLevel = 1, isClearedMission_1 = true }));
		home = Scene.BuildHome();
		Assert.True(home.missions[0].clear_text.activeSelf && home.missions[0].select_button.activeSelf);
		Assert.True(home.missions[1].select_button.activeSelf && !home.missions[1].lock_text.activeSelf);
		Assert.Equal(1f, home.missions[1].icon_pic.color.r);
	}

	[Fact]
	public void FreeItem_CountsDownFromTheFirstPlayAndStaysExpired()
	{
		Game.NewInstall();
		// First play ten minutes ago leaves 20 of the item's 30 minutes. The pattern allows for
		// the half second that has run.
		PlayerPrefs.SetString("firstTimePlay", DateTime.Now.AddMinutes(-10).ToString());
		Scene.Home home = Scene.BuildHome();
		Driver.Run(0.5f);
		Assert.Matches("^00:(19:5[0-9]|20:00)$", home.freeItem.countTime_text.text);

		home.freeItem.OpenFreeItem();
		Assert.True(home.freeItem.freeItem.activeSelf);
		home.freeItem.CloseButton();
		Assert.False(home.freeItem.freeItem.activeSelf);

		// 31 minutes after first play the panel stays shut and the expired flag is stored as 1.
		PlayerPrefs.SetString("firstTimePlay", DateTime.Now.AddMinutes(-31).ToString());
		home.freeItem.OpenFreeItem();
		Assert.False(home.freeItem.freeItem.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("expiredFreeItems"));
	}

	[Fact]
	public void ExtraPack_NormalExpiredAndSoldOut()
	{
		Game.NewInstall();
		PlayerPrefs.SetString("firstTimePlay", DateTime.Now.ToString());
		Scene.Home home = Scene.BuildHome();
		var pack = home.extraPack;
		Assert.Matches("^00:(59:5[0-9]|60:00)$", pack.countTime_text.text);
		Assert.True(pack.Normal.activeSelf);
		Driver.Run(2, 0.5f);
		// Two seconds of driven time must take the 60-minute clock below 59:58.
		Assert.Matches("^00:59:5[0-7]$", pack.countTime_text.text);

		PlayerPrefs.SetString("firstTimePlay", DateTime.Now.AddMinutes(-61).ToString());
		Reenable(pack);
		Assert.Equal(("EXPIRED", "00:00:00"), (pack.buttonShow_text.text, pack.countTime_text.text));
		Assert.True(pack.Expired.activeSelf && !pack.Normal.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("expiredExtra_1"));

		// Buying the pack after it expired turns it to SOLD OUT, in place of the expired state.
		Utility_BuyItem.BuyGemPack("packExtra_1");
		Reenable(pack);
		Assert.Equal("SOLD OUT", pack.buttonShow_text.text);
		Assert.True(pack.SoldOut.activeSelf && !pack.Expired.activeSelf);
	}

	[Fact]
	public void OneOffEntries_SellOutOnceBought()
	{
		Scene.Home home = Home();
		Assert.False(home.ultimateCharacter.SoldOut.activeSelf || home.removeAds.SoldOut.activeSelf);

		Utility_BuyItem.BuyGemPack("ultimateCharacter");
		Reenable(home.ultimateCharacter);
		Reenable(home.removeAds);
		Assert.True(home.ultimateCharacter.SoldOut.activeSelf);
		Assert.False(home.removeAds.SoldOut.activeSelf);

		Utility_BuyItem.BuyGemPack("removeAds");
		Reenable(home.removeAds);
		Assert.Equal("SOLD OUT", home.removeAds.buttonShow_text.text);
	}

	[Fact]
	public void MiniGem_AChangeOfGemsSpawnsTheEffect()
	{
		Scene.Home home = Home(1, 5);
		Assert.Equal("5", home.miniGem.showMiniGem_text.text);
		Driver.Frame();
		Assert.Equal(0, Game.Count("MiniGemEffect(Clone)"));

		// Buying a pack changes the gem count, which spawns one effect within two frames; 1.1 s
		// later it is gone.
		Utility_BuyItem.BuyGemPack("pack_1");
		Driver.Frame();
		Driver.Frame();
		Assert.Equal(1, Game.Count("MiniGemEffect(Clone)"));
		Driver.Run(1.1f);
		Assert.Equal(0, Game.Count("MiniGemEffect(Clone)"));
	}

	[Fact]
	public void Settings_TogglesAreSavedRestoredAndLinksOpen()
	{
		Scene.Home home = Home();
		// Each toggle is turned off before its handler runs, as the UI would do. Both choices are
		// then stored as 1 and the background sound is muted.
		home.settings.toggle_BG.isOn = false;
		home.settings.CheckBG_Toggle(false);
		home.settings.toggle_SFX.isOn = false;
		home.settings.CheckSFX_Toggle(false);
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("MuteBG"), PlayerPrefs.GetInt("isMuteSFX")));
		Assert.True(home.settings.BG_sound.mute && AudioListener.pause);

		// The flags are cleared first, so the rebuild can only restore them from PlayerPrefs.
		StaticStatus_Game.isMuteBG = StaticStatus_Game.isMuteSFX = false;
		home = Scene.BuildHome();
		Assert.False(home.settings.toggle_BG.isOn || home.settings.toggle_SFX.isOn);
		Assert.True(StaticStatus_Game.isMuteBG && home.settings.BG_sound.mute && home.settings.BG_sound.ignoreListenerPause);

		home.settings.Rate_Button();
		Assert.Equal(StaticWord.androidMarket, Application.openedURL);
		home.settings.MoreGames_Button();
		Assert.StartsWith("market://search", Application.openedURL);
	}

	[Fact]
	public void Purchases_CreditGemsExtraPacksOneOffsAndGoldForGems()
	{
		Game.NewInstall();
		Utility_BuyItem.BuyGemPack("pack_1");
		Utility_BuyItem.BuyGemPack("packExtra_2");
		Assert.Equal(2080.0, StaticStatus_Game.nowGem);
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("buyExtra_1"), PlayerPrefs.GetInt("buyExtra_2")));

		// At level 10 the first gold pack costs 40 gems and gives 360 gold: 2080 − 40 = 2040.
		StaticStatus_Player.NowPlayer.nowLevel = 10;
		Utility_BuyItem.BuyGoldPack("moreGold_pack1");
		Assert.Equal((2040.0, 360.0), (StaticStatus_Game.nowGem, StaticStatus_Game.nowGold));

		// Ids that do not match exactly, even by case alone, change nothing.
		Utility_BuyItem.BuyGemPack("Pack_1");
		Utility_BuyItem.BuyGoldPack("moreGold_pack9");
		Assert.Equal((2040.0, 360.0), (StaticStatus_Game.nowGem, StaticStatus_Game.nowGold));
	}

	[Fact]
	public void TestModePreset_RunsOnlyInTestModeAndOnce()
	{
		Home();
		Assert.Equal(1, StaticStatus_Player.NowPlayer.nowLevel);

		Game.NewInstall();
		// Outside test mode the level stayed 1. In test mode the build sets level 10, gems 0 over
		// the 50 given, and unlocks up to mission 13.
		Utility_GameTesting.isTestMode = true;
		StaticStatus_Game.nowGem = 50;
		Scene.BuildHome();
		Assert.Equal((10, 0.0, 13), (StaticStatus_Player.NowPlayer.nowLevel, StaticStatus_Game.nowGem, StaticStatus_Mission.NowMission.nowUnlockMission));
		Assert.Equal(DinoEquationFormula.DF_Player.MaxExp(10), StaticStatus_Player.NowPlayer.maxExp);
		Assert.Equal(145.0 * 1.3f, StaticStatus_ResultPlayerAbility.resultHP, 3);

		// A second call keeps level 11, so the preset is applied only once.
		StaticStatus_Player.NowPlayer.nowLevel = 11;
		Utility_GameTesting.LoadDataForTesting();
		Assert.Equal(11, StaticStatus_Player.NowPlayer.nowLevel);
	}
}
