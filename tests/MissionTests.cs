/*
 * Checks the mission scene: the briefing pause, what each mission number leaves in the scene, the
 * countdown, the pause and failed panels, the health bars and the terrain's parent. Mission
 * reaches a given mission with optional steps, and the checks read the scene through Get, Visible
 * and GameObject.Find, and through static fields the tests also set by hand, such as bulletfired
 * and health.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MissionTests
{
    [Fact]
    public void BriefingWaitsPausedUntilPlay2Button()
    {
        Start();
        MISSITIONMANAGER.missionnumber = 1;
        Application.LoadLevel("Scene1");
        Do("wait 1");
        // One second in, the briefing has frozen time and shows BriefPanel without the HUD.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Visible("BriefPanel") && !Visible("HUDPanel"));
        Do("click Play2Button");
        // Play2Button starts the mission at normal speed.
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Visible("HUDPanel") && !Visible("BriefPanel"));
    }

    [Fact]
    public void MissionSetUpPlacesPlayerAndKeepsOnlyItsSoldiers()
    {
        Mission(1);
        // Vector3 == accepts a distance under 1e-5, so a small float error still matches.
        Assert.Equal(GameObject.Find("PlayerPosition").transform.position, GameObject.Find("Player").transform.position);
        Assert.NotNull(GameObject.Find("Level1Soldier1"));
        // Find skips inactive and destroyed objects, so the other missions' soldiers may be
        // either.
        for (int level = 2; level <= 10; level++) Assert.Null(GameObject.Find($"Level{level}Soldier1"));

        Mission(2);
        var soldier = Get<NWEEMENYAI>("Level2Soldier2");
        // A mission 2 soldier starts out hiding, placed at its hiding point.
        Assert.Equal(NWEEMENYAI.Status.hiding, soldier.cruttentStatus);
        Assert.Equal(soldier.hidingpoint.transform.position, soldier.transform.position);
        Assert.Null(GameObject.Find("Level1Soldier1"));

        Mission(3);
        Assert.Contains("LEVEL : 3", Get<dfLabel>("BriefLabel").Text);
    }

    [Fact]
    public void CountdownShowsMinutesAndSecondsAndFailsAtZero()
    {
        Mission(1, "wait 1");
        // The label reads minutes, space, colon, space, seconds; ClockSprite stays hidden for
        // mission 1 but shows for mission 4.
        Assert.Equal("7 : 28", Get<dfLabel>("TimeLabel").Text);
        Assert.False(Visible("ClockSprite"));

        Mission(4, "wait 1");
        Assert.Equal("0 : 28", Get<dfLabel>("TimeLabel").Text);
        Assert.True(Visible("ClockSprite"));
        // 29.5 more seconds run mission 4's clock out: the failed panel replaces the HUD and time
        // stops.
        Do("wait 29.5");
        Assert.True(Visible("FailedPanel") && !Visible("HUDPanel"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void PauseHidesHudAndFreezesTime()
    {
        Mission(1, "click PauseButton");
        Assert.True(Visible("PausePanel") && !Visible("HUDPanel"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void PausePanelResumesRestartsAndLeaves()
    {
        Mission(4, "click PauseButton", "click ResumeButton");
        Assert.True(Visible("HUDPanel") && !Visible("PausePanel"));
        Assert.Equal(1f, Time.timeScale);

        Do("wait 2", "click PauseButton");
        MISSITIONMANAGER.bulletfired = 3;
        Do("click RestartButton");
        // Restarting clears the bullet count, reopens the briefing and sets the timer back to 30,
        // compared to one decimal.
        Assert.Equal(0, MISSITIONMANAGER.bulletfired);
        Assert.True(Visible("BriefPanel"));
        Assert.Equal(30f, TimeEvents.timer, 1);

        // ButtonPlay on the pause panel also returns to the briefing.
        Do("click Play2Button", "click PauseButton", "click ButtonPlay");
        Assert.True(Visible("BriefPanel"));
        Do("click Play2Button", "click PauseButton", "click MenuButton");
        Assert.Equal(0, Application.loadedLevel);
        // Leaving for menu scene 0 must leave time running again.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FailedPanelRestartsTheMissionOrLeaves()
    {
        Mission(4, "wait 31", "click RestartButton");
        // Restarting from the failed panel reloads scene 2 and keeps mission 4.
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(4, MISSITIONMANAGER.missionnumber);
        Assert.True(Visible("BriefPanel") && !Visible("FailedPanel"));
        Do("click Play2Button", "wait 31", "click Menu1Button");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void HealthBarsFollowSharedHealthAndStartFull()
    {
        Mission(8);
        // health is one static value read by both bars; after a restart both read 100 again.
        AS_BulletHiter.health = 40f;
        Do("wait 0.1");
        Assert.Equal(40f, Get<dfProgressBar>("HealthBar").Value);
        Assert.Equal(40f, Get<dfProgressBar>("HeliHealthBar").Value);
        Do("click PauseButton", "click RestartButton", "wait 0.1");
        Assert.Equal(100f, Get<dfProgressBar>("HealthBar").Value);
        Assert.Equal(100f, Get<dfProgressBar>("HeliHealthBar").Value);
    }

    [Fact]
    public void TerrainLeavesItsParentAtStart()
    {
        Mission(1);
        Assert.Null(GameObject.Find("Terrain").transform.parent);
    }
}
