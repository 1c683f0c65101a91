/*
 * Drives one shop pack card through three states: "Normal" with a live countdown, "Expired" and
 * "SoldOut". It toggles three child panels and sets the timer and button texts to match. On
 * enable, CheckNowStatus reads PlayerPrefs for packName: a purchase flag wins, then a stored
 * expired flag, and otherwise the remaining time is derived from the stored first-play time. While
 * Normal, Update counts down each frame; at zero it persists the pack's expired flag and redraws.
 * Because the countdown only runs in Normal, any switch to sold out also stops it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DinoHome_ItemShopExtraPack_Label : MonoBehaviour {

    [Header("UI Object")]
    public GameObject Normal;
    public GameObject Expired;
    public GameObject SoldOut;
    public Text countTime_text;
    public Text buttonShow_text;

    [Header("Extra Pack Data")]
    public string packName;
    public float timeExpiredMin;
    /// <summary>
    /// Remaining seconds of the offer, meaningful only while nowStatus is "Normal".
    /// </summary>
    private double nowTimeExpired;

    [Tooltip("Normal Variable")]
    private string nowStatus = "Normal";

    // Event :: Update
    void Update()
    {
        CheckTimeToExpired();
    }

    // Event :: OnEnable
    void OnEnable()
    {
        SetLabel();
    }

    void SetLabel()
    {
        CheckNowStatus();

        if(nowStatus == "SoldOut")
        {
            Normal.SetActive(false);
            Expired.SetActive(false);
            SoldOut.SetActive(true);
            countTime_text.text = "00:00:00";
            buttonShow_text.text = "SOLD OUT";
        }
        else if(nowStatus == "Expired")
        {
            Normal.SetActive(false);
            Expired.SetActive(true);
            SoldOut.SetActive(false);
            countTime_text.text = "00:00:00";
            buttonShow_text.text = "EXPIRED";
        }
        else if(nowStatus == "Normal")
        {
            Normal.SetActive(true);
            Expired.SetActive(false);
            SoldOut.SetActive(false);

            TimeSpan date = TimeSpan.FromSeconds(nowTimeExpired);
            // Whole days are folded into the hours, so 90000 s shows as 25:00:00.
            countTime_text.text = string.Format("{0:D2}:{1:D2}:{2:D2}", date.Hours + date.Days * 24, date.Minutes, date.Seconds);
        }
    }

    /// <summary>
    /// Sets the same visuals as the SoldOut branch of SetLabel without reading PlayerPrefs.
    /// </summary>
    public void SetSoldOutUI()
    {
        nowStatus = "SoldOut";
        Normal.SetActive(false);
        Expired.SetActive(false);
        SoldOut.SetActive(true);
        countTime_text.text = "00:00:00";
        buttonShow_text.text = "SOLD OUT";
    }

    void CheckTimeToExpired()
    {
        if(nowStatus == "Normal")
        {
            nowTimeExpired -= Time.deltaTime;

            if(nowTimeExpired <= 0)
            {
                nowStatus = "Expired";
                // Only the two known pack names persist an expired flag. CheckNowStatus reads
                // these keys on the next enable, so the card stays expired.
                if (packName == "ExtraPack_1")
                {
                    PlayerPrefs.SetInt("expiredExtra_1", 1);
                }
                else if (packName == "ExtraPack_2")
                {
                    PlayerPrefs.SetInt("expiredExtra_2", 1);
                }
                SetLabel();
            }
            else
            {
                TimeSpan date = TimeSpan.FromSeconds(nowTimeExpired);
                countTime_text.text = string.Format("{0:D2}:{1:D2}:{2:D2}", date.Hours + date.Days * 24, date.Minutes, date.Seconds);
            }
        }
    }

    void CheckNowStatus()
    {
        // The purchase flag is checked before expiry, so a bought pack shows sold out even after
        // its timer has run out.
        if (packName == "ExtraPack_1")
        {
            if (PlayerPrefs.GetInt("buyExtra_1") == 1)
            {
                nowStatus = "SoldOut";
            }
            else
            {
                if (PlayerPrefs.GetInt("expiredExtra_1") == 1)
                {
                    nowStatus = "Expired";
                }
                else
                {
                    // Both packs measure from the same first-play time, each against the
                    // timeExpiredMin set on its own component.
                    nowTimeExpired = (timeExpiredMin * 60) - (DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("firstTimePlay"))).TotalSeconds;

                    if (nowTimeExpired <= 0)
                    {
                        nowStatus = "Expired";
                        PlayerPrefs.SetInt("expiredExtra_1", 1);
                    }
                    else
                    {
                        nowStatus = "Normal";
                    }
                }
            }
        }

        if (packName == "ExtraPack_2")
        {
            if (PlayerPrefs.GetInt("buyExtra_2") == 1)
            {
                nowStatus = "SoldOut";
            }
            else
            {
                if (PlayerPrefs.GetInt("expiredExtra_2") == 1)
                {
                    nowStatus = "Expired";
                }
                else
                {
                    nowTimeExpired = (timeExpiredMin * 60) - (DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("firstTimePlay"))).TotalSeconds;

                    if (nowTimeExpired <= 0)
                    {
                        nowStatus = "Expired";
                        PlayerPrefs.SetInt("expiredExtra_2", 1);
                    }
                    else
                    {
                        nowStatus = "Normal";
                    }
                }
            }
        }
    }
}
