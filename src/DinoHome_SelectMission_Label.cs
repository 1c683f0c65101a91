/*
 * Sets one mission button to locked, active or cleared when it is enabled, using thisMission and
 * the global mission status. Missions numbered up to nowUnlockMission are selectable. Among those,
 * a mission whose Mission_N class reports isCleared gets the cleared label. Each Set*Label helper
 * switches the icon tint and all four child objects together.
 */
using UnityEngine;
using UnityEngine.UI;

public class DinoHome_SelectMission_Label : MonoBehaviour {

    [Header("UI Object")]
    public Image icon_pic;
    public GameObject clear_text;
    public GameObject lock_text;
    public GameObject select_button;
    public GameObject lock_button;

    [Header("Public Parameter")]
    public int thisMission;

    // Event :: OnEnable
    void OnEnable()
    {
        SetLabel();
    }

    void SetLabel()
    {
        // For example, with nowUnlockMission at 3, missions 1 to 3 are checked for clearing and
        // mission 4 and above are locked.
        if (thisMission <= StaticStatus_Mission.NowMission.nowUnlockMission)
        {
            // Each mission number maps to its own static class. An unlocked number outside 1 to 12
            // therefore falls through to the active label.
            if (thisMission == 1 && StaticStatus_Mission.Mission_1.isCleared)
            {
                SetClearedLabel();
            }
            else if (thisMission == 2 && StaticStatus_Mission.Mission_2.isCleared)
            {
                SetClearedLabel();
            }
            else if (thisMission == 3 && StaticStatus_Mission.Mission_3.isCleared)
            {
                SetClearedLabel();
            }
            else if (thisMission == 4 && StaticStatus_Mission.Mission_4.isCleared)
            {
                SetClearedLabel();
            }
            else if (thisMission == 5 && StaticStatus_Mission.Mission_5.isCleared)
            {
                SetClearedLabel();
            }
            else if (thisMission == 6 && StaticStatus_Mission.Mission_6.isCleared)
            {
                SetClearedLabel();
            }
            else if (thisMission == 7 && StaticStatus_Mission.Mission_7.isCleared)
            {
                SetClearedLabel();
            }
            else if (thisMission == 8 && StaticStatus_Mission.Mission_8.isCleared)
            {
                SetClearedLabel();
            }
            else if (thisMission == 9 && StaticStatus_Mission.Mission_9.isCleared)
            {
                SetClearedLabel();
            }
            else if (thisMission == 10 && StaticStatus_Mission.Mission_10.isCleared)
            {
                SetClearedLabel();
            }
            else if (thisMission == 11 && StaticStatus_Mission.Mission_11.isCleared)
            {
                SetClearedLabel();
            }
            else if (thisMission == 12 && StaticStatus_Mission.Mission_12.isCleared)
            {
                SetClearedLabel();
            }
            else
            {
                SetActiveLabel();
            }
        }
        else
        {
            SetLockLabel();
        }
    }

    void SetActiveLabel()
    {
        // Vector4.one converts to opaque white, leaving the icon in its own colours.
        icon_pic.color = Vector4.one;
        clear_text.SetActive(false);
        lock_text.SetActive(false);
        select_button.SetActive(true);
        lock_button.SetActive(false);
    }

    void SetClearedLabel()
    {
        // Same look as the active label plus the clear text; a cleared mission stays selectable.
        icon_pic.color = Vector4.one;
        clear_text.SetActive(true);
        lock_text.SetActive(false);
        select_button.SetActive(true);
        lock_button.SetActive(false);
    }

    void SetLockLabel()
    {
        // Opaque black turns the icon into a silhouette for locked missions.
        icon_pic.color = new Vector4(0, 0, 0, 1);
        clear_text.SetActive(false);
        lock_text.SetActive(true);
        select_button.SetActive(false);
        lock_button.SetActive(true);
    }

}
