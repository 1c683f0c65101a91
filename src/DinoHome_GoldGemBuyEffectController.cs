using UnityEngine;

/// <summary>
/// Plays the gem effect beside the mini gem counter when the gem total changes.
/// </summary>
public class DinoHome_GoldGemBuyEffectController : MonoBehaviour {

    [Header("Effect")]
    public GameObject miniGemEffect;
    public float effectTime = 1f;

    [Header("Sound")]
    public AudioClip gem_sound;

    public void SpawnMiniGemEffect()
    {
        AudioSource.PlayClipAtPoint(gem_sound, this.transform.position);

        // A copy of the inactive template under the same parent, so each change gets its own
        // effect.
        GameObject temp = Instantiate(miniGemEffect, miniGemEffect.transform.position, miniGemEffect.transform.rotation);
        temp.transform.SetParent(miniGemEffect.transform.parent);
        temp.transform.localPosition = miniGemEffect.transform.localPosition;
        temp.SetActive(true);

        Destroy(temp, effectTime);
    }
}
