using UnityEngine;

public class StaticWord : MonoBehaviour {

	/// <summary>
	/// Scene names are looked up by index, so reordering changes which scene each index gives.
	/// </summary>
	public static string[] mainMenu = {
		"AlienEvolution_Home",						// 0 Spc_Evolution_01
		"AlienEvolution_Food"						// 1 Spc_Evolution_02
	};

	/// <summary>
	/// Gem price per level by index: 12 entries, 0 to 11, with index 0 free.
	/// </summary>
	public static int[] buyGem = {
		0,200,200,200,200,400,400,400,600,600,600,800
	};

	//เลข token os > android = com.alreVan.AllosaurusSimulatorSurvivalBattle ios =
	// Productid os > android = gemx200 gemx500 gemx1000 gemx8000 ios =
	public static string androidMarket = "market://details?id=com.alreVan.AllosaurusSimulatorSurvivalBattle";
	public static string iosMarket = "";

	//Banner add id android =ยังไม่ได้ใส่ ios =ยังไม่ได้ใส่
	public static string androidBanner = "";
	public static string iosBanner = "";

	//Interstitial add id ios =ยังไม่ได้ใส่
	public static string androidInterstitial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
	public static string iosInterstitial = "";

}
