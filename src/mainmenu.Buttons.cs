/*
 * Each menu button highlights itself and plays a click on hover or touch, and on release runs
 * ActionUp, which branches on its btn value. Depending on the branch, it sets PlayerPrefs flags,
 * shows the loading window and loads a scene, opens a store page, or shows help. The static
 * is_btn_press is shared by every instance, so once a branch sets it, releases on all buttons are
 * ignored until Start or reset clears it. Touches are polled in Update on any platform, while the
 * mouse callbacks act only when IsMobile is false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class mainmenu : MonoBehaviour
{
    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    /// <summary>
    /// Read at release time to choose the ActionUp branch, and also by Update and btn_animtions.
    /// </summary>
    public Status btn = Status.Play_quick_match;
    [NonSerialized]
    public static bool is_btn_press = false;
    public GameObject Loaing_window;
    public AudioSource as_button;
    public GameObject Help_window;
    public virtual void Update()
    {
        if (Input.touchCount > 0) {
            for (var i = 0; i < Input.touchCount; ++i) {
                var t = Input.GetTouch(i);
                if (t.phase == TouchPhase.Began) {
                    // The touch path doesn't check IsMobile, so it fires on any platform that
                    // reports touches.
                    if (guiTexture.HitTest(t.position)) {
                        guiTexture.texture = selectr_texture;
                        play_btn_sound();
                    }
                }
                // The action fires if the lift point is inside the texture, wherever the touch
                // began.
                if (t.phase == TouchPhase.Ended) {
                    if (!is_btn_press && guiTexture.HitTest(t.position)) {
                        StartCoroutine_Auto(ActionUp());
                    }
                    // Reset on every ended touch, even outside the button, so the highlight never
                    // stays after a lift.
                    guiTexture.texture = normal_texture;
                }
            }
        }
        // Only the instance whose btn is Rating quits on Escape; every other instance returns
        // here.
        if (!(btn == Status.Rating && Input.GetKeyDown(KeyCode.Escape))) {
            return;
        }
        Application.Quit();
    }
    public virtual void OnMouseEnter()
    {
        if (!IsMobile()) {
            guiTexture.texture = selectr_texture;
            play_btn_sound();
            Debug.Log("press button");
        }
    }
    public virtual void OnMouseExit()
    {
        if (!IsMobile()) {
            guiTexture.texture = normal_texture;
        }
    }
    public virtual void OnMouseUp()
    {
        if (!is_btn_press && !IsMobile()) {
            StartCoroutine_Auto(ActionUp());
        }
    }
    public virtual IEnumerator ActionUp()
    {
        var handler1 = new WHandlerImpl();
        // Copied once when the coroutine starts, so the branch stays fixed across the wait in
        // New_tounament.
        var pressed = btn;
        if (pressed == Status.Quick_Match) {
            if (IsFree()) {
                GameObject.Find("adbuddizPrefab").SendMessage("Show_ads_interstitial");
                GameObject.Find("admobPrefab").SendMessage("show_banner");
            }
            PlayerPrefs.SetInt("is_Quickmatch", 1);
            is_btn_press = true;
            Loaing_window.active = true;
            Application.LoadLevel("Quickplay");
        }
        else if (pressed == Status.Play_quick_match) {
            is_btn_press = true;
            Loaing_window.active = true;
            Application.LoadLevel("stadium_select");
            // Application.LoadLevel switches scenes after the current frame, so these writes still
            // run before the next scene starts.
            PlayerPrefs.SetInt("is_match_start", 1);
            PlayerPrefs.SetInt("is_Quickmatch", 1);
        }
        else if (pressed == Status.Play_tounament) {
            is_btn_press = true;
            PlayerPrefs.SetInt("is_match_start", 1);
            Loaing_window.active = true;
            PlayerPrefs.SetInt("is_Quickmatch", 0);
            // GetInt returns 0 for a missing key, so a first run without this key goes to
            // tounament_1.
            if (PlayerPrefs.GetInt("is_tounament_team_set") == 0) {
                Application.LoadLevel("tounament_1");
            }
            else {
                Application.LoadLevel("tounament_2");
            }
        }
        else if (pressed == Status.Tournament) {
            is_btn_press = true;
            if (IsFree()) {
                GameObject.Find("adbuddizPrefab").SendMessage("Show_ads_interstitial");
            }
            PlayerPrefs.SetInt("is_Quickmatch", 0);
            PlayerPrefs.SetInt("is_match_start", 1);
            Loaing_window.active = true;
            if (PlayerPrefs.GetInt("is_tounament_team_set") == 0) {
                Application.LoadLevel("tounament_1");
            }
            else {
                Application.LoadLevel("tounament_2");
            }
        }
        else if (pressed == Status.Back) {
            // Back does not set is_btn_press; reloading mainmenu runs Start, which clears it.
            Loaing_window.active = true;
            Application.LoadLevel("mainmenu");
        }
        else if (pressed == Status.New_tounament) {
            is_btn_press = true;
            // The flag is set before the one-second wait, so other releases during the wait are
            // ignored.
            yield return new WaitForSeconds(1f);
            Loaing_window.active = true;
            Application.LoadLevel("shop_football");
        }
        else if (pressed == Status.Setting) {
            is_btn_press = true;
            Loaing_window.active = true;
            Application.LoadLevel("setting");
            WPresage.AdToServe("interstitial", handler1);
        }
        else if (pressed == Status.Rating) {
            // Rating, MoreGames and AdFree only open a page and leave is_btn_press untouched, so
            // they can be pressed again.
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.footballgame");
        }
        else if (pressed == Status.MoreGames) {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
        }
        else if (pressed == Status.Helps) {
            // The flag blocks every button while help is shown, until reset runs or the scene
            // restarts.
            is_btn_press = true;
            Help_window.active = true;
        }
        else if (pressed == Status.AdFree) {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.footballgame");
        }
        else if (pressed == Status.Ground_1) {
            // Ground_1 and Ground_2 differ only in levelname (0 or 1) and target scene; both pause
            // the object named Music first.
            GameObject.Find("Music").SendMessage("pauseMusic");
            Loaing_window.active = true;
            PlayerPrefs.SetInt("levelname", 0);
            Application.LoadLevel("Football_Match 2");
            WPresage.AdToServe("interstitial", handler1);
        }
        else if (pressed == Status.Ground_2) {
            PlayerPrefs.SetInt("levelname", 1);
            GameObject.Find("Music").SendMessage("pauseMusic");
            Loaing_window.active = true;
            Application.LoadLevel("Football_Match 6");
            WPresage.AdToServe("interstitial", handler1);
        }
    }
    /// <summary>
    /// Only a button whose btn is Quick_Match, Tournament or Setting plays the out animations, on
    /// five children found by path under mainmenu.
    /// </summary>
    public virtual void btn_animtions()
    {
        if (btn == Status.Quick_Match || btn == Status.Tournament || btn == Status.Setting) {
            GameObject.Find("mainmenu/abtn_QuickPlay").gameObject.animation.Play("out_quickplay");
            GameObject.Find("mainmenu/abtn_tournament").gameObject.animation.Play("out_tournametn");
            GameObject.Find("mainmenu/abtn_setting").gameObject.animation.Play("out_setting");
            GameObject.Find("mainmenu/abtn_hellp").gameObject.animation.Play("out_help");
            GameObject.Find("mainmenu/abtn_more").gameObject.animation.Play("out_more");
        }
    }
    /// <summary>
    /// Other touch platforms return false here and so also get the mouse callbacks.
    /// </summary>
    public virtual bool IsMobile()
    {
        return Application.platform == RuntimePlatform.Android;
    }
    public virtual bool IsFree()
    {
        return true;
    }
    /// <summary>
    /// Clears the shared flag half a second after it is started as a coroutine.
    /// </summary>
    public virtual IEnumerator reset()
    {
        yield return new WaitForSeconds(0.5f);
        is_btn_press = false;
    }
}
