/*
 * Drives a player dinosaur from joystick and UI buttons. Start swaps in the model prefab picked by
 * the current character index and finds a ray origin at the front of the capsule. FixedUpdate
 * first clears a finished attack or growl, then moves and turns from the joystick, then lifts
 * character 1's model while running; LateUpdate tilts the body toward the ground normal. The
 * buttons set isAction and the Animator's "Action" integer, which CheckActionFinish resets once
 * the animator leaves that state.
 */
using UnityEngine;
using UnityEngine.UI;

public class DinoPlay_CharacterController : MonoBehaviour {

	[Header("GameController")]
	public DinoPlay_CharacterLookAtController characterLookAtController;
	public DinoPlay_CharacterStatusController characterStatusController;
	public DinoPlay_CharacterController_Effect characterControllerEffect;
	[Header("Character Prefab")]
	public GameObject[] allCharacter; // 0 , 1

	[Header("GameObject")]
	public Joystick myJoystick;
	public Animator myAnimator;

	[Tooltip("Normal Variable")]
	GameObject modelCharacter;
	/// <summary>
	/// Set by the buttons and cleared only by CheckActionFinish; while true, movement and new
	/// actions are blocked.
	/// </summary>
	bool isAction = false;
	float speed;
	float multiRunSpeed = 1f;
	Vector3 rayCastPost;
	float delayAttackTime;
	float delayGrowlTime;

	void Start () {
		ChangeModelByCharacterIndex ();

		// Capsule centre pushed forward by the radius, then scaled by z scale: centre (0,1,0),
		// radius 0.5, z scale 2 gives (0,2,1).
		rayCastPost = new Vector3 (gameObject.GetComponent<CapsuleCollider> ().center.x,
			gameObject.GetComponent<CapsuleCollider> ().center.y,
			gameObject.GetComponent<CapsuleCollider> ().center.z + gameObject.GetComponent<CapsuleCollider> ().radius);
		rayCastPost *= gameObject.transform.localScale.z;
	}

	void Update () {

	}


	void LateUpdate() {
		RaycastHit hit;
		int layerMask = 1 << 9; // Map
		// Casts straight down along the body's own up axis from one unit above, hitting only layer
		// 9.
		if(Physics.Raycast(transform.position + transform.up, -transform.up, out hit, Mathf.Infinity, layerMask))
		{
			// Blends 2.5% per frame toward a rotation whose up is the ground normal, keeping the
			// current right axis to derive forward.
			transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation (Vector3.Cross (transform.right, hit.normal), hit.normal), 0.025f);

			float rotateZ = 0;
			float rotateX = 0;
			float forwardRotate = 0;
			if (Mathf.DeltaAngle (transform.eulerAngles.x, 0) > 25 ||
			    Mathf.DeltaAngle (transform.eulerAngles.x, 0) < -25 ||
			    Mathf.DeltaAngle (transform.eulerAngles.z, 0) > 25 ||
			    Mathf.DeltaAngle (transform.eulerAngles.z, 0) < -25) {
				// Past ±25 degrees of pitch or roll, the body slides in proportion to the tilt:
				// eulerAngles.x 30 gives DeltaAngle -30, so rotateZ = dt*6, or 0.12 at dt 0.02.
				rotateZ += Time.deltaTime * -(Mathf.DeltaAngle (transform.eulerAngles.x, 0) / 5);
				rotateX += Time.deltaTime * ( Mathf.DeltaAngle(transform.eulerAngles.z, 0) / 5);
				if (rotateX > 0) {
					forwardRotate = Mathf.Lerp (forwardRotate, 2f, 0.025f);
				} else {
					forwardRotate = Mathf.Lerp (forwardRotate, -2f, 0.025f);
				}
				transform.Translate (rotateX, 0, rotateZ);
			}
		}
	}

	void FixedUpdate () {
		// Runs first so an action that ended this step no longer blocks Move.
		CheckActionFinish ();
		Move ();
		CheckFly ();
	}


	void ChangeModelByCharacterIndex() {
		// Removes child 1, so the object needs at least two children before Start.
		Destroy (gameObject.transform.GetChild (1).gameObject);
		GameObject newModelCharacter = Instantiate (allCharacter [StaticStatus_Player.NowPlayer.nowCharacterIndex], transform.position, transform.rotation);
		newModelCharacter.transform.SetParent (gameObject.transform);
		if (StaticStatus_Player.NowPlayer.nowCharacterIndex == 1) { // Local Position: For Character 1
			newModelCharacter.transform.GetChild (0).localPosition = new Vector3 (-0.04f, -0.54f, -0.28f);
		}
		// The Animator lives on the prefab's first child, not on its root.
		myAnimator = newModelCharacter.transform.GetChild (0).GetComponent<Animator> ();
		modelCharacter = newModelCharacter;
	}

	// Move ========================================================
	void Move() {
		// Walk is not reset on this early return; the buttons zero it themselves.
		if (isCanNotMoveOrAction () || StaticStatus_Mission.NowMission.isWaitStageClear) {
			return;
		}
		float v = myJoystick.JoystickAxis.y;
		float h = myJoystick.JoystickAxis.x;

		Vector3 m_Move = v * Vector3.forward + h * Vector3.right;

		RotatePlayer (m_Move);

		multiRunSpeed = (StaticStatus_Player.NowPlayer.isRunning) ? 3 : 1;
		// Any non-zero stick gives 15, or 45 when running, whatever the tilt; a centred stick
		// gives 0.
		speed = m_Move.normalized.magnitude * 15 * multiRunSpeed;
		speed = CheckEnemyFrontPlayer (speed);
		// Moves along the body's own forward: speed 15 at 0.02 s is 0.3 units per step at unit
		// scale.
		transform.Translate(transform.worldToLocalMatrix.MultiplyVector(transform.forward) * Time.fixedDeltaTime * speed);
		myAnimator.SetFloat ("Walk", speed);
	}
	bool isCanNotMoveOrAction() {
		// Also checks animator states, so movement stays blocked until the clip really ends even
		// after isAction clears.
		return (isAction ||
			myAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Attack") ||
			myAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Attack 2") ||
			myAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Attack 3") ||
			myAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Growl"));
	}
	//===============================================================

	// BUTTON ==============================================================
	void DelayAttack() {
	}
	/// <summary>
	/// Called by name through Invoke in GrowlButton after the delay.
	/// </summary>
	void DelayGrowl() {
		StaticDinoPlay_CharacterAttackController.Growl ();
		characterControllerEffect.PlayGrowlSoundEffect ();
	}
	// END BUTTON ==============================================================

	// Check Character 2 Anime Is Flying ==============================================================
	void CheckFly() {
		if (StaticStatus_Player.NowPlayer.nowCharacterIndex != 1) {
			return;
		}
		if (myAnimator.GetCurrentAnimatorStateInfo(0).IsName ("Run")) {
			// Lerp factor fixedDeltaTime*10 (0.2 at 0.02 s) raises the model toward 0.7 while in
			// "Run" and lowers it back otherwise.
			modelCharacter.transform.localPosition = Vector3.Lerp (modelCharacter.transform.localPosition, new Vector3 (0, 0.7f, 0), Time.fixedDeltaTime * 10f);
		} else {
			modelCharacter.transform.localPosition = Vector3.Lerp (modelCharacter.transform.localPosition, new Vector3 (0, 0, 0), Time.fixedDeltaTime * 10f);
		}
	}
	// END Check Character 2 Anime Is Flying ==============================================================

	// Check Using Skill Character link to Delay Attack
	float CheckDelayAttackTime() {
		float delayTime = 0;
		// Gives 0.5 with a skill active, 0.4 without, and 0 for any other index.
		if (StaticStatus_Player.NowPlayer.isUsingSkill) {
			if (StaticStatus_Player.NowPlayer.nowCharacterIndex == 0) {
				delayTime = 0.5f;
			} else if (StaticStatus_Player.NowPlayer.nowCharacterIndex == 1) {
				delayTime = 0.5f;
			}
		} else {
			if (StaticStatus_Player.NowPlayer.nowCharacterIndex == 0) {
				delayTime = 0.4f;
			} else if (StaticStatus_Player.NowPlayer.nowCharacterIndex == 1) {
				delayTime = 0.4f;
			}
		}
		return delayTime;
	}
	// END Check Using Skill Character link to Delay Attack

	float CheckEnemyFrontPlayer(float value) {
		RaycastHit hit;
		// Forward ray of 1.3 first; the ±55 degree rays of 1.5 are cast only when the earlier rays
		// hit nothing at all, and only an Enemy or Boss hit stops movement.
		if (Physics.Raycast (transform.position + transform.TransformDirection (rayCastPost), transform.TransformDirection (Vector3.forward), out hit, 1.3f)) {
			if (hit.transform.gameObject.tag == "Enemy" || hit.transform.gameObject.tag == "Boss") {
				value = 0;
			}
		} else if (Physics.Raycast (transform.position + transform.TransformDirection (rayCastPost), transform.TransformDirection (Quaternion.AngleAxis (-55, new Vector3 (0, 1, 0)) * Vector3.forward), out hit, 1.5f)) {
			if (hit.transform.gameObject.tag == "Enemy" || hit.transform.gameObject.tag == "Boss") {
				value = 0;
			}
		} else if (Physics.Raycast (transform.position + transform.TransformDirection (rayCastPost), transform.TransformDirection (Quaternion.AngleAxis (55, new Vector3 (0, 1, 0)) * Vector3.forward), out hit, 1.5f)) {
			if (hit.transform.gameObject.tag == "Enemy" || hit.transform.gameObject.tag == "Boss") {
				value = 0;
			}
		}
		return value;
	}

	// Character link to Delay Growl
	float CheckDelayGrowlTime() {
		float delayTime = 0;
		// Index 0 waits 0.4 s, index 1 0.5 s, others 0.
		if (StaticStatus_Player.NowPlayer.nowCharacterIndex == 0) {
			delayTime = 0.4f;
		} else if (StaticStatus_Player.NowPlayer.nowCharacterIndex == 1) {
			delayTime = 0.5f;
		}
		return delayTime;
	}
	// END Character link to Delay Growl

	// Check Attack Finish!
	void CheckActionFinish() {
		// Clears the action only while layer 0 is transitioning out of an attack or growl state.
		if (isAction && myAnimator.IsInTransition (0)) {
			if (myAnimator.GetCurrentAnimatorStateInfo(0).IsName ("Attack") ||
				myAnimator.GetCurrentAnimatorStateInfo(0).IsName ("Attack 2") ||
				myAnimator.GetCurrentAnimatorStateInfo(0).IsName ("Attack 3") ||
				myAnimator.GetCurrentAnimatorStateInfo(0).IsName ("Growl")) {
				isAction = false;
				myAnimator.SetInteger ("Action", 0);
			}
		}
	}
	// END Check Attack Finish Change isAction = false

	void RotatePlayer(Vector3 m_Move) {
		// A centred stick leaves the facing as it is.
		if (m_Move.x == 0 && m_Move.z == 0) { 
			return;
		}
		if (m_Move.magnitude > 1f) m_Move.Normalize();
		m_Move = transform.InverseTransformDirection (m_Move);
		m_Move = Vector3.ProjectOnPlane (m_Move, Vector3.up);

		// The angle comes in radians: input straight to the local right gives π/2 and turnSpeed
		// 234 (z clamps to 0), so about 7.35 degrees per 0.02 s step.
		float turnAmount = Mathf.Atan2 (m_Move.x, m_Move.z);
		float turnSpeed = Mathf.Lerp (180 , 360 , m_Move.z) * 1.3f;
		transform.Rotate (0, turnAmount * turnSpeed * Time.fixedDeltaTime, 0);
	}
	//===============================================================

	// By UI =======================================================
	public void AttackButton() {
		if (isCanNotMoveOrAction()) {
			return;
		}
		isAction = true;
		// The int overload excludes the maximum, so character 0 gets action 1 or 2 and character 1
		// gets 1 to 3.
		int randomAction = Random.Range (1, 3 + StaticStatus_Player.NowPlayer.nowCharacterIndex);
		myAnimator.SetInteger ("Action", randomAction);
		// Move returns early while acting, so walking must be stopped here.
		myAnimator.SetFloat ("Walk", 0);

		// Enemy Look At
		characterLookAtController.LookAtEnemy();
	}
	public void GrowlButton() {
		if (isCanNotMoveOrAction()) {
			return;
		}
		isAction = true;
		// Action 5 is the growl; the effect fires later through DelayGrowl.
		myAnimator.SetInteger ("Action", 5);
		myAnimator.SetFloat ("Walk", 0);
		delayGrowlTime = CheckDelayGrowlTime();
		// The string must match the method name exactly, or nothing is called.
		Invoke ("DelayGrowl", delayGrowlTime);
	}

	// END By UI ===================================================
}
