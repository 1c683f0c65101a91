/*
 * Shows the player's level and experience on a bar and label, and drives the gem-cost upgrade
 * button. Each time the object is enabled, SetLabel caches the level, max level, gem cost and
 * experience percent from the player status and utility helpers. Upgrade_Button then works from
 * those cached values, so they reflect the state at the last enable. It calls into the game
 * controller and effect controller only when gems cover the cost, and takes the ultimate path for
 * the final level step.
 */
using UnityEngine;
using UnityEngine.UI;

public class DinoHome_ExpButtonController_Label : MonoBehaviour {

    [Header("UI Object")]
    public GameObject Exp_fill;
    public Text ShowLv_text;
    public Text ShowExp_text;
    public GameObject Upgrade_button;
    public GameObject Medel;

    [Header("Pic Change")]
    public Sprite Foreground_upgrade;
    public Sprite Foreground_notUpgrade;
    public Sprite FrameButton_upgrade;
    public Sprite FrameButton_notupgrade;

    [Header("GameCalculator")]
    public DinoHome_GameController gameController;
    public DinoHome_ExpButtonController_Effect expButtonEffect;

    [Tooltip("Normal Variable")]
    private int nowLevel;
    private int maxLevel;
    private int gemRequired;
    private float percentExp;

    // Event :: OnEnable
    void OnEnable()
    {
        SetLabel();
    }

    void SetLabel()
    {
        nowLevel = StaticStatus_Player.NowPlayer.nowLevel;
        maxLevel = StaticStatus_Player.NowPlayer.maxLevel;
        gemRequired = Utility_Player.CalculateGemRequired();
        percentExp = Utility_Player.CalculateExpPercent();

        // At or above max level the bar is forced full, the cost button is hidden and the medal is
        // shown in its place.
        if(nowLevel >= maxLevel)
        {
            SetFillExpBar(100);
            ShowLv_text.text = "LV. " + nowLevel;
            ShowExp_text.text = "EXP : MAX";
            Upgrade_button.SetActive(false);
            Medel.SetActive(true);
        }
        else
        {
            SetFillExpBar(percentExp);
            ShowLv_text.text = "LV. " + nowLevel;
            ShowExp_text.text = "EXP : " + percentExp.ToString("0.00") + "%";
            Upgrade_button.SetActive(true);
            // The button frame and its first child's image both swap sprites to signal whether the
            // gem count covers the cost. The button stays active either way, and Upgrade_Button
            // repeats the gem check.
            if(StaticStatus_Game.nowGem >= gemRequired)
            {
                // Can Upgarde
                Upgrade_button.transform.GetChild(0).GetComponent<Image>().sprite = Foreground_upgrade;
                Upgrade_button.GetComponent<Image>().sprite = FrameButton_upgrade;
            }
            else
            {
                // Can't Upgrade
                Upgrade_button.transform.GetChild(0).GetComponent<Image>().sprite = Foreground_notUpgrade;
                Upgrade_button.GetComponent<Image>().sprite = FrameButton_notupgrade;
            }
            // The cost text sits on the first child of the button's first child.
            Upgrade_button.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = gemRequired + "";
            Medel.SetActive(false);
        }
    }

    void SetFillExpBar(float percent)
    {
        // Scales only the x axis. percent is on a 0–100 scale, so 45.5 becomes a scale of 0.455
        // and 100 fills the bar.
        Exp_fill.transform.localScale = new Vector3(percent/100, 1, 1);
    }

    // Upgrade Button
    public void Upgrade_Button()
    {
        if (nowLevel >= maxLevel)
            return;

        if (StaticStatus_Game.nowGem >= gemRequired)
        {
            // When exactly one level remains, e.g. nowLevel 9 with maxLevel 10, the ultimate calls
            // run instead of the normal upgrade. Both paths pass the fill effect the percent
            // cached before the upgrade.
            if(nowLevel == maxLevel - 1)
            {
                gameController.ExpButton_Ultimate();
                expButtonEffect.UltimateEffect();
                expButtonEffect.StartFillEffect(percentExp);
            }
            else
            {
                gameController.ExpButton_Upgrade();
                expButtonEffect.UpgradeEffect();
                expButtonEffect.StartFillEffect(percentExp);
            }
        }
    }
}
