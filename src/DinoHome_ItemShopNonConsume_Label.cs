/*
 * Marks a one-time shop item as sold out or available each time it is enabled, based on packName.
 * "ultimateCharacter" follows the second character's unlock state, and "removeAds" follows a
 * PlayerPrefs flag. SetSoldOutUI lets other code show the sold-out state at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DinoHome_ItemShopNonConsume_Label : MonoBehaviour {

    [Header("UI Object")]
    public GameObject SoldOut;
    public Text buttonShow_text;

    [Header("Pack Data")]
    public string packName;

    [Tooltip("Normal Variable")]
    private string nowStatus = "Normal";

    // Event :: OnEnable
    void OnEnable()
    {
        SetLabel();
    }

    void SetLabel()
    {
        CheckNowStatus();

        if (nowStatus == "SoldOut")
        {
            SoldOut.SetActive(true);
            buttonShow_text.text = "SOLD OUT";
        }
        else if (nowStatus == "Normal")
        {
            // The button text is not reset here, so it keeps whatever it last held.
            SoldOut.SetActive(false);
        }
    }

    public void SetSoldOutUI()
    {
        nowStatus = "SoldOut";
        SoldOut.SetActive(true);
        buttonShow_text.text = "SOLD OUT";
    }

    /// <summary>
    /// Any other packName leaves nowStatus unchanged, which is "Normal" on first use.
    /// </summary>
    void CheckNowStatus()
    {
        if (packName == "ultimateCharacter")
        {
            if (StaticStatus_Player.Character_2.isUnlock)
            {
                nowStatus = "SoldOut";
            }
            else
            {
                nowStatus = "Normal";
            }
        }

        if (packName == "removeAds")
        {
            if (PlayerPrefs.GetInt("removeAds") == 1)
            {
                nowStatus = "SoldOut";
            }
            else
            {
                nowStatus = "Normal";
            }
        }
    }
}
