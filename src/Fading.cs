using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a full-screen image in or out; nothing moves until BeginFade is called.
/// </summary>
public class Fading : MonoBehaviour
{
	[Header("UI Object")]
	public Image fade_image;

	[Header("Fade Data")]
	public float fadeSpeed = 0.8f;

	[Tooltip("Normal Variable")]
	private int fadeDir = 0;

	// Event :: Update
	void Update()
	{
		Color color = fade_image.color;
		color.a = Mathf.Clamp01(color.a + fadeDir * fadeSpeed * Time.deltaTime);
		fade_image.color = color;
	}

	/// <summary>
	/// Direction +1 fades to black, -1 back to clear.
	/// </summary>
	public float BeginFade(int direction)
	{
		fadeDir = direction;
		return fadeSpeed;
	}
}
