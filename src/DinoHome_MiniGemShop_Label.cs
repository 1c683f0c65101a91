/*
 * Watches the global gem count and spawns a mini gem effect whenever it differs from the last
 * value seen. The text itself is written only in OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;

public class DinoHome_MiniGemShop_Label : MonoBehaviour {

    public DinoHome_GoldGemBuyEffectController goldGemBuyEffectController;

    public TextFx.TextFxUGUI showMiniGem_text;

    private double showGem;

    // Event :: Update
    void Update()
    {
        CheckGemChange();
    }

    // Event :: OnEnable
    void OnEnable()
    {
        showGem = StaticStatus_Game.nowGem;
        showMiniGem_text.text = showGem + "";
    }

    void CheckGemChange()
    {
        // Any change, up or down, triggers one effect. The cache is then updated so the same
        // change does not fire again.
        if(showGem != StaticStatus_Game.nowGem)
        {
            showGem = StaticStatus_Game.nowGem;
            goldGemBuyEffectController.SpawnMiniGemEffect();
        }
    }
}
