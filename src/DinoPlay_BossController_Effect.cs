/*
 * Plays the boss's hit, skill-hit, death and reward feedback. Each public method either spawns a
 * prefab copy at a marker object or beside a hidden UI template, plays one-shot sounds at this
 * object's position, and schedules its own cleanup with a timed Destroy. The methods share no
 * state beyond the inspector references, so they can be called in any order. The reward panel is
 * the one exception: it is reused rather than copied, so each call overwrites its text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DinoPlay_BossController_Effect : MonoBehaviour {

	[Header("Effect Pos")]
	public GameObject effectPos;
	public GameObject effectSkillPos;

	[Header("Pic Change")]
	public Sprite gem_pic;

	[Header("Effect")]
	public GameObject normal_effect;
	public GameObject skill_effect;
	public GameObject skill_effect_2;
	public GameObject die_effect;
	public GameObject damage_text;
	public GameObject rewardEffect;

	[Header("Sound")]
	public AudioClip explosionBase_sound;
	public AudioClip explosion_sound;
	public AudioClip dieBlood_sound;

	public AudioClip reward_sound;

	public AudioClip[] die_sound;

	public void NormalDamageEffect () 
	{
		// The copy is spawned at the marker's pose, not this object's, and is removed after one
		// second.
		Destroy(Instantiate(normal_effect, effectPos.transform.position, effectPos.transform.rotation),1f);
	}

	public void SkillDamageEffect()
	{
		AudioSource.PlayClipAtPoint(explosionBase_sound, this.transform.position);
		AudioSource.PlayClipAtPoint(explosion_sound, this.transform.position);

		// Both skill effects are raised 0.7 units above the marker; the first one lives one second,
		// the second one two seconds.
		Destroy(Instantiate(skill_effect, effectSkillPos.transform.position+new Vector3(0,0.7f,0), effectSkillPos.transform.rotation),1f);
		Destroy(Instantiate(skill_effect_2, effectSkillPos.transform.position+new Vector3(0,0.7f,0), effectSkillPos.transform.rotation),2f);
	}

	public void ShowRewardEffect(string type,string num, string exp)
	{
		// Only the gem sprite is ever swapped in. Other types keep whatever sprite the panel
		// already shows, including a gem set by an earlier call.
		if(type == "Gem")
		{
			rewardEffect.GetComponent<Image>().sprite = gem_pic;
		}
		// Child 0 holds the amount and child 1 the experience label, so the panel's child order
		// must match. For example, num "5" and exp "12" show "+5" and "+EXP 12".
		rewardEffect.transform.GetChild(0).GetComponent<Text>().text = "+"+num;
		rewardEffect.transform.GetChild(1).GetComponent<Text>().text = "+EXP "+exp;

		rewardEffect.SetActive(true);

		AudioSource.PlayClipAtPoint(reward_sound, this.transform.position);
	}

	public void ShowDamageTextEffect(string dmg)
	{
		// The template itself stays hidden and in place. The copy is reparented under the
		// template's parent and given its local pose so it appears where the template sits, and it
		// is removed after two seconds.
		GameObject temp = Instantiate (damage_text, damage_text.transform.position, damage_text.transform.rotation);
		temp.transform.SetParent(damage_text.transform.parent);
		temp.transform.localPosition = damage_text.transform.localPosition;
		temp.transform.localRotation = damage_text.transform.localRotation;
		temp.GetComponent<Text>().text = dmg;
		temp.SetActive(true);

		Destroy(temp,2f);
	}

	public void DieEffect()
	{
		AudioSource.PlayClipAtPoint(dieBlood_sound, this.transform.position);
		// Random.Range with ints excludes the upper bound, so any index of die_sound can be
		// picked. An empty array gives index 0, which throws here.
		AudioSource.PlayClipAtPoint(die_sound[Random.Range(0,die_sound.Length)], this.transform.position);
		Destroy(Instantiate(die_effect, effectPos.transform.position, effectPos.transform.rotation),2f);
	}
}
