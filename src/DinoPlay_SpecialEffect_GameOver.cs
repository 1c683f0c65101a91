/*
 * Builds the game-over scene on Start. It replaces child 3 with the current character's prefab and
 * starts its fail animation. It then begins the camera sway after 0.2 seconds and moves the camera
 * to the first stored position after a delay that depends on the character.
 */
using UnityEngine;

public class DinoPlay_SpecialEffect_GameOver : MonoBehaviour {

	[Header("Character Prefab")]
	public GameObject[] allCharacter;

	[Header("Camera Pos")]
	public Transform[] allCameraPos;

	[Tooltip("Normal Variable")]
	private Animator myAnimator;

	void Start () 
	{
		ChangeModelByCharacterIndex();
		StartDieAnimation();
		Invoke("SetCameraNewPos", WaitTimeCameraNewPos());
		Invoke ("WaitTimeCameraCircle",0.2f);
	}

	void ChangeModelByCharacterIndex()
	{
		// Child 3 must be the placeholder model. Destroy only takes effect at the end of the
		// frame, so the child stays in the hierarchy until then.
		Destroy(gameObject.transform.GetChild(3).gameObject);

		GameObject temp = Instantiate(allCharacter[StaticStatus_Player.NowPlayer.nowCharacterIndex], transform.position, transform.rotation);
		temp.transform.SetParent(gameObject.transform);

		myAnimator = temp.transform.GetChild(0).GetComponent<Animator>();
	}

	void WaitTimeCameraCircle()
	{
		StaticDinoPlay_SpecialEffect_Camera.StartMoveCameraCircle();
	}

	float WaitTimeCameraNewPos()
	{
		float waitTime = 0;
	
		// Character 0 waits 3.5 seconds and character 1 waits 3.2. Any other index returns 0, so
		// the camera moves without delay.
		if(StaticStatus_Player.NowPlayer.nowCharacterIndex == 0)
		{
			waitTime = 3.5f;
		}
		else if(StaticStatus_Player.NowPlayer.nowCharacterIndex == 1)
		{
			waitTime = 3.2f;
		}

		return waitTime;
	}

	void StartDieAnimation()
	{
		myAnimator.SetBool("StageFail",true);
	}

	void SetCameraNewPos()
	{
		StaticDinoPlay_SpecialEffect_Camera.SetCameraNewPos(allCameraPos[0].transform);
	}
}
