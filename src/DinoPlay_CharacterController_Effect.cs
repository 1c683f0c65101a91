/*
 * Plays the player character's feedback: hit sound and floating damage text, level-up text with a
 * particle copy, death blood, growl and kill camera shakes, and the heal and bleeding objects.
 * Copies are made from hidden template objects in the scene, reparented under the template's
 * parent so they appear where it is, and destroyed after two seconds. Camera shakes and the
 * circular sway go through the static camera-effect holder, so that camera must have registered
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class DinoPlay_CharacterController_Effect : MonoBehaviour 
{

	[Header("Effect")]
	public GameObject DieBloodEffect;
	public GameObject BloodEffect;
	public GameObject HealEffect;
	public GameObject LevelUpEffect;
	public GameObject LevelUp_text;
	public GameObject Damage_text;

	[Header("Sound")]
	public AudioClip dieBlood_sound;
	public AudioClip evole_sound;
	public AudioClip growl_sound;
	public AudioClip hit_sound;

	public void PlayKillSoundEffect()
	{
		StaticDinoPlay_CameraEffect.KillEnemyShake();
	}

	public void PlayGrowlSoundEffect()
	{
		StaticDinoPlay_CameraEffect.GrowlShake();
		AudioSource.PlayClipAtPoint(growl_sound, this.transform.position, 0.9f);
	}

	public void ShowDamageEffect(string dmg)
	{
		AudioSource.PlayClipAtPoint(hit_sound, this.transform.position, 0.7f);

		// Only the local position is copied. The rotation is the template's world rotation, which
		// SetParent keeps by default.
		GameObject temp = Instantiate (Damage_text, Damage_text.transform.position, Damage_text.transform.rotation);
		temp.transform.SetParent(Damage_text.transform.parent);
		temp.transform.localPosition = Damage_text.transform.localPosition;
		temp.GetComponent<Text>().text = dmg;
		temp.SetActive(true);
		
		Destroy(temp,2);
	}

	public void LevelUpWithTextEffect()
	{
		AudioSource.PlayClipAtPoint(evole_sound, this.transform.position, 0.7f);

		GameObject temp = Instantiate (LevelUp_text, LevelUp_text.transform.position, LevelUp_text.transform.rotation);
		temp.transform.SetParent(LevelUp_text.transform.parent);
		temp.transform.localPosition = LevelUp_text.transform.localPosition;
		temp.SetActive(true);

		Destroy(temp,2);

		GameObject effectUp = Instantiate (LevelUpEffect, LevelUpEffect.transform.position, LevelUpEffect.transform.rotation);
		effectUp.transform.SetParent(LevelUpEffect.transform.parent);
		// SetParent keeps world scale, which can change the local value, so the template's local
		// scale is applied again afterwards.
		effectUp.transform.localScale = LevelUpEffect.transform.localScale;
		effectUp.SetActive(true);

		Destroy(effectUp,2);
	}

	public void StartHealEffect()
	{
		HealEffect.SetActive(true);
	}

	public void StopHealEffect()
	{
		HealEffect.SetActive(false);
	}

	public void DieEffect()
	{
		AudioSource.PlayClipAtPoint(dieBlood_sound, this.transform.position);
		StaticDinoPlay_CameraEffect.KillEnemyShake();
		GameObject tempDie = Instantiate( DieBloodEffect, this.transform.position, this.transform.rotation );
		Destroy(tempDie,2);
	}

	public void StartBloodEffect()
	{
		// Bleeding and the camera sway start and stop together, and StopBloodEffect undoes both.
		BloodEffect.SetActive(true);
		StaticDinoPlay_CameraEffect.StartMoveCameraCircle();
	}

	public void StopBloodEffect()
	{
		BloodEffect.SetActive(false);
		StaticDinoPlay_CameraEffect.StoptMoveCameraCircle();
	}
}
