/*
 * Tests the menu buttons through Host and judges their effects by what the stubs print to a
 * captured standard output and by the stored preferences. The stubs keep their state in statics,
 * which is why parallel runs are disabled. The constructor resets that state and rebuilds the menu
 * before each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainMenuTests
{
    readonly StringWriter output = new();
    readonly Dictionary<string, mainmenu> menu;

    public MainMenuTests()
    {
        // Build runs every Start, so the preferences must be empty before it.
        PlayerPrefs.DeleteAll();
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.loadedLevelName = null;
        Console.SetOut(output);
        menu = Host.Build();
    }

    string Click(string button)
    {
        // Only the release is sent, without enter or leave, and the result holds only this click's
        // output.
        output.GetStringBuilder().Clear();
        menu[button].OnMouseUp();
        return output.ToString();
    }

    [Fact]
    public void StartSetsDefaultsOnFirstLaunchOnly()
    {
        // Build's Start calls left these defaults: player 0, opponent 2, sound on, match start 1.
        Assert.Equal((0, 2, 1, 1), (PlayerPrefs.GetInt("flag_player_no"), PlayerPrefs.GetInt("flag_oplayer_no"),
            PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("is_match_start")));
        PlayerPrefs.SetInt("flag_player_no", 3);
        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.SetInt("is_match_start", 0);
        // A second Start keeps the stored player and sound values but sets is_match_start back to
        // 1 and clears the press lock.
        mainmenu.is_btn_press = true;
        menu["Back"].Start();
        Assert.Equal((3, 0, 1, false), (PlayerPrefs.GetInt("flag_player_no"), PlayerPrefs.GetInt("sound"),
            PlayerPrefs.GetInt("is_match_start"), mainmenu.is_btn_press));
    }

    [Fact]
    public void MouseHighlightsWithSoundUnlessMutedOrOnAndroid()
    {
        var button = menu["Setting"];
        button.OnMouseEnter();
        Assert.Same(button.selectr_texture, button.guiTexture.texture);
        Assert.Contains("button sound plays", output.ToString());
        button.OnMouseExit();
        Assert.Same(button.normal_texture, button.guiTexture.texture);
        // Once muted, entering still highlights but plays no sound.
        PlayerPrefs.SetInt("sound", 0);
        output.GetStringBuilder().Clear();
        button.OnMouseEnter();
        Assert.DoesNotContain("button sound plays", output.ToString());
        // On Android the test expects leaving to keep the highlight and a click to print nothing.
        Application.platform = RuntimePlatform.Android;
        button.OnMouseExit();
        Assert.Same(button.selectr_texture, button.guiTexture.texture);
        Assert.Empty(Click("Setting"));
    }

    [Fact]
    public void TouchHighlightsOnBeginAndPressesOnlyWhenEndedOnButton()
    {
        var button = menu["Setting"];
        Host.Frame(menu.Values, KeyCode.None, Host.At(button, TouchPhase.Began));
        Assert.Same(button.selectr_texture, button.guiTexture.texture);
        Assert.Contains("button sound plays", output.ToString());
        // At x = 500 the touch lies outside every button, which spans x 0–100. Ending it there
        // restores the normal texture and loads nothing.
        Host.Frame(menu.Values, KeyCode.None, new Touch { phase = TouchPhase.Ended, position = new Vector2(500, 50) });
        Assert.Same(button.normal_texture, button.guiTexture.texture);
        Assert.Null(Application.loadedLevelName);
        Host.Frame(menu.Values, KeyCode.None, Host.At(button, TouchPhase.Ended));
        Assert.Equal("setting", Application.loadedLevelName);
        Application.loadedLevelName = null;
        // An Ended touch on Back with no Began on it is expected to load nothing.
        Host.Frame(menu.Values, KeyCode.None, Host.At(menu["Back"], TouchPhase.Ended));
        Assert.Null(Application.loadedLevelName);
    }

    [Fact]
    public void HelpHoldsThePressLockUntilReset()
    {
        // Pressing Help takes the press lock, so Back does nothing until reset runs. The stub runs
        // reset to its end, sleeping through any waits.
        Assert.Contains("Help window shown", Click("Helps"));
        Assert.Empty(Click("Back"));
        menu["Helps"].StartCoroutine_Auto(menu["Helps"].reset());
        Assert.Contains("load level mainmenu", Click("Back"));
    }

    [Theory]
    [InlineData("Quick_Match", "load level Quickplay", "is_Quickmatch", 1)]
    [InlineData("Play_quick_match", "load level stadium_select", "is_Quickmatch", 1)]
    [InlineData("Setting", "load level setting", null, 0)]
    [InlineData("Back", "load level mainmenu", null, 0)]
    [InlineData("New_tounament", "load level shop_football", null, 0)]
    [InlineData("Ground_1", "load level Football_Match 2", "levelname", 0)]
    [InlineData("Ground_2", "load level Football_Match 6", "levelname", 1)]
    [InlineData("Rating", "apps/details?id=com.example.footballgame", null, 0)]
    [InlineData("AdFree", "apps/details?id=com.example.footballgame", null, 0)]
    [InlineData("MoreGames", "apps/developer?id=ExampleStudio", null, 0)]
    public void PressRunsTheButtonsAction(string button, string effect, string key, int value)
    {
        // Each row names the button, text its press must print, and, when the key is not null, the
        // preference it must leave, e.g. Ground_2 loads "Football_Match 6" and stores levelname 1.
        Assert.Contains(effect, Click(button));
        if (key != null) {
            Assert.True(PlayerPrefs.HasKey(key));
            Assert.Equal(value, PlayerPrefs.GetInt(key));
        }
    }

    [Theory]
    [InlineData("Play_tounament")]
    [InlineData("Tournament")]
    public void TournamentOpensTheSecondStageOnceTheTeamIsSet(string button)
    {
        // Shows that a tournament press clears the quick-match flag.
        PlayerPrefs.SetInt("is_Quickmatch", 1);
        Assert.Contains("load level tounament_1", Click(button));
        Assert.Equal(0, PlayerPrefs.GetInt("is_Quickmatch"));
        PlayerPrefs.SetInt("is_tounament_team_set", 1);
        // Start is rerun after the team flag is set, before the second press expects stage 2.
        menu[button].Start();
        Assert.Contains("load level tounament_2", Click(button));
    }

    [Fact]
    public void EscapeQuitsOnTheRatingButtonOnly()
    {
        // A frame with no key pressed must print nothing.
        Host.Frame(menu.Values, KeyCode.None);
        // Escape is given to every button except Rating, and nothing may be printed; only Rating's
        // frame then prints the quit.
        Host.Frame(menu.Values.Where(button => button.btn != Status.Rating), KeyCode.Escape);
        Assert.Empty(output.ToString());
        Host.Frame(new[] { menu["Rating"] }, KeyCode.Escape);
        Assert.Equal("game quits", output.ToString().Trim());
    }

    [Fact]
    public void FreeVersionAsksForAds()
    {
        // The free version is expected to send these two messages, one line after the other.
        Assert.Contains("send Show_ads_interstitial to adbuddizPrefab\nsend show_banner to admobPrefab", Click("Quick_Match"));
        menu["Ground_1"].Start();
        Assert.Contains("send pauseMusic to Music", Click("Ground_1"));
        menu["Setting"].Start();
        Assert.Contains("Presage: no ad to serve", Click("Setting"));
    }

    [Fact]
    public void ExitAnimationsPlayForQuickMatchTournamentAndSetting()
    {
        foreach (var button in menu.Values) {
            output.GetStringBuilder().Clear();
            button.btn_animtions();
            // Quick_Match, Tournament and Setting are each expected to play five animations whose
            // names start with out_, and all other buttons none. The split counts the occurrences.
            var played = button.btn is Status.Quick_Match or Status.Tournament or Status.Setting ? 5 : 0;
            Assert.Equal(played, output.ToString().Split("play animation out_").Length - 1);
        }
    }
}
