/*
 * Plays short runs of the battle scene. Game.NewRun places an enemy and a boss, and Game.far keeps
 * one of them out of the way. Each test moves the stick, presses attacks or calls Program.Attack,
 * and steps time with Driver.Frame or Driver.Run. It then checks positions, animator values,
 * damage texts, rewards, saved JSON and the scene loaded. At level 1 an attack deals 20 against
 * the enemy's 28 HP, so two attacks kill it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	/// <summary>
	/// front lies 3 units ahead, within an attack's reach. behind lies 3.5 units back, where the
	/// growl hits but an attack does not.
	/// </summary>
	static readonly Vector3 front = new Vector3(0, 0, 3), behind = new Vector3(0, 0, -3.5f);

	[Fact]
	public void Movement_JoystickWalksTheChosenModelUntilAnEnemyOrTheStageClearStopsIt()
	{
		Scene.Play play = Game.NewRun(new Vector3(0, 0, 6), Game.far);
		Driver.Frame();
		Assert.Equal("ALLOSAURUS(Clone)", play.character.myAnimator.transform.parent.name);
		play.joystick.JoystickAxis = new Vector2(0, 1);
		Driver.Run(0.1f);
		// 1.5 units in 0.1 s is 15 units a second, matching the Walk value of 15.
		Assert.Equal(1.5f, play.character.transform.position.z, 2);
		Assert.Equal(15f, play.character.myAnimator.GetFloat("Walk"));

		Driver.Run(1);
		// An enemy 6 units ahead stops the walk short of it, and Walk drops to 0.
		Assert.InRange(play.character.transform.position.z, 2.5f, 3.3f);
		Assert.Equal(0f, play.character.myAnimator.GetFloat("Walk"));

		play.enemy.transform.position = Game.far;
		StaticStatus_Mission.NowMission.isWaitStageClear = true;
		float z = play.character.transform.position.z;
		Driver.Run(0.5f);
		Assert.Equal(z, play.character.transform.position.z);
	}

	[Fact]
	public void Movement_TurnsTowardsTheStickAndLeansToTheSlope()
	{
		Scene.Play play = Game.NewRun(Game.far, Game.far);
		// The index changes before the first frame, so the model picked at start is the second
		// one.
		StaticStatus_Player.NowPlayer.nowCharacterIndex = 1;
		Driver.Frame();
		Assert.Equal("MOUNTAIN DRAGON(Clone)", play.character.myAnimator.transform.parent.name);
		Assert.Equal(-0.54f, play.character.myAnimator.transform.localPosition.y, 3);

		play.joystick.JoystickAxis = new Vector2(1, 0);
		Driver.Run(0.5f);
		Assert.InRange(play.character.transform.eulerAngles.y, 30, 180);
		Assert.True(play.character.transform.position.x > 0);

		play.joystick.JoystickAxis = new Vector2(0, 0);
		CapsuleCollider ground = Game.GameObjectsNamed("Ground")[0].GetComponent<CapsuleCollider>();
		Vector3 slope = new Vector3(0.34f, 0.94f, 0);
		// The ground capsule's centre is put 1000 units down the slope normal, tilting the ground
		// under the character. Its up must then lean within 12 degrees of that normal.
		ground.center = play.character.transform.position - slope * 1000;
		Driver.Run(1);
		Assert.InRange(Vector3.Angle(play.character.transform.up, slope), 0, 12);

		Driver.Run(4);
		play.character.myAnimator.Play("Run", 0);
		Driver.Frame();
		Assert.InRange(play.character.myAnimator.transform.parent.localPosition.y, 0.01f, 0.5f);
	}

	[Fact]
	public void Attack_HitsTheEnemyInFrontTheGrowlHitsAllAroundAndTheCharacterTurnsToTheNearest()
	{
		Scene.Play play = Game.NewRun(front, behind);
		Driver.Frame();
		Program.Attack(play);
		// One attack hits the enemy in front for 20 and misses the boss behind.
		Assert.Equal(new[] { "20" }, Game.Copies(play.enemy, "Damage_text"));
		Assert.Empty(Game.Copies(play.boss, "Damage_text"));

		play.character.GrowlButton();
		play.character.myAnimator.Play("Growl", 0);
		Driver.Run(0.5f);
		play.character.myAnimator.CrossFade("Idle", 0.2f);
		Driver.Run(0.3f);
		// The growl hits both: a second damage text on the enemy and a first one on the boss.
		Assert.Equal(2, Game.Copies(play.enemy, "Damage_text").Length);
		Assert.Single(Game.Copies(play.boss, "Damage_text"));

		play.enemy.transform.position = new Vector3(3, 0, 0);
		play.boss.transform.position = new Vector3(-5, 0, 0);
		// With the enemy 3 units away and the boss 5, the character turns to face the enemy along
		// +x.
		play.character.AttackButton();
		Assert.Equal(1f, play.character.transform.forward.x, 3);
	}

	[Fact]
	public void SkillAttack_SpendsEnergyAndEndsTheSkillWhenNoneIsLeft()
	{
		Scene.Play play = Game.NewRun(front, Game.far);
		// Enemies are set to level 20. Three skill attacks each spawn a skill effect, and the
		// fourth ends the skill.
		StaticStatus_Mission.NowMission.minLevel = StaticStatus_Mission.NowMission.maxLevel = 20;
		Driver.Frame();
		StaticStatus_Player.NowPlayer.isUsingSkill = true;
		for (int i = 0; i < 3; i++) Program.Attack(play);
		Assert.True(StaticStatus_Player.NowPlayer.isUsingSkill);
		Assert.Equal(3, Game.Count("SkillEffect_2(Clone)"));
		Program.Attack(play);
		Assert.False(StaticStatus_Player.NowPlayer.isUsingSkill);
	}

	[Fact]
	public void Enemy_DiesOnceWithItsRewardAndIsRemoved()
	{
		Scene.Play play = Game.NewRun(front, Game.far);
		Driver.Frame();
		Program.Attack(play);
		Program.Attack(play);
		// Two hits of 20 kill the 28-HP enemy, giving 6 gold and 5 experience, and its reward
		// labels show the same.
		Assert.Equal((6.0, 5.0), (StaticStatus_Game.nowGold, StaticStatus_Player.NowPlayer.nowExp));
		Transform reward = play.enemy.transform.GetChild(0).GetChild(0);
		Assert.True(reward.gameObject.activeSelf);
		Assert.Equal(("+6", "+EXP 5"), (reward.GetChild(0).GetComponent<UnityEngine.UI.Text>().text, reward.GetChild(1).GetComponent<UnityEngine.UI.Text>().text));

		// Damage to a dead enemy adds no reward. After 2 s the enemy is destroyed and compares
		// equal to null.
		play.enemy.TakeDamage(100);
		Assert.Equal((6.0, 5.0), (StaticStatus_Game.nowGold, StaticStatus_Player.NowPlayer.nowExp));
		Driver.Run(2);
		Assert.True(play.enemy == null);
	}

	[Fact]
	public void Enemy_InReachHitsTheIdlePlayerEveryTwoSeconds()
	{
		Scene.Play play = Game.NewRun(front, Game.far);
		// The first hit lands between 1.9 and 2.1 s and deals 4, the level-1 enemy attack; blood
		// builds with each hit.
		Driver.Run(1.9f);
		Assert.Empty(Game.Copies(play.character, "Damage_text"));
		Driver.Run(0.2f);
		Assert.Equal(new[] { "4" }, Game.Copies(play.character, "Damage_text"));
		Assert.True(BleedBehavior.BloodAmount > 0);
		Driver.Run(2);
		Assert.True(BleedBehavior.BloodAmount > 1.2f);
	}

	[Fact]
	public void Boss_DeathGivesGemsClearsTheMissionStopsThePlayerAndStartsTheStageClear()
	{
		Scene.Play play = Game.NewRun(Game.far, front);
		StaticStatus_Mission.NowMission.missionNumber = 2;
		// Gems are bought first, so the boss's reward shows on top of them: 7001 after the kill,
		// with +1 on its label.
		Utility_BuyItem.BuyGemPack("pack_6");
		Driver.Frame();
		Program.Attack(play);
		Program.Attack(play);
		Assert.Equal((7001.0, 5.0), (StaticStatus_Game.nowGem, StaticStatus_Player.NowPlayer.nowExp));
		Assert.Equal("+1", play.boss.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
		Assert.True(StaticStatus_Mission.Mission_2.isCleared && !StaticStatus_Mission.Mission_1.isCleared);
		Assert.True(StaticStatus_Mission.NowMission.isWaitStageClear);

		Driver.Run(2);
		Assert.True(play.specialEffect.specialEffect_StageClear.activeSelf);
		Assert.True(play.boss == null);
		Assert.Contains("\"isClearedMission_2\":true", PlayerPrefs.GetString(Utility_SaveLoadGame.saveKey));
		// Ten seconds after the kill the home scene is loaded, with no death counted.
		Driver.Run(8);
		Assert.Equal("DinoSimulator_Home", Application.loadedLevelName);
		Assert.Equal(0, StaticStatus_Game.dieCount);
	}

	[Fact]
	public void PlayerStatus_AKillsExpLevelsUpWithTheEffect()
	{
		Scene.Play play = Game.NewRun(front, Game.far);
		StaticStatus_Player.NowPlayer.nowExp = 26;
		Driver.Frame();
		Program.Attack(play);
		Program.Attack(play);
		Assert.Equal((2, 1.0), (StaticStatus_Player.NowPlayer.nowLevel, StaticStatus_Player.NowPlayer.nowExp));
		Assert.Equal(23.0, StaticStatus_ResultPlayerAbility.resultAttack);
		Assert.Equal(1, Game.Count("LevelUp_text(Clone)"));
		Assert.Equal(1, Game.Count("LevelUpEffect(Clone)"));
	}

	[Fact]
	public void PlayerStatus_DeathStartsTheGameOverWhichSavesAndGoesHome()
	{
		Scene.Play play = Game.NewRun(front, Game.far);
		// With 6 HP, two hits of 4 at about 2 and 4 s kill the character before 4.1 s.
		StaticStatus_ResultPlayerAbility.resultHP = 6;
		StaticStatus_Game.nowGold = 7;
		Driver.Run(4.1f);
		Assert.True(StaticStatus_Mission.NowMission.isGameEnd);
		Assert.Equal(1, Game.Count("DieBloodEffect(Clone)"));
		Assert.True(play.specialEffect.specialEffect_GameOver.activeSelf);
		Assert.False(play.specialEffect.camera_Main.enabled || play.specialEffect.canvas_UI.activeSelf);
		Assert.True(play.specialEffect.BGSound.isPlaying && !play.specialEffect.BGSound.loop);
		Assert.Contains("\"nowGold\":7", PlayerPrefs.GetString(Utility_SaveLoadGame.saveKey));

		// By 8.1 s the damage texts are gone, the end camera sits at (3, 2, 3) and StageFail is
		// set.
		Driver.Run(4);
		Assert.Empty(Game.Copies(play.character, "Damage_text"));
		Transform endCamera = play.specialEffect.specialEffect_GameOver.transform.GetChild(0);
		Assert.Equal(new Vector3(3, 2, 3).ToString(), endCamera.localPosition.ToString());
		Assert.True(play.specialEffect.specialEffect_GameOver.transform.GetChild(3).GetChild(0).GetComponent<Animator>().GetBool("StageFail"));

		// The death is counted by 11.1 s, but the home scene loads only by 12.1 s, with the fade
		// image still showing.
		Driver.Run(3);
		Assert.Equal(1, StaticStatus_Game.dieCount);
		Assert.Equal("", Application.loadedLevelName);
		Driver.Run(1);
		Assert.Equal("DinoSimulator_Home", Application.loadedLevelName);
		Assert.True(Game.GameObjectsNamed("Fade")[0].GetComponent<UnityEngine.UI.Image>().color.a > 0);
	}

	[Fact]
	public void Camera_ShakesCirclesBleedsAndPassesShakesToTheShakeAsset()
	{
		Scene.Play play = Game.NewRun(Game.far, Game.far);
		Driver.Frame();
		Transform rig = play.cameraEffect.transform.parent;
		Vector3 rest = rig.localPosition;
		// A shake moves the rig more than 0.1 within 0.1 s, and after 5 s the rig is almost back
		// at rest.
		play.cameraEffect.Shake(new Vector3(1, 1, 1), 2);
		Driver.Run(0.1f);
		Assert.True(Vector3.Distance(rig.localPosition, rest) > 0.1f);
		Driver.Run(5);
		Assert.True(Vector3.Distance(rig.localPosition, rest) < 0.02f);

		play.cameraEffect.StartMoveCameraCircle();
		Driver.Frame();
		Vector3 circle = play.cameraEffect.transform.localPosition;
		// Circling puts the camera 0.4 from the rig's centre, measured in x and y.
		Assert.Equal(0.4f, new Vector3(circle.x, circle.y, 0).magnitude, 3);

		StaticDinoPlay_CameraBloodEffect.ShowBloodEffect();
		Assert.Equal(0.6f, BleedBehavior.BloodAmount, 3);
		Assert.Equal(0.1f, BleedBehavior.minBloodAmount, 3);

		var shake = play.cameraShake.GetComponent<Thinksquirrel.CShake.CameraShake>();
		play.cameraShake.ShakeSkill_1();
		// The first skill gives one shake of 0.025. The second adds 25 more, the last of them
		// 0.004.
		Assert.Equal((1, 0.025f), (shake.shakeCount, shake.lastMagnitude));
		play.cameraShake.ShakeSkill_2();
		Driver.Run(6);
		Assert.Equal((26, 0.004f), (shake.shakeCount, shake.lastMagnitude));
	}

	[Fact]
	public void SmallParts_RewardFloatsUiFacesTheCameraStageClearGrowlsThriceAndTheFallShakes()
	{
		Scene.Play play = Game.NewRun(front, Game.far);
		Driver.Frame();
		Transform reward = play.enemy.transform.GetChild(0).GetChild(0);
		reward.gameObject.SetActive(true);
		Driver.Run(1);
		// The shown reward floats up to 1 in one second, and the enemy's UI is tilted 30 degrees.
		Assert.Equal(1f, reward.localPosition.y, 3);
		Assert.Equal(30f, play.enemy.transform.GetChild(0).eulerAngles.x, 3);

		GameObject stageClear = play.specialEffect.specialEffect_StageClear;
		stageClear.SetActive(true);
		Driver.Frame();
		var footStep = play.footStep;
		footStep.PlayFootStep();
		Assert.Equal(1, Game.Count("One shot audio"));
		// One-shot sounds are counted as live objects each frame, so the test relies on each being
		// gone a frame later. Five calls play the growl three times.
		Driver.Frame();
		int played = 0;
		for (int i = 0; i < 5; i++)
		{
			footStep.PlaySoundStageClear();
			played += Game.Count("One shot audio");
			Driver.Frame();
		}
		Assert.Equal(3, played);

		Transform pivot = stageClear.transform.GetChild(0).GetChild(0);
		footStep.GetComponent<DinoPlay_SpecialEffect_Model>().FallEffect();
		Driver.Run(0.1f);
		Assert.True(pivot.localPosition.y != 0);
	}
}
