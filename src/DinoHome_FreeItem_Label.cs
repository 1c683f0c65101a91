/*
 * Counts down a free-item offer measured from the first-play time stored in PlayerPrefs, and shows
 * or hides the offer panel. CheckNowStatus decides between "Normal" and "Expired". While Normal,
 * Update ticks the remaining seconds down each frame and rewrites the HH:MM:SS label. On reaching
 * zero it stores a persistent expired flag, which later checks read as expired.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DinoHome_FreeItem_Label : MonoBehaviour {

    [Header("UI Object")]
    public GameObject freeItem;
    public Text countTime_text;

    [Header("Extra Pack Data")]
    public float timeExpiredMin;

    [Header("Sound")]
    public AudioClip close_sound;

    private double nowTimeExpired;
    private bool isOpenFirst;

    [Tooltip("Normal Variable")]
    private string nowStatus = "Expired";

    // Event :: Start
    void Start()
    {
        // The first status check is delayed by 0.3 seconds. Until then nowStatus stays "Expired",
        // so Update does no counting.
        Invoke("CheckNowStatus", 0.3f);
    }

    // Event :: Update
    void Update()
    {
        CheckTimeToExpired();
    }

    // Event :: Button
    public void OpenFreeItem()
    {
        freeItem.SetActive(true);
        SetLabel();
        isOpenFirst = true;
    }

    public void CloseButton()
    {
        AudioSource.PlayClipAtPoint(close_sound, this.transform.position);
        freeItem.SetActive(false);
    }

    void SetLabel()
    {
        CheckNowStatus();
        if (nowStatus == "Expired")
        {
            freeItem.SetActive(false);
        }
        else if (nowStatus == "Normal")
        {
            TimeSpan date = TimeSpan.FromSeconds(nowTimeExpired);
            // Whole days are folded into the hour field, so 1 day 2 hours reads as 26:xx:xx.
            countTime_text.text = string.Format("{0:D2}:{1:D2}:{2:D2}", date.Hours + date.Days * 24, date.Minutes, date.Seconds);
        }

        if (isOpenFirst)
        {
            freeItem.SetActive(false);
        }
    }

    void CheckTimeToExpired()
    {
        if (nowStatus == "Normal")
        {
            nowTimeExpired -= Time.deltaTime;

            if(nowTimeExpired <= 0)
            {
                nowStatus = "Expired";
                PlayerPrefs.SetInt("expiredFreeItems", 1);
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
        // Unlocking the second character or a stored expired flag ends the offer without
        // consulting the clock.
        if(StaticStatus_Player.Character_2.isUnlock || PlayerPrefs.GetInt("expiredFreeItems") == 1)
        {
            nowStatus = "Expired";
        }
        else
        {
            // Remaining seconds are the offer length in minutes times 60, minus the wall-clock
            // seconds since first play. For example, 60 minutes with 1500 s elapsed leaves 2100 s.
            nowTimeExpired = (timeExpiredMin * 60) - (DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("firstTimePlay"))).TotalSeconds;

            if (nowTimeExpired <= 0)
            {
                nowStatus = "Expired";
                PlayerPrefs.SetInt("expiredFreeItems", 1);
            }
            else
            {
                nowStatus = "Normal";
            }
        }
    }
}
