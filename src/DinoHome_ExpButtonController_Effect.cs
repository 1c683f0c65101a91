using UnityEngine;
using System.Collections;

/// <summary>
/// Effects of the EXP button: a sound and an effect object for each kind of level-up, and the bar
/// filling to full before the label shows the new level.
/// </summary>
public class DinoHome_ExpButtonController_Effect : MonoBehaviour {

    [Header("UI Object")]
    public DinoHome_ExpButtonController_Label expButtonLabel;

    [Header("Effect")]
    public GameObject upgradeEffect;
    public GameObject ultimateEffect;
    public float effectTime = 2f;
    public float fillTime = 0.5f;

    [Header("Sound")]
    public AudioClip upgrade_sound;
    public AudioClip ultimate_sound;

    public void UpgradeEffect()
    {
        AudioSource.PlayClipAtPoint(upgrade_sound, this.transform.position);
        Destroy(Instantiate(upgradeEffect, upgradeEffect.transform.position, upgradeEffect.transform.rotation), effectTime);
    }

    public void UltimateEffect()
    {
        AudioSource.PlayClipAtPoint(ultimate_sound, this.transform.position);
        Destroy(Instantiate(ultimateEffect, ultimateEffect.transform.position, ultimateEffect.transform.rotation), effectTime);
    }

    public void StartFillEffect(float percent)
    {
        StartCoroutine("FillEffect", percent);
    }

    /// <summary>
    /// Fills from the old percent to full in fillTime, then re-enables the label so that its
    /// OnEnable shows the new level and gem price.
    /// </summary>
    IEnumerator FillEffect(float percent)
    {
        float fill = percent;
        while (fill < 100)
        {
            yield return null;
            fill = Mathf.MoveTowards(fill, 100, 100 / fillTime * Time.deltaTime);
            expButtonLabel.Exp_fill.transform.localScale = new Vector3(fill / 100, 1, 1);
        }
        expButtonLabel.gameObject.SetActive(false);
        expButtonLabel.gameObject.SetActive(true);
    }
}
