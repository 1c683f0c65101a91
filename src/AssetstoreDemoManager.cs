/*
 * Plays a chosen entry from a list of Animator states and can slowly spin a transform around the
 * world up axis. Start, the arrow keys in Update and UI callbacks all move one shared index, then
 * SetupAnimation plays that entry and shows its display name.
 */
using UnityEngine;

using UnityEngine.UI;

public class AssetstoreDemoManager : MonoBehaviour
{
	public enum CameraMode
	{
		Static,
		Orbit
	}

	[System.Serializable]
	public class AnimationSetting
	{
		public string _animationName;
		public string _animatorStateName;
	}

	public CameraMode					_cameraMode;

	public Transform                    _orbitTransform;
	public float                        _orbitSpeed = 2.0f;
	public AnimationSetting[]           _animationNames;
	public Animator						_animator;
	private int							_animationIndex = 0;

	public Text							_uiAnimationName;
	public Text							_uiCameraMode;

	// Use this for initialization
	public void Start()
	{
		SetupAnimation();
	}

	public void OnNextAnimation()
	{
		// Wraps forward: with 3 entries, index 2 becomes 0.
		_animationIndex = (_animationIndex+1)%_animationNames.Length;
		SetupAnimation();
	}

	public void OnPreviousAnimation()
	{
		// Length is added first so the left side never goes negative, because C# % keeps its sign:
		// index 0 with 3 entries becomes 2.
		_animationIndex = (_animationIndex+_animationNames.Length-1)%_animationNames.Length;
		SetupAnimation();
	}

	private void SetupAnimation()
	{
		var settings = _animationNames[_animationIndex];
		_uiAnimationName.text = settings._animationName;
		_animator.Play(settings._animatorStateName, 0);
	}

	public void OnToggleCameraMode()
	{
		_cameraMode = (_cameraMode == CameraMode.Orbit) ? CameraMode.Static : CameraMode.Orbit;
		_uiCameraMode.text = _cameraMode.ToString();
	}

	public void Update()
	{
		if(Input.GetKeyDown(KeyCode.RightArrow))
			OnNextAnimation();

		if(Input.GetKeyDown(KeyCode.LeftArrow))
			OnPreviousAnimation();

		if(_cameraMode == CameraMode.Orbit)
			_orbitTransform.rotation *= Quaternion.AngleAxis(_orbitSpeed*Time.deltaTime, Vector3.up);
	}
}
