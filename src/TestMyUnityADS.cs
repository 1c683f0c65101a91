/*
 * Initializes Unity Ads at startup only on supported platforms, then shows an ad on request and
 * reads its result in a callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class TestMyUnityADS : MonoBehaviour {


	// Use this for initialization
	void Start () {
		if (Advertisement.isSupported)
		{
			// The second argument turns on Unity Ads test mode.
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true); //เลข Game ID 
		}
		else
		{
			Debug.Log("Platform not supported");
		}
	}

	private static System.Action<ShowResult> OnAdFinished;

	public void ShowUnityADS()
	{
		var options = new ShowOptions();
		options.resultCallback = result => 
		{			
			bool isFinish = true;
			// Only Finished sets the flag true; Skipped and Failed set it false.
			switch (result)
			{
			case ShowResult.Finished:
			{
				isFinish = true;
				break;
			}
				
			case ShowResult.Skipped:
			{
				isFinish = false;
				break;
			}
			case ShowResult.Failed:
			{
				isFinish = false;
				break;
				}				
			}
		};

		Advertisement.Show(null, options);
	}
}
