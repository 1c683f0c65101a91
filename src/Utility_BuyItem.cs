/*
 * Applies purchases to the shared static game and player state. Gem packs add a fixed gem amount,
 * and the extra packs and ad removal also store a PlayerPrefs flag. Gold packs trade gems for
 * gold, sized by the enemy gold formula at the player's current level. valueGemReward and
 * valueGoldReward are left holding the amount just granted.
 */
using UnityEngine;

public class Utility_BuyItem : MonoBehaviour {

	//Function BuyGemPack

	public static void BuyGemPack(string pack){

		// Each gem pack records its amount in valueGemReward before adding it, so that field holds
		// the last gem amount granted. An unrecognised pack string changes nothing.
		if(pack == "pack_1"){
			StaticStatus_Game.valueGemReward = 80;
			StaticStatus_Game.nowGem += StaticStatus_Game.valueGemReward;
		}else if(pack == "pack_2"){
			StaticStatus_Game.valueGemReward = 200;
			StaticStatus_Game.nowGem += StaticStatus_Game.valueGemReward;
		}else if(pack == "pack_3"){
			StaticStatus_Game.valueGemReward = 550;
			StaticStatus_Game.nowGem += StaticStatus_Game.valueGemReward;
		}else if(pack == "pack_4"){
			StaticStatus_Game.valueGemReward = 1300;
			StaticStatus_Game.nowGem += StaticStatus_Game.valueGemReward;
		}else if(pack == "pack_5"){
			StaticStatus_Game.valueGemReward = 3000;
			StaticStatus_Game.nowGem += StaticStatus_Game.valueGemReward;
		}else if(pack == "pack_6"){
			StaticStatus_Game.valueGemReward = 7000;
			StaticStatus_Game.nowGem += StaticStatus_Game.valueGemReward;

		}else if(pack == "packExtra_1"){
			StaticStatus_Game.valueGemReward = 800;
			StaticStatus_Game.nowGem += StaticStatus_Game.valueGemReward;
			// The flag is written through PlayerPrefs.SetInt. This method does not call
			// PlayerPrefs.Save.
			PlayerPrefs.SetInt("buyExtra_1",1);
		}else if(pack == "packExtra_2"){
			StaticStatus_Game.valueGemReward = 2000;
			StaticStatus_Game.nowGem += StaticStatus_Game.valueGemReward;
			PlayerPrefs.SetInt("buyExtra_2",1);
		}else if(pack == "ultimateCharacter"){
			// Unlocks the second character directly and leaves gems and valueGemReward untouched.
			StaticStatus_Player.Character_2.isUnlock = true;
		}else if(pack == "removeAds"){
				PlayerPrefs.SetInt("removeAds",1); //remove ads
			}
		}

	//static function CheckPriceGold
	public static int CheckPriceGold(string pack){
		// Returns the gem price of a gold pack. Any other string, including gem pack names, costs
		// 0.
		int value = 0;
		if(pack == "moreGold_pack1"){
			value = 40;
		}else if(pack == "moreGold_pack2"){
			value = 70;
		}else if(pack == "moreGold_pack3"){
			value = 100;
		}
		return value;
	}	

	//Function BuyGoldPack
	public static void BuyGoldPack(string pack){
		// The gem price is deducted before the pack is matched. An unknown pack deducts 0 and
		// grants nothing.
		StaticStatus_Game.nowGem -= CheckPriceGold(pack);

		if(pack == "moreGold_pack1"){
			// The reward is enemy gold at the player's level times 20, 50 or 80, depending on the
			// pack. At level 1 that is 6 × 20 = 120 gold for 40 gems.
			StaticStatus_Game.valueGoldReward = DinoEquationFormula.DF_Enemy.Gold(StaticStatus_Player.NowPlayer.nowLevel) * 20;
			StaticStatus_Game.nowGold += StaticStatus_Game.valueGoldReward;
		}else if(pack == "moreGold_pack2"){
			StaticStatus_Game.valueGoldReward = DinoEquationFormula.DF_Enemy.Gold(StaticStatus_Player.NowPlayer.nowLevel) * 50;
			StaticStatus_Game.nowGold += StaticStatus_Game.valueGoldReward;
		}else if(pack == "moreGold_pack3"){
			StaticStatus_Game.valueGoldReward = DinoEquationFormula.DF_Enemy.Gold(StaticStatus_Player.NowPlayer.nowLevel) * 80;
			StaticStatus_Game.nowGold += StaticStatus_Game.valueGoldReward;
		}
	}
}
