/*
 * Start clears the shared press flag, marks a match as started and, on first run only, seeds
 * player flags and sound; play_btn_sound plays only while sound is 1.
 */
using System;
using UnityEngine;

[Serializable]
public partial class mainmenu : MonoBehaviour
{
    public virtual void Start()
    {
        is_btn_press = false;
        PlayerPrefs.SetInt("is_match_start", 1);
        // The one key gates all three defaults.
        if (!PlayerPrefs.HasKey("flag_player_no")) {
            PlayerPrefs.SetInt("flag_player_no", 0);
            PlayerPrefs.SetInt("flag_oplayer_no", 2);
            PlayerPrefs.SetInt("sound", 1);
        }
        WPresage.Initialize();
    }
    public virtual void play_btn_sound()
    {
        if (PlayerPrefs.GetInt("sound") == 1) {
            as_button.Play();
        }
    }
}
