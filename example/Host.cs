/*
 * Drives the main menu without the Unity engine: builds a scene with one button per Status, then
 * replays each command-line argument as a mouse click, a touch, an Escape press or a stored
 * preference. Build and the loop in Main share the stubs' static state (scene, Input, PlayerPrefs,
 * Application), so the order of these calls matters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using UnityEngine;

// Does Unity's part for the main menu: builds its scene, starts its buttons and delivers each
// player action named on the command line.
public static class Host
{
    public static Dictionary<string, mainmenu> Build()
    {
        // Clears the old scene first so that a rebuild after a level load doesn't keep objects
        // from the previous one.
        GameObject.NewScene();
        // Registers the objects the menu addresses by name, such as the ad prefabs that the tests
        // see receiving messages.
        foreach (var name in new[] { "adbuddizPrefab", "admobPrefab", "Music", "mainmenu/abtn_QuickPlay",
            "mainmenu/abtn_tournament", "mainmenu/abtn_setting", "mainmenu/abtn_hellp", "mainmenu/abtn_more" })
            new GameObject(name);
        var loading = new GameObject("Loading window");
        var help = new GameObject("Help window");
        Texture2D normal = new(), selected = new();
        var sound = new AudioSource();
        // Makes one button per Status, keyed by its enum name. All buttons share the same
        // textures, sound and windows.
        var menu = Enum.GetValues<Status>().ToDictionary(s => s.ToString(), s => new mainmenu {
            btn = s, normal_texture = normal, selectr_texture = selected, as_button = sound,
            Loaing_window = loading, Help_window = help });
        foreach (var button in menu.Values) {
            button.guiTexture.texture = normal;
            // Stacks the buttons in a column of 100x100 squares at y = 100 × ordinal, so Setting
            // (ordinal 6) covers y 600–700.
            button.guiTexture.rect = new RectangleF(0, 100 * (int)button.btn, 100, 100);
            // Start runs only after the texture and rect are set.
            button.Start();
        }
        return menu;
    }

    /// <summary>
    /// Aims at the centre of the button's square, so Setting gives (50, 650).
    /// </summary>
    public static Touch At(mainmenu button, TouchPhase phase) =>
        new Touch { phase = phase, position = new Vector2(50, 100 * (int)button.btn + 50) };

    /// <summary>
    /// Simulates one frame: the input set here stays in the static Input until the next call
    /// overwrites it.
    /// </summary>
    public static void Frame(IEnumerable<mainmenu> buttons, KeyCode key, params Touch[] touches)
    {
        Input.keyDown = key;
        Input.touches = touches;
        foreach (var button in buttons) {
            button.Update();
        }
    }

    static void Main(string[] args)
    {
        var menu = Build();
        foreach (var action in args) {
            Console.WriteLine("> " + action);
            // Cleared so the check at the end tells whether this action loaded a level.
            Application.loadedLevelName = null;
            var pref = action.Split('=');
            // A bare button name is a mouse click: enter, release, leave.
            if (menu.TryGetValue(action, out var button)) {
                button.OnMouseEnter();
                button.OnMouseUp();
                button.OnMouseExit();
            }
            else if (action.StartsWith("tap:") && menu.TryGetValue(action[4..], out button)) {
                Frame(menu.Values, KeyCode.None, At(button, TouchPhase.Began));
                Frame(menu.Values, KeyCode.None, At(button, TouchPhase.Ended));
            }
            else if (action == "Escape") {
                Frame(menu.Values, KeyCode.Escape);
            }
            else if (pref.Length == 2 && int.TryParse(pref[1], out var value)) {
                PlayerPrefs.SetInt(pref[0], value);
            }
            else {
                Console.WriteLine("no such action: " + action);
            }
            // A loaded level stands for a new scene, so the menu is built afresh.
            if (Application.loadedLevelName != null) {
                menu = Build();
            }
        }
    }
}
