/*
 * Checks the mode selection screen and the level pickers reached from it. It covers which
 * ECDGlobalVariables flags each button sets, which locks show for the saved level prefs, the
 * briefing text and the loading percentages shown before the play scene loads. Every test reaches
 * these screens from the menu through Session commands.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Session;

public class PickerTests
{
    [Fact]
    public void ModeSelectionClearsTheModesDropsItsButtonsAndShowsTheLoadPercent()
    {
        var session = new Session();
        session.Run("toggle toggle_Sound", "click OnPlayButtonClick");
        // The flags are set after the Play click but before the scene switches, so the check at 90
        // frames shows that loading mode selection clears them.
        ECDGlobalVariables.TimeTrialMood = ECDGlobalVariables.ObjectiveMoodLevel2 = true;
        session.Run("frames 90");
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(ECDGlobalVariables.TimeTrialMood || ECDGlobalVariables.ObjectiveMoodLevel2);
        var button = Find("Button_Objective");
        // By 90 frames, the falling Objective button has come to rest between y -320 and -310 and
        // has been made kinematic.
        Assert.InRange(button.transform.localPosition.y, -320f, -310f);
        Assert.True(button.GetComponent<Rigidbody2D>().isKinematic);

        session.Run("click OnEndlessButtonClick", "frames 2");
        Assert.True(ECDGlobalVariables.EndLessMode);
        // The Endless load reads 50 % two frames after the click, and the play scene is in place
        // two frames after that.
        Assert.Equal("50 %", Get<Text>("Text_Progress").text);
        session.Run("frames 2");
        Assert.Equal("CCPPLayScene1", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("click OnObjectiveButtonClick", "ObjectiveMode")]
    [InlineData("click OnTimeTrialButtonClick", "TimeTrial")]
    [InlineData("click OnBackButtonClick", "Menu")]
    [InlineData("key Escape", "Menu")]
    public void ModeSelectionLoadsTheChosenScene(string command, string scene)
    {
        new Session().Run("click OnPlayButtonClick", "frames 2", command, "frames 5");
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Theory]
    [InlineData("Objective", "OML")]
    [InlineData("TimeTrial", "TML")]
    public void LevelPickerLocksFromThePrefsSetsOneLevelBriefsAndLoadsThePlayScene(string mode, string prefix)
    {
        var session = new Session();
        session.Run("type UserName Ann", "click OnInputFieldOkButtonClick");
        // By default level 1's pref is 1 and levels 2 to 4 are 0, so setting level 3 should unlock
        // it alone.
        PlayerPrefs.SetInt(prefix + "3", 1);
        session.Run("click OnPlayButtonClick", "frames 2", "click On" + mode + "ButtonClick", "frames 5");
        // True means a lock is still shown: Lock2 and Lock4 stay, and Lock3 is gone.
        Assert.Equal(new[] { true, false, true }, new[] { "Lock2", "Lock3", "Lock4" }.Select(name => Find(name) != null));

        // Level 3 is clicked first and then level 2, and only level 2 may stay set, so each pick
        // must clear the others.
        session.Run("click OnLevel3ButtonClick", "click OnLevel2ButtonClick");
        var levels = Enumerable.Range(1, 4).Select(level => (bool)typeof(ECDGlobalVariables).GetField(mode + "MoodLevel" + level).GetValue(null));
        Assert.Equal(new[] { false, true, false, false }, levels);
        Assert.True((bool)typeof(ECDGlobalVariables).GetField(mode + "Mood").GetValue(null));
        // The briefing must include the name typed and saved at the start of the test.
        Assert.Equal("Hi! Ann, You have to Destroy enemy. Vehicle is not Strong enough, You just have to hit it with 5 bullets",
            Get<Text>("Objectivemsg").text);
        Assert.Null(Find("back_Button"));

        session.Run("click OnOkButtonClick", "frames 1");
        // The loading text reads 25 % one frame after OK, and the play scene is loaded three
        // frames later.
        Assert.Equal("25 %", Get<Text>("Text_Loading").text);
        session.Run("frames 3");
        Assert.Equal("CCPPlayScene1", Application.loadedLevelName);

        // Back from a level picker must lead to mode selection, not to the menu.
        new Session().Run("click OnPlayButtonClick", "frames 2", "click On" + mode + "ButtonClick", "frames 5", "click OnBackButtonClick", "frames 1");
        Assert.Equal("ModeSelection", Application.loadedLevelName);
    }
}
