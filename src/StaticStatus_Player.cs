/*
 * Holds the player's session state as static fields grouped into nested classes: the current
 * player, character selection, two character entries and three ability tracks. Because every field
 * is static, any code can read or change the values without an instance or a scene object, and
 * they start from the defaults shown here.
 */
using UnityEngine;

public class StaticStatus_Player : MonoBehaviour {

	public class NowPlayer
	{
		public static int nowLevel = 1;
		public static int maxLevel = 100;
		public static string name = string.Empty;

		/// <summary>
		/// This field is separate from SelectCharacter.nowCharacterIndex; nothing here links the
		/// two, so setting one leaves the other unchanged.
		/// </summary>
		public static int nowCharacterIndex = 0;

		public static double baseHP = 0;
		public static double baseAttack = 0;
		public static double baseEnergy = 0;

		public static double nowExp = 0;
		public static double maxExp = 0;

		public static int canUseSkillLevel = 17;
		public static bool isUsingSkill = false;
		
		public static bool isRunning = false;
		
		public static bool isRecoveryHP = false;
	}

	public class SelectCharacter
	{
		public static int nowCharacterIndex = 0;
		public static int maxCharacterIndex = 2;

		public static bool isUnlock = false;
		public static double priceGold = 0;
	}

	public class Character_1
	{
		/// <summary>
		/// Of the two character entries, only this one starts unlocked.
		/// </summary>
		public static bool isUnlock = true;
		public static string name = "ALLOSAURUS";

		public static int characterIndex = 0;

		public static double priceGold = 0;
	}

	public class Character_2
	{
		public static bool isUnlock = false;
		public static string name = "MOUNTAIN DRAGON";

		public static int characterIndex = 1;

		public static double priceGold = 0;
	}

	/// <summary>
	/// Ability_HP, Ability_Attack and Ability_Energy share one field layout and the same defaults,
	/// but each keeps its own static copy, so upgrading one track leaves the others unchanged.
	/// </summary>
	public class Ability_HP
	{
		public static int level = 1;
		public static int maxLevel = 100;
		public static int stepLevel = 1000;

		public static double nowAbility = 0;
		public static double nextAbility = 0;
		public static double costUpgrade = 0;
	}

	public class Ability_Attack
	{
		public static int level = 1;
		public static int maxLevel = 100;
		public static int stepLevel = 1000;

		public static double nowAbility = 0;
		public static double nextAbility = 0;
		public static double costUpgrade = 0;
	}

	public class Ability_Energy
	{
		public static int level = 1;
		public static int maxLevel = 100;
		public static int stepLevel = 1000;

		public static double nowAbility = 0;
		public static double nextAbility = 0;
		public static double costUpgrade = 0;
	}	
}
