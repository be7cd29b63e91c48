/*
 * Drives the main menu, the help screen and the quit dialog through scripted Session commands,
 * such as clicks, key presses, typed text and frame counts. It then checks the saved prefs, the
 * audio volume, which objects can be found and which scene ends up loaded. Each test starts from a
 * new Session, and Find and Get come from Session through the static import. Scene names are
 * checked only after one or more frames, because a load switches the scene only at the start of a
 * following frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Session;

public class MenuTests
{
    /// <summary>
    /// Reads the menu wheel's turn as its local z angle in degrees, the value the wheel test
    /// compares.
    /// </summary>
    static float Wheel() => Find("Image_MenuBG").transform.localEulerAngles.z;

    [Fact]
    public void FirstRunSavesTheDefaultsKeepsSavedValuesAndAsksForAName()
    {
        var session = new Session();
        var keys = new[] { "OML1", "OML2", "OML3", "OML4", "TML1", "TML2", "TML3", "TML4", "Volume" };
        // GetInt is given -1 as its default, so each 0 shows a key that was really written; a
        // missing key would read -1.
        Assert.Equal(new[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 }, keys.Select(key => PlayerPrefs.GetInt(key, -1)));
        Assert.NotNull(Find("UserName"));

        // These values are set before going to mode selection and back. The menu's second load
        // must keep them, and the saved name must keep the name field from showing again.
        PlayerPrefs.SetInt("OML2", 1);
        PlayerPrefs.SetString("PlayerName", "Ann");
        session.Run("click OnPlayButtonClick", "frames 2", "key Escape", "frames 2");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("OML2"));
        Assert.Null(Find("UserName"));
    }

    [Fact]
    public void ATypedNameIsSavedAndHidesTheFieldButAnEmptyOneIsNot()
    {
        var session = new Session();
        // While the field is still empty, the OK click must save nothing and leave the field
        // visible.
        session.Run("click OnInputFieldOkButtonClick");
        Assert.False(PlayerPrefs.HasKey("PlayerName"));
        Assert.NotNull(Find("UserName"));

        session.Run("type UserName Ann", "click OnInputFieldOkButtonClick");
        Assert.Equal("Ann", PlayerPrefs.GetString("PlayerName"));
        Assert.Null(Find("UserName"));
    }

    [Fact]
    public void SoundToggleFlipsAndSavesTheVolumeAndASavedZeroComesBackMuted()
    {
        var session = new Session();
        session.Run("toggle toggle_Sound");
        // The tuple checks the live volume and the saved pref together, so one turn of the toggle
        // must change both.
        Assert.Equal((0f, 0), (AudioListener.volume, PlayerPrefs.GetInt("Volume")));
        session.Run("toggle toggle_Sound");
        Assert.Equal((1f, 1), (AudioListener.volume, PlayerPrefs.GetInt("Volume")));

        // Muting, leaving for mode selection and coming back with Escape shows that a saved 0 is
        // restored as volume 0 and as an unticked toggle.
        session.Run("toggle toggle_Sound", "click OnPlayButtonClick", "frames 2");
        Assert.Equal(0f, AudioListener.volume);
        session.Run("key Escape", "frames 2");
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(Get<Toggle>("toggle_Sound").isOn);
    }

    [Fact]
    public void SoundToggleLeavesAVolumeOtherThanZeroOrOneAlone()
    {
        var session = new Session();
        // 0.5 is neither 0 nor 1, so flipping the toggle must leave the volume as it is, while the
        // pref keeps its default of 1.
        AudioListener.volume = 0.5f;
        session.Run("toggle toggle_Sound");
        Assert.Equal(0.5f, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("Volume"));
    }

    [Fact]
    public void WheelTurnsToAClickedButtonAndSwingsBetween180And360WithItsSounds()
    {
        new Session().Run("click OnSettingButtonClick", "frames 600");
        // 600 frames after the Settings click, the wheel rests at 132 degrees; the 0 is the number
        // of decimal places compared.
        Assert.Equal(132, Wheel(), 0);

        var session = new Session();
        // Without a click, the wheel turns with the clockwise sound by frame 320. Ten frames later
        // its angle has dropped, and after 300 more the anticlockwise sound plays, so it has swung
        // the other way.
        session.Run("frames 320");
        Assert.True(Get<AudioSource>("Sound_clckwise").isPlaying);
        float turned = Wheel();
        session.Run("frames 10");
        Assert.True(Wheel() < turned);
        Assert.False(Get<AudioSource>("Sound_anticlckwise").isPlaying);
        session.Run("frames 300");
        Assert.True(Get<AudioSource>("Sound_anticlckwise").isPlaying);
    }

    [Fact]
    public void EscapeOpensTheQuitDialogMutedEscapeOrNoClosesItAndYesOrPowerQuits()
    {
        var session = new Session();
        // The first Escape shows the quit dialog in place of the menu background and mutes; a
        // second Escape brings back the menu and volume 1.
        session.Run("key Escape", "frames 1");
        Assert.NotNull(Find("Image_Quit"));
        Assert.Null(Find("Image_MenuBG"));
        Assert.Equal(0f, AudioListener.volume);

        session.Run("key Escape", "frames 1");
        Assert.Null(Find("Image_Quit"));
        Assert.NotNull(Find("Image_MenuBG"));
        Assert.Equal(1f, AudioListener.volume);

        session.Run("key Escape", "frames 1", "click OnQuitNoButtonClick");
        Assert.Null(Find("Image_Quit"));
        Assert.Equal(1f, AudioListener.volume);

        // Run returns the text written during its commands, so both checks look for the quit line
        // that Application.Quit writes.
        Assert.Contains("quit", session.Run("key Escape", "frames 1", "click OnQuitYesButtonClick"));
        Assert.Contains("quit", new Session().Run("click OnPowerButtonClick"));
    }

    [Fact]
    public void PlayHidesTheAdsAndLoadsModeSelectionAndHelpLoadsHelp()
    {
        string played = new Session().Run("click OnPlayButtonClick", "frames 1");
        // Both ads lines must appear in this order, directly before the load line, because the
        // whole block is matched as one string.
        Assert.Contains("ads: interstitial hidden\nads: banner hidden\nload ModeSelection", played);

        new Session().Run("click OnHelpButtonClick", "frames 1");
        Assert.Equal("Help", Application.loadedLevelName);
    }

    [Fact]
    public void ShareHandsTheTitleAndStoreAddressToTheSharePlugin()
    {
        // The title and the store link must come out on one line, joined by a colon and a space.
        Assert.Contains("share: Police Shoot Race: https://play.google.com/store/apps/details?id=com.example.game",
            new Session().Run("click OnShareButtonClick"));
    }

    [Theory]
    [InlineData("key Escape")]
    [InlineData("click OnClickButton")]
    public void HelpScreenGoesBackToTheMenu(string command)
    {
        // Escape and the back button must each return from the help screen to the menu.
        new Session().Run("click OnHelpButtonClick", "frames 1", command, "frames 2");
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
