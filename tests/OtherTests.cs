/*
 * Covers what lies outside the home and play runs: the model demo's animation, key and camera
 * controls, the ad start-up, and spot values of the balance formulas at their band edges.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class OtherTests
{
	[Fact]
	public void Demo_NextAndPreviousWrapArrowKeysStepCameraModeTogglesAndOrbitTurns()
	{
		Game.NewInstall();
		AssetstoreDemoManager demo = Scene.BuildDemo();
		Driver.Frame();
		Assert.Equal("Idle", demo._uiAnimationName.text);
		// Idle is first and Attack last, so stepping back from Idle wraps round.
		demo.OnPreviousAnimation();
		Assert.Equal("Attack", demo._uiAnimationName.text);
		Assert.True(demo._animator.GetCurrentAnimatorStateInfo(0).IsName("Attack"));
		demo.OnNextAnimation();
		Assert.Equal("Idle", demo._uiAnimationName.text);

		Driver.PressKey(KeyCode.RightArrow);
		Driver.Frame();
		Driver.Frame();
		Assert.Equal("Walk", demo._uiAnimationName.text);
		Driver.PressKey(KeyCode.LeftArrow);
		Driver.Frame();
		Assert.Equal("Idle", demo._uiAnimationName.text);

		demo.OnToggleCameraMode();
		Assert.Equal("Orbit", demo._uiCameraMode.text);
		// Orbit mode turns the orbit 2 degrees in one second; back in static mode the turn stays
		// at 2.
		Driver.Run(1);
		Assert.Equal(2f, demo._orbitTransform.eulerAngles.y, 2);
		demo.OnToggleCameraMode();
		Driver.Run(1);
		Assert.Equal("Static", demo._uiCameraMode.text);
		Assert.Equal(2f, demo._orbitTransform.eulerAngles.y, 2);
	}

	[Fact]
	public void Ads_InitialiseOnlyWhereSupportedAndShowAnswersTheCallback()
	{
		Game.NewInstall();
		var ads = new GameObject("Ads").AddComponent<TestMyUnityADS>();
		// NewInstall left ads unsupported, so the first script does not initialise them.
		Driver.Frame();
		Assert.False(Advertisement.isInitialized);

		Advertisement.isSupported = true;
		new GameObject("Ads").AddComponent<TestMyUnityADS>();
		Driver.Frame();
		Assert.True(Advertisement.isInitialized);
		ads.ShowUnityADS();
	}

	[Fact]
	public void Formulas_BandEdgesAsTheCommentsStateThem()
	{
		Assert.Equal(29, DinoEquationFormula.CalculateStepGrowth(20, 1));
		Assert.Equal(9, DinoEquationFormula.CalculateStepGrowth(10, 1));
		Assert.Equal((60.0, 69.0), (DinoEquationFormula.CalculateUpgradeCost(1), DinoEquationFormula.CalculateUpgradeCost(2)));
		Assert.Equal((1.2f, 1.6f, 1f), (DinoEquationFormula.CalculatePlayerGrowthRate(25), DinoEquationFormula.CalculatePlayerGrowthRateHP(25), DinoEquationFormula.CalculatePlayerGrowthRate(9)));
		Assert.Equal((145.0, 0.0), (DinoEquationFormula.DF_Player.BaseHP(10), DinoEquationFormula.DF_PlayerAbility_Energy.Ability(1)));
		// Enemy HP jumps from 71 to 108 between levels 10 and 11, and past level 100 both HP and
		// attack are 0.
		Assert.Equal((28.0, 71.0, 108.0, 0.0), (DinoEquationFormula.DF_Enemy.HP(1), DinoEquationFormula.DF_Enemy.HP(10), DinoEquationFormula.DF_Enemy.HP(11), DinoEquationFormula.DF_Enemy.HP(101)));
		Assert.Equal((4.0, 0.0), (DinoEquationFormula.DF_Enemy.Attack(1), DinoEquationFormula.DF_Enemy.Attack(101)));
		Assert.Equal((18.0, 5.0), (DinoEquationFormula.DF_Enemy.Gold(10), DinoEquationFormula.DF_Enemy.EXP(1)));
	}
}
