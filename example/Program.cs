// The start. Unity loads a scene, creates its objects and calls the scripts; here that part is
// played over the stand-in in stubs/: Scene builds in code the objects each scene would hold, with
// the fields wired as the scene would and blank art, and Main runs frames and presses the buttons
// and fires the animation events that a player and the animator would.
using System;
using System.Linq;
using Thinksquirrel.CShake;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Home runs first because its game controller's Awake loads the save and computes the result
	/// abilities. Play's status controller then reads those in Start as its HP and energy.
	/// </summary>
	public static void Main()
	{
		Driver.Reset();
		RunHome();
		RunPlay();
		RunDemo();
	}

	/// <summary>
	/// The panel is printed right after the first frame and again a second after the upgrade press,
	/// so the two EXP lines show what the press changed.
	/// </summary>
	static void RunHome()
	{
		Console.WriteLine("== Home");
		Scene.Home home = Scene.BuildHome();
		Driver.Frame();
		PrintHome(home);
		home.expLabel.Upgrade_Button();
		Console.WriteLine("Upgrade_Button pressed: gems " + StaticStatus_Game.nowGem);
		// One second is longer than the effect's default fillTime of 0.5. So a fill started by the
		// press has reached full and re-enabled the label, whose OnEnable redraws level and price,
		// before the second print. From 40 percent the bar moves 100 / 0.5 = 200 percent a second
		// and is full after 0.3 seconds.
		Driver.Run(1);
		PrintHome(home);
	}

	static void PrintHome(Scene.Home home)
	{
		var label = home.expLabel;
		// The price is found at child 0 of child 0 of Upgrade_button, which is the
		// Foreground/Gem_text path BuildHome makes. The bar value is Exp_fill's x scale, which
		// FillEffect sets to the fill percent over 100.
		Console.WriteLine($"EXP panel: {label.ShowLv_text.text} | {label.ShowExp_text.text} | price {label.Upgrade_button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text} | bar {label.Exp_fill.transform.localScale.x:0.00}");
		// The lock button is checked before the clear text, so a mission showing both reads as
		// locked, and one showing neither reads as open.
		foreach (var mission in home.missions)
			Console.WriteLine($"Mission {mission.thisMission}: " + (mission.lock_button.activeSelf ? "locked" : mission.clear_text.activeSelf ? "cleared" : "open"));
		Console.WriteLine($"Settings: music {home.settings.toggle_BG.isOn}, sound {home.settings.toggle_SFX.isOn}");
		Console.WriteLine($"Mini gem: {home.miniGem.showMiniGem_text.text}");
		Console.WriteLine($"Free item: {home.freeItem.countTime_text.text}, {home.extraPack.packName}: {home.extraPack.buttonShow_text.text} {home.extraPack.countTime_text.text}");
		Console.WriteLine($"Ultimate character sold out: {home.ultimateCharacter.SoldOut.activeSelf}, remove ads sold out: {home.removeAds.SoldOut.activeSelf}");
	}

	static void RunPlay()
	{
		Console.WriteLine("== Play: mission " + StaticStatus_Mission.NowMission.missionNumber);
		// The enemy at (0, 0, 6) starts 6 ahead, beyond the 4 units of the bite and of its own
		// reach. The boss at (-3.8, 0, 2.7) is √(3.8² + 2.7²) ≈ 4.66 from the origin, inside its
		// 5-unit attackRange from the start. At about 54.6° off +z it is within the bite's 60° but
		// outside its 4 units.
		Scene.Play play = Scene.BuildPlay(new Vector3(0, 0, 6), new Vector3(-3.8f, 0, 2.7f));
		Driver.Frame();
		play.joystick.JoystickAxis = new Vector2(0, 1);
		Driver.Run(1);
		play.joystick.JoystickAxis = new Vector2(0, 0);
		Console.WriteLine("Joystick forward for a second: character at " + play.character.transform.position + ", stopped by the enemy in front");

		// play.enemy compares equal to null once the object is destroyed, dieDelay seconds after
		// its death. Until then the enemy's TakeDamage returns early, while the bite can still
		// reach the boss.
		while (play.enemy != null && !StaticStatus_Mission.NowMission.isGameEnd)
			Attack(play);
		Console.WriteLine($"Enemy down: gold {StaticStatus_Game.nowGold}, level {StaticStatus_Player.NowPlayer.nowLevel}, EXP {StaticStatus_Player.NowPlayer.nowExp}/{StaticStatus_Player.NowPlayer.maxExp}");
		// isGameEnd is set by the boss's Die and also by the player's HP reaching zero, so this
		// loop ends on a game over too.
		while (!StaticStatus_Mission.NowMission.isGameEnd)
			Attack(play);
		Console.WriteLine($"Boss down: gems {StaticStatus_Game.nowGem}, Mission_1 cleared {StaticStatus_Mission.Mission_1.isCleared}");
		// Ten seconds cover the boss's 2-second dieDelay, after which DelayStageClear starts the
		// stage clear and destroys the boss, with time left before the level name and the save are
		// read.
		Driver.Run(10);
		Console.WriteLine("Loaded level: " + Application.loadedLevelName);
		Console.WriteLine("Save: " + PlayerPrefs.GetString(Utility_SaveLoadGame.saveKey));
	}

	/// <summary>The attack button, then what the animator does: the attack clip with its event,
	/// and the fade back to idle.</summary>
	public static void Attack(Scene.Play play)
	{
		play.character.AttackButton();
		play.character.myAnimator.Play("Attack", 0);
		Driver.Frame();
		// The clip's event is raised on the model's footstep script after one frame of the Attack
		// state.
		play.footStep.PlayAttackSound();
		play.character.myAnimator.CrossFade("Idle", 0.2f);
		// Frames keep running in these 0.6 seconds, so the enemy and boss timers advance too. With
		// the boss's 2-second attackDelay, that is a hit about every third or fourth call while
		// the player stays in reach.
		Driver.Run(0.6f);
		// Damage text copies carry the "(Clone)" suffix Unity gives instantiated objects, and the
		// shown set stops a copy that lives across calls from printing twice. parent.parent names
		// the hit object when the copy sits under that object's Canvas, as the template does.
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.name == "Damage_text(Clone)" && shown.Add(t)))
			Console.WriteLine($"{text.transform.parent.parent.name} hit: {text.text}");
	}

	static readonly System.Collections.Generic.HashSet<Text> shown = new System.Collections.Generic.HashSet<Text>();

	/// <summary>
	/// The label is read before and after a right-arrow press, one frame apart, so the two lines
	/// show what the key changed.
	/// </summary>
	static void RunDemo()
	{
		Console.WriteLine("== Demo");
		AssetstoreDemoManager demo = Scene.BuildDemo();
		Driver.Frame();
		Console.WriteLine("Animation: " + demo._uiAnimationName.text);
		Driver.PressKey(KeyCode.RightArrow);
		Driver.Frame();
		Console.WriteLine("Right arrow: " + demo._uiAnimationName.text);
	}
}

/// <summary>The objects each scene holds, built and wired as the scene files would.</summary>
public static class Scene
{
	/// <summary>
	/// One clip and one sprite fill every audio and sprite field the scenes wire.
	/// </summary>
	static readonly AudioClip clip = new AudioClip();
	static readonly Sprite sprite = new Sprite();

	/// <summary>
	/// Parenting comes before SetActive, so a child made under an inactive holder is inactive in
	/// the hierarchy even with its own flag on. The scene roots start inactive, so no Awake or
	/// OnEnable runs while fields are unset.
	/// </summary>
	public static GameObject Make(string name, GameObject parent, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new() =>
		Make(name, parent, active).AddComponent<T>();

	public class Home
	{
		public DinoHome_GameController gameController;
		public DinoHome_ExpButtonController_Label expLabel;
		public DinoHome_SettingButtonController_Label settings;
		public DinoHome_SelectMission_Label[] missions;
		public DinoHome_MiniGemShop_Label miniGem;
		public DinoHome_FreeItem_Label freeItem;
		public DinoHome_ItemShopExtraPack_Label extraPack;
		public DinoHome_ItemShopNonConsume_Label ultimateCharacter, removeAds;
	}

	/// <summary>DinoSimulator_Home: built inactive, then loaded at once, the game controller first.</summary>
	public static Home BuildHome()
	{
		var home = new Home();
		GameObject root = Make("DinoSimulator_Home", null, false);
		// Templates under this inactive holder never show themselves; the effects show copies made
		// with Instantiate.
		GameObject prefabs = Make("Prefabs", root, false);
		home.gameController = Add<DinoHome_GameController>("GameController", root);

		var label = home.expLabel = Add<DinoHome_ExpButtonController_Label>("ExpButton", root);
		label.Exp_fill = Make("Exp_fill", label.gameObject);
		label.ShowLv_text = Add<Text>("ShowLv_text", label.gameObject);
		label.ShowExp_text = Add<Text>("ShowExp_text", label.gameObject);
		label.Upgrade_button = Add<Image>("Upgrade_button", label.gameObject).gameObject;
		Add<Text>("Gem_text", Add<Image>("Foreground", label.Upgrade_button).gameObject);
		label.Medel = Make("Medel", label.gameObject);
		label.Foreground_upgrade = label.Foreground_notUpgrade = label.FrameButton_upgrade = label.FrameButton_notupgrade = sprite;
		label.gameController = home.gameController;
		// FillEffect reaches the bar through expButtonLabel, scaling Exp_fill and then disabling
		// and re-enabling the label's object.
		var effect = label.expButtonEffect = Add<DinoHome_ExpButtonController_Effect>("ExpButtonEffect", root);
		effect.expButtonLabel = label;
		effect.upgradeEffect = Make("UpgradeEffect", prefabs);
		effect.ultimateEffect = Make("UltimateEffect", prefabs);
		effect.upgrade_sound = effect.ultimate_sound = clip;

		var settings = home.settings = Add<DinoHome_SettingButtonController_Label>("Setting", root);
		settings.BG_sound = Add<AudioSource>("BG_sound", root);
		settings.toggle_BG = Add<Toggle>("Toggle_BG", settings.gameObject);
		settings.toggle_SFX = Add<Toggle>("Toggle_SFX", settings.gameObject);
		settings.click_sound = settings.close_sound = clip;

		// Only missions 1 and 2 get entries. With none cleared, LastIndexOf gives -1 and
		// nowUnlockMission is -1 + 2 = 1. With Mission_1 cleared it gives 0, so the value is 2.
		home.missions = new[] { 1, 2 }.Select(number =>
		{
			var mission = Add<DinoHome_SelectMission_Label>("Mission_" + number, root);
			mission.thisMission = number;
			mission.icon_pic = Add<Image>("Icon", mission.gameObject);
			mission.clear_text = Make("Clear_text", mission.gameObject);
			mission.lock_text = Make("Lock_text", mission.gameObject);
			mission.select_button = Make("Select_button", mission.gameObject);
			mission.lock_button = Make("Lock_button", mission.gameObject);
			return mission;
		}).ToArray();

		var gemEffect = Add<DinoHome_GoldGemBuyEffectController>("GoldGemBuyEffect", root);
		// The template stays inactive; SpawnMiniGemEffect activates a copy under the same parent
		// and destroys it after effectTime.
		gemEffect.miniGemEffect = Make("MiniGemEffect", gemEffect.gameObject, false);
		gemEffect.gem_sound = clip;
		home.miniGem = Add<DinoHome_MiniGemShop_Label>("MiniGemShop", root);
		home.miniGem.showMiniGem_text = Add<TextFx.TextFxUGUI>("MiniGem_text", home.miniGem.gameObject);
		home.miniGem.goldGemBuyEffectController = gemEffect;

		var freeItem = home.freeItem = Add<DinoHome_FreeItem_Label>("FreeItem", root);
		freeItem.freeItem = Make("FreeItemPanel", freeItem.gameObject);
		freeItem.countTime_text = Add<Text>("CountTime_text", freeItem.freeItem);
		freeItem.timeExpiredMin = 30;
		freeItem.close_sound = clip;

		var extraPack = home.extraPack = Add<DinoHome_ItemShopExtraPack_Label>("ExtraPack_1", root);
		extraPack.Normal = Make("Normal", extraPack.gameObject);
		extraPack.Expired = Make("Expired", extraPack.gameObject);
		extraPack.SoldOut = Make("SoldOut", extraPack.gameObject);
		extraPack.countTime_text = Add<Text>("CountTime_text", extraPack.gameObject);
		extraPack.buttonShow_text = Add<Text>("ButtonShow_text", extraPack.gameObject);
		extraPack.packName = "ExtraPack_1";
		extraPack.timeExpiredMin = 60;

		home.ultimateCharacter = OneOffEntry("ultimateCharacter", root);
		home.removeAds = OneOffEntry("removeAds", root);

		// Activating the root last runs Awake and OnEnable only once every field is wired.
		root.SetActive(true);
		return home;
	}

	static DinoHome_ItemShopNonConsume_Label OneOffEntry(string packName, GameObject root)
	{
		var entry = Add<DinoHome_ItemShopNonConsume_Label>(packName, root);
		entry.SoldOut = Make("SoldOut", entry.gameObject);
		entry.buttonShow_text = Add<Text>("ButtonShow_text", entry.gameObject);
		entry.packName = packName;
		return entry;
	}

	public class Play
	{
		public DinoPlay_CharacterController character;
		public DinoPlay_CharacterController_Effect characterEffect;
		public DinoPlay_CharacterStatusController status;
		public Joystick joystick;
		public DinoPlay_CameraEffect cameraEffect;
		public DinoPlay_CameraShakeEffect cameraShake;
		public DinoPlay_EnemyController enemy;
		public DinoPlay_BossController boss;
		public DinoPlay_SpecialEffectController specialEffect;
		/// <summary>The chosen model's footstep script, where the attack clip's event lands.</summary>
		public DinoPlay_CharacterFootStep footStep => character.myAnimator.GetComponent<DinoPlay_CharacterFootStep>();
	}

	/// <summary>DinoSimulator_Play_1: the character at the origin facing +z on flat ground, an
	/// enemy and a boss where asked.</summary>
	public static Play BuildPlay(Vector3 enemyPosition, Vector3 bossPosition)
	{
		var play = new Play();
		GameObject root = Make("DinoSimulator_Play_1", null, false);
		GameObject prefabs = Make("Prefabs", root, false);
		// The character controller and the game-over sequence get the same array, so both index
		// one list of two models.
		GameObject[] characters = { CharacterPrefab("ALLOSAURUS", prefabs), CharacterPrefab("MOUNTAIN DRAGON", prefabs) };

		// A radius of 1000 around a centre 1000 below the origin puts the top at y = 0, and near
		// the origin that surface is close to flat.
		var ground = Add<CapsuleCollider>("Ground", root);
		ground.gameObject.layer = 9;
		ground.center = new Vector3(0, -1000, 0);
		ground.radius = 1000;

		GameObject player = Make("Player", root);
		player.tag = "Player";
		Collider(player, 1);
		GameObject canvas = Make("Canvas", player);
		canvas.AddComponent<FixRotateUIWorldSpace>();
		Make("Placeholder", player);
		var effect = play.characterEffect = player.AddComponent<DinoPlay_CharacterController_Effect>();
		effect.Damage_text = Add<Text>("Damage_text", canvas, false).gameObject;
		effect.LevelUp_text = Make("LevelUp_text", canvas, false);
		effect.LevelUpEffect = Make("LevelUpEffect", player, false);
		effect.HealEffect = Make("HealEffect", player, false);
		effect.BloodEffect = Make("BloodEffect", root, false);
		effect.DieBloodEffect = Make("DieBloodEffect", prefabs);
		effect.dieBlood_sound = effect.evole_sound = effect.growl_sound = effect.hit_sound = clip;
		var status = play.status = player.AddComponent<DinoPlay_CharacterStatusController>();
		status.characterControllerEffect = effect;
		// The attack controller fills the static holder in its Start; until then, Attack and Growl
		// calls through the holder do nothing.
		player.AddComponent<DinoPlay_CharacterAttackController>();
		var character = play.character = player.AddComponent<DinoPlay_CharacterController>();
		character.characterLookAtController = player.AddComponent<DinoPlay_CharacterLookAtController>();
		character.characterStatusController = status;
		character.characterControllerEffect = effect;
		character.allCharacter = characters;
		character.myJoystick = play.joystick = Add<Joystick>("Joystick", root);

		GameObject rig = Make("CameraRig", root);
		// The rig sits 6 up and 8 back, with the camera pitched 30° down. Its view centre meets y
		// = 0 about 6 / tan 30° ≈ 10.4 ahead, near z = 2.4.
		rig.transform.position = new Vector3(0, 6, -8);
		var camera = Add<Camera>("Main Camera", rig);
		// MainCamera is the tag Unity's Camera.main looks for.
		camera.gameObject.tag = "MainCamera";
		camera.transform.eulerAngles = new Vector3(30, 0, 0);
		play.cameraEffect = camera.gameObject.AddComponent<DinoPlay_CameraEffect>();
		camera.gameObject.AddComponent<DinoPlay_CameraBloodEffect>();
		camera.gameObject.AddComponent<BleedBehavior>();
		camera.gameObject.AddComponent<CameraShake>();
		play.cameraShake = camera.gameObject.AddComponent<DinoPlay_CameraShakeEffect>();

		play.enemy = Dino<DinoPlay_EnemyController, DinoPlay_EnemyController_Effect>("TRICERATOPS", "Enemy", enemyPosition, root, prefabs);
		play.boss = Dino<DinoPlay_BossController, DinoPlay_BossController_Effect>("CARNOTAURUS_Boss", "Boss", bossPosition, root, prefabs);

		GameObject controller = Make("SpecialEffectController", root);
		var special = play.specialEffect = controller.AddComponent<DinoPlay_SpecialEffectController>();
		special.camera_Main = camera;
		special.camera_UI = Make("Camera_UI", root);
		special.canvas_UI = Make("Canvas_UI", root);
		special.miniMap_UI = Make("MiniMap_UI", root);
		special.BGSound = Add<AudioSource>("BGSound", root);
		special.gameOverSound = special.stageClearSound = clip;
		special.specialEffect_GameOver = EndSequence("SpecialEffect_GameOver", root);
		var gameOver = special.specialEffect_GameOver.AddComponent<DinoPlay_SpecialEffect_GameOver>();
		gameOver.allCharacter = characters;
		// Child 1 of the end sequence is CameraPos, placed at local (3, 2, 3) by EndSequence.
		gameOver.allCameraPos = new[] { special.specialEffect_GameOver.transform.GetChild(1) };
		special.specialEffect_StageClear = EndSequence("SpecialEffect_StageClear", root);
		var fading = controller.AddComponent<Fading>();
		fading.fade_image = Add<Image>("Fade", controller);
		// An alpha of 0 leaves the fade image clear at the start.
		fading.fade_image.color = new Color(0, 0, 0, 0);

		root.SetActive(true);
		return play;
	}

	/// <summary>A character prefab: the model with its Animator and animation-event scripts on
	/// child 0.</summary>
	static GameObject CharacterPrefab(string name, GameObject prefabs)
	{
		// Model is the prefab's only child, so it is child 0, and it holds the Animator together
		// with the event scripts.
		GameObject prefab = Make(name, prefabs);
		GameObject model = Make("Model", prefab);
		model.AddComponent<Animator>();
		var footStep = model.AddComponent<DinoPlay_CharacterFootStep>();
		footStep.flapWing_sound = footStep.footStep_sound = footStep.attack_sound = footStep.growl_sound = clip;
		model.AddComponent<DinoPlay_SpecialEffect_Model>();
		return prefab;
	}

	static void Collider(GameObject go, float radius)
	{
		var capsule = go.AddComponent<CapsuleCollider>();
		capsule.center = new Vector3(0, 1, 0);
		capsule.radius = radius;
	}

	/// <summary>An enemy or the boss: controller, effect (its fields are the same in both) and a
	/// world-space canvas for the damage text and the reward.</summary>
	static TController Dino<TController, TEffect>(string name, string tag, Vector3 position, GameObject root, GameObject prefabs)
		where TController : MonoBehaviour, new() where TEffect : MonoBehaviour, new()
	{
		GameObject go = Make(name, root);
		go.tag = tag;
		go.transform.position = position;
		Collider(go, 1);
		GameObject canvas = Make("Canvas", go);
		canvas.AddComponent<FixRotateUIWorldSpace>();
		GameObject reward = Add<Image>("RewardEffect", canvas, false).gameObject;
		Add<Text>("Amount_text", reward);
		Add<Text>("Exp_text", reward);
		var move = reward.AddComponent<DinoPlay_RewardMove>();
		move.direction = Vector3.up;
		move.speed = 1;

		dynamic effect = go.AddComponent<TEffect>();
		effect.effectPos = Make("EffectPos", go);
		effect.effectSkillPos = Make("EffectSkillPos", go);
		effect.gem_pic = sprite;
		effect.normal_effect = Make("NormalEffect", prefabs);
		effect.skill_effect = Make("SkillEffect", prefabs);
		effect.skill_effect_2 = Make("SkillEffect_2", prefabs);
		effect.die_effect = Make("DieEffect", prefabs);
		effect.damage_text = Add<Text>("Damage_text", canvas, false).gameObject;
		effect.rewardEffect = reward;
		effect.explosionBase_sound = effect.explosion_sound = effect.dieBlood_sound = effect.reward_sound = clip;
		effect.die_sound = new[] { clip, clip };

		dynamic controller = go.AddComponent<TController>();
		if (controller is DinoPlay_EnemyController) controller.enemyControllerEffect = effect;
		else controller.bossControllerEffect = effect;
		return controller;
	}

	/// <summary>An end sequence, shown when it starts: child 0 its camera under two holders,
	/// child 1 the camera's new place, child 3 the placeholder model.</summary>
	static GameObject EndSequence(string name, GameObject root)
	{
		GameObject end = Make(name, root, false);
		// CameraRig is made first, so it is child 0, and the camera sits two holders down under
		// Pivot.
		GameObject pivot = Make("Pivot", Make("CameraRig", end));
		Add<DinoPlay_SpecialEffect_Camera>("Camera", pivot);
		// CameraPos is made second, so it is child 1, the index BuildPlay gives the game-over
		// sequence. A child inserted before it would change what that index reads.
		Make("CameraPos", end).transform.localPosition = new Vector3(3, 2, 3);
		Make("Light", end);
		Make("Placeholder", end);
		return end;
	}

	/// <summary>The model demo scene, with three animations.</summary>
	public static AssetstoreDemoManager BuildDemo()
	{
		GameObject root = Make("Demo", null, false);
		var demo = root.AddComponent<AssetstoreDemoManager>();
		demo._orbitTransform = Make("Orbit", root).transform;
		demo._animator = Add<Animator>("Model", root);
		demo._uiAnimationName = Add<Text>("AnimationName", root);
		demo._uiCameraMode = Add<Text>("CameraMode", root);
		// Each of the three entries uses the same string for the display name and the animator
		// state name.
		demo._animationNames = new[] { "Idle", "Walk", "Attack" }
			.Select(state => new AssetstoreDemoManager.AnimationSetting { _animationName = state, _animatorStateName = state }).ToArray();
		root.SetActive(true);
		return demo;
	}
}
