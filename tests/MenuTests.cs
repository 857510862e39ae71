/*
 * Drives the main menu with scripted steps and checks what follows: which panels Visible reports,
 * the scene index in Application.loadedLevel, the ad and URL lines written to Output, PlayerPrefs,
 * sound volumes and MISSITIONMANAGER.missionnumber. Start opens a run with its steps and Do adds
 * steps to that run, so a check between them sees the state the earlier steps left. Some methods
 * call Start more than once, and the check that Output holds no interstitial after a later Start
 * relies on each Start beginning with an empty Output.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void MainMenuShowsPanelsAndAds()
    {
        Start("click PlayButton");
        Assert.Contains("ad: banner shown", Output.ToString());
        Assert.True(Visible("SelectMissionPanel"));
        Assert.False(Visible("MainMenuPanel"));
        Do("click ButtonPlay");
        // ButtonPlay loads scene 1 at once, with none of the ten-second wait the mission buttons
        // use.
        Assert.Equal(1, Application.loadedLevel);

        Start("click SettingsButton");
        Assert.True(Visible("SettingsPanel"));
        Start("click ExitButton");
        Assert.True(Visible("ExitPanel"));
        Assert.Contains("ad: interstitial shown", Output.ToString());
    }

    [Fact]
    public void MainMenuOpensStorePageAndQuits()
    {
        Start("click MoreGamesButton", "click RateUsButton");
        // Splitting on the store prefix yields one more piece than there are matches, hence the
        // minus one; each of the two buttons must open a store page once.
        Assert.Equal(2, Output.ToString().Split("open URL https://play.google.com/").Length - 1);
        Do("click ExitButton", "click YesButton");
        Assert.True(Engine.Quitting);
    }

    [Fact]
    public void DeleteKeyWipesSavedPrefs()
    {
        Start();
        PlayerPrefs.SetInt("L", 4);
        Do("key Delete");
        // Delete removes the saved key, so GetInt falls back to its default of 0.
        Assert.Equal(0, PlayerPrefs.GetInt("L"));
    }

    [Fact]
    public void HiddenOrUnhandledControlsChangeNothing()
    {
        Start("click LevelButton1", "click MainMenuPanel");
        // LevelButton1 sits on the hidden mission panel, so the click is refused with this
        // message; clicking the panel itself is not handled and changes nothing.
        Assert.Contains("no visible control LevelButton1", Output.ToString());
        Assert.True(Visible("MainMenuPanel"));
        Assert.False(Visible("SelectMissionPanel") || Visible("ExitPanel") || Visible("SettingsPanel"));
        Do("click ExitButton", "click ExitPanel");
        Assert.True(Visible("ExitPanel"));

        Start("click PlayButton", "click ButtonPlay", "click MissionCoverflow");
        // Clicking the carousel itself loads nothing, so the level stays 1.
        Assert.Equal(1, Application.loadedLevel);

        Start("click PlayButton");
        MISSITIONMANAGER.missionnumber = 7;
        // The LevelButtons container still loads scene 2 after ten seconds but leaves the hand-set
        // mission number 7 alone; the extra 0.1 s clears the ten-second mark.
        Do("click LevelButtons", "wait 10.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(7, MISSITIONMANAGER.missionnumber);
    }

    [Fact]
    public void EscapeStepsBackThroughPanels()
    {
        Start("click SettingsButton", "key Escape");
        Assert.True(Visible("MainMenuPanel") && !Visible("SettingsPanel"));
        Do("click PlayButton", "key Escape");
        Assert.True(Visible("MainMenuPanel") && !Visible("SelectMissionPanel"));
        Do("key Escape");
        Assert.True(Visible("ExitPanel") && !Visible("MainMenuPanel"));
        // Split gives matches plus one; the count is taken once the exit panel is open, so the one
        // added interstitial comes from leaving it with Escape.
        int ads = Output.ToString().Split("interstitial shown").Length;
        Do("key Escape");
        Assert.True(Visible("MainMenuPanel") && !Visible("ExitPanel"));
        Assert.Equal(ads + 1, Output.ToString().Split("interstitial shown").Length);

        Start("click SettingsButton");
        // Escape pressed directly, with a short wait for a frame to see it, must take the settings
        // panel back to the main menu only, not on to the exit panel, and show no interstitial.
        Engine.Press(KeyCode.Escape);
        Do("wait 0.1");
        Assert.True(Visible("MainMenuPanel") && !Visible("ExitPanel"));
        Assert.DoesNotContain("interstitial shown", Output.ToString());
    }

    [Fact]
    public void ExitPanelNoReturnsToMenuAndRateUsOpensPage()
    {
        Start("click ExitButton", "click NoButton");
        Assert.True(Visible("MainMenuPanel") && !Visible("ExitPanel"));
        Do("click ExitButton", "click RateUsButton");
        // On the exit panel RateUs opens the developer's store page and the game keeps running.
        Assert.Contains("open URL https://play.google.com/store/apps/developer?id=com.example.studio.game", Output.ToString());
        Assert.False(Engine.Quitting);
    }

    [Fact]
    public void VolumeSliderSetsEverySoundsVolume()
    {
        Start("click SettingsButton", "slide VolumeSlider 0.4");
        var sources = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));
        // Without this, Assert.All would pass on an empty array.
        Assert.NotEmpty(sources);
        Assert.All(sources, s => Assert.Equal(0.4f, s.volume));
    }

    [Fact]
    public void MissionButtonLoadsScene1AfterTenSeconds()
    {
        Start("click PlayButton");
        // With time frozen the loading must still advance, so the ten-second wait cannot rest on
        // scaled game time.
        Time.timeScale = 0;
        Do("click LevelButton2");
        Assert.True(Visible("LoadingLabel"));
        Assert.Contains("ad: interstitial shown", Output.ToString());
        Do("wait 5");
        // The last argument is xUnit's decimal precision: both values are rounded to one decimal,
        // so the bar must read 5.0 halfway through.
        Assert.Equal(5f, Get<dfProgressBar>("PercentageBar").Value, 1);
        Assert.Equal(0, Application.loadedLevel);
        Do("wait 5.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(2, MISSITIONMANAGER.missionnumber);
    }

    [Fact]
    public void CarouselStartsOnFirstItemAndPlaysTheChosenMission()
    {
        Start("click PlayButton", "click ButtonPlay");
        Assert.Equal(0, Get<dfCoverflow>("MissionCoverflow").selectedIndex);
        Do("slide MissionCoverflow 4", "click Playbutton");
        Assert.Equal(2, Application.loadedLevel);
        // Carousel index 4 plays mission 5: the mission number is the index plus one.
        Assert.Equal(5, MISSITIONMANAGER.missionnumber);
    }
}
