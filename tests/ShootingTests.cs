/*
 * Plays missions end to end through the Play helpers and checks the results of shooting. Each test
 * starts a fresh run on a mission, aims at named objects and clicks HUD buttons, and advances time
 * with wait commands. It then asserts the static counters on MISSITIONMANAGER and Gun, the camera
 * and time scale, which panels are visible, and the saved "L" preference. These values are shared
 * statics, so Mission or Start resets them before each scenario, including scenarios later in the
 * same test.
 */
using UnityEngine;
using Xunit;
using static Play;

public class ShootingTests
{
    [Fact]
    public void FireCountsAShotAndZoomTogglesTheScope()
    {
        // A shot at PlayerPosition counts once, sets Gun.hasShot and leaves a Bullet-tagged
        // object; Zoom narrows the field of view to 20 and a second click restores 60.
        Mission(4, "aim PlayerPosition", "click Fire");
        Assert.Equal(1, MISSITIONMANAGER.bulletfired);
        Assert.True(Gun.hasShot);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Bullet"));
        Do("click Zoom");
        Assert.True(Gun.isZooming);
        Assert.Equal(20f, Camera.main.fieldOfView);
        Do("click Zoom");
        Assert.Equal(60f, Camera.main.fieldOfView);
    }

    [Fact]
    public void NoShotOnceTheMissionHasEnded()
    {
        // The second Fire does not raise the count, since mission 1 has already ended after the
        // first shot.
        Mission(1, "aim PlayerPosition", "click Fire", "click Fire");
        Assert.Equal(1, MISSITIONMANAGER.bulletfired);
        Assert.True(Until(() => Visible("Menu1Button"), 10));
        // Leaving through the menu to level 4 and firing still leaves the count at 1, so no shot
        // registers even in the mission loaded afterwards.
        Do("click Menu1Button", "click PlayButton", "click LevelButton4", "wait 10.1", "click Play2Button",
            "aim Level4Soldier1", "click Fire");
        Assert.Equal(4, MISSITIONMANAGER.missionnumber);
        Assert.Equal(1, MISSITIONMANAGER.bulletfired);
    }

    [Fact]
    public void BulletCamSlowsTimeOrbitsAndTurnsToTheBodyHit()
    {
        // A tenth of a second after a shot the bullet cam runs at 0.3 time scale; the
        // camera-to-mesh offset then changes direction but keeps its length, which is an orbit.
        Mission(4, "aim PlayerPosition", "click Fire", "wait 0.1");
        Assert.Equal(0.3f, Time.timeScale, 3);
        Transform camera = GameObject.Find("BulletCamera").transform, mesh = GameObject.Find("BulletMesh").transform;
        Vector3 before = camera.position - mesh.position;
        Do("wait 0.1");
        Vector3 after = camera.position - mesh.position;
        Assert.NotEqual(before, after);
        Assert.Equal(before.magnitude, after.magnitude, 2);

        // After 17 s normal speed is back; a killing shot keeps the scale at 1 and detaches the
        // camera to face the body hit, which survives about 2.9 s after the shot and is gone by
        // 3.2 s.
        Do("wait 17");
        Assert.Equal(1f, Time.timeScale);
        Do("aim Level4Soldier1", "click Fire", "wait 0.1");
        Assert.Equal(1, MISSITIONMANAGER.enemykilled);
        Assert.Equal(1f, Time.timeScale);
        camera = GameObject.Find("BulletCamera").transform;
        Assert.Null(camera.parent);
        Assert.Equal("Level4Soldier1", camera.GetComponent<actioncamera>().looktarget.name);
        Do("wait 2.8");
        Assert.NotNull(GameObject.Find("BulletCamera"));
        Do("wait 0.3");
        Assert.Null(GameObject.Find("BulletCamera"));
    }

    [Fact]
    public void MissionOnePassesWithOneKillingShotAndSavesProgressUpward()
    {
        // A zoomed kill passes after 2.1 s: the HUD gives way to the results panel, zoom is
        // cleared, time stops and "L" becomes 1.
        Mission(1, "click Zoom", "aim Level1Soldier1", "click Fire", "wait 2.1");
        Assert.True(Visible("PassedPanel") && !Visible("HUDPanel"));
        Assert.Equal("1", Get<dfLabel>("KillLabel").Text);
        Assert.Equal("1", Get<dfLabel>("BulletLabel").Text);
        Assert.False(Gun.isZooming);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("L"));

        // With "L" already 5, passing mission 1 leaves it at 5, so saved progress only moves
        // upward.
        Start();
        PlayerPrefs.SetInt("L", 5);
        Load(1, "aim Level1Soldier1", "click Fire", "wait 2.1");
        Assert.Equal(5, PlayerPrefs.GetInt("L"));

        // A bullet that lands frames after the shot was counted.
        Mission(1);
        // A force of 5000 on the bullet prefab makes the hit land later; the mission must still
        // pass, and FailedPanel, which a miss shows by about 6.8 s, must stay hidden through the 8
        // s wait.
        Get<GunHanddle>("GameManager").bullet.GetComponent<Bullet>().force = 5000f;
        Do("aim Level1Soldier1", "click Fire", "wait 8");
        Assert.True(Visible("PassedPanel") && !Visible("FailedPanel"));
    }

    [Fact]
    public void MissionOneFailsWithAMiss()
    {
        // After a miss the failure panel stays hidden at 6.5 s and appears by 6.8 s.
        Mission(1, "aim PlayerPosition", "click Fire", "wait 6.5");
        Assert.False(Visible("FailedPanel"));
        Do("wait 0.3");
        Assert.True(Visible("FailedPanel") && !Visible("PassedPanel"));
    }

    [Fact]
    public void MissionOneGuardCrouchesOnceAShotIsFired()
    {
        // Level1Soldier2 plays no clip until any shot is fired, even a miss, and then crouches at
        // once.
        Mission(1, "wait 0.1");
        Assert.Null(GameObject.Find("Level1Soldier2").GetComponent<Animation>().playing);
        Do("aim PlayerPosition", "click Fire");
        Assert.Equal("Crouch", GameObject.Find("Level1Soldier2").GetComponent<Animation>().playing);
    }

    [Fact]
    public void MissionTwoNeedsTwoKillsAndFailsAtTwoShotsWithout()
    {
        // Two kills pass mission 2; one kill plus a miss fails it once its second shot is spent.
        Mission(2, "aim Level2Soldier1", "click Fire", "aim Level2Soldier2", "click Fire", "wait 2.1");
        Assert.True(Visible("PassedPanel"));

        Mission(2, "aim Level2Soldier1", "click Fire", "aim PlayerPosition", "click Fire", "wait 7");
        Assert.True(Visible("FailedPanel") && !Visible("PassedPanel"));
    }

    [Theory]
    [InlineData(4, 2)]
    [InlineData(5, 3)]
    [InlineData(7, 3)]
    [InlineData(8, 4)]
    public void MissionsPassByTheirKillCounts(int mission, int kills)
    {
        // Kills every soldier but the last and checks that the mission has not passed, then kills
        // the last. For example, mission 5 with 3 kills shoots Level5Soldier1 and Level5Soldier2
        // first, then Level5Soldier3.
        Mission(mission);
        for (int i = 1; i < kills; i++) Do($"aim Level{mission}Soldier{i}", "click Fire");
        Do("wait 2.1");
        Assert.False(Visible("PassedPanel"));
        Do($"aim Level{mission}Soldier{kills}", "click Fire", "wait 2.1");
        Assert.True(Visible("PassedPanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("L"));
    }

    [Fact]
    public void MissionSixTruckTakesHits()
    {
        // Hitting the truck counts as a kill, so a single soldier is enough to finish mission 6.
        Mission(6, "aim Truck", "click Fire");
        Assert.Equal(1, MISSITIONMANAGER.enemykilled);
        Do("aim Level6Soldier1", "click Fire", "wait 2.1");
        Assert.True(Visible("PassedPanel"));
    }

    [Fact]
    public void MissionNineHelicopterComesAfterTwoKillsAndSixPass()
    {
        // The helicopter appears only after the second kill; four paratroopers bring the total to
        // six, and as the last mission has no NextButton.
        Mission(9, "aim Level9Soldier1", "click Fire");
        Assert.Null(GameObject.Find("Helicopter"));
        Do("aim Level9Soldier2", "click Fire");
        Assert.NotNull(GameObject.Find("Helicopter"));
        for (int i = 1; i <= 4; i++) Do($"aim Paratrooper{i}", "click Fire");
        Do("wait 2.1");
        Assert.True(Visible("PassedPanel") && !Visible("NextButton"));
    }

    [Fact]
    public void PassedPanelGoesToNextMissionRestartsOrLeaves()
    {
        // NextButton loads mission 2 with kills reset and its briefing and soldiers in place;
        // RestartButton keeps the mission and zeroes the shot count; MenuButton returns to scene
        // 0.
        Mission(1, "aim Level1Soldier1", "click Fire", "wait 2.1", "click NextButton");
        Assert.Equal(2, MISSITIONMANAGER.missionnumber);
        Assert.Equal(0, MISSITIONMANAGER.enemykilled);
        Assert.True(Visible("BriefPanel"));
        Assert.NotNull(GameObject.Find("Level2Soldier1"));

        Do("click Play2Button", "aim Level2Soldier1", "click Fire", "aim Level2Soldier2", "click Fire", "wait 2.1", "click RestartButton");
        Assert.Equal(2, MISSITIONMANAGER.missionnumber);
        Assert.Equal(0, MISSITIONMANAGER.bulletfired);
        Do("click Play2Button", "aim Level2Soldier1", "click Fire");
        Assert.Equal(1, MISSITIONMANAGER.bulletfired);
        Do("aim Level2Soldier2", "click Fire", "wait 2.1", "click MenuButton");
        Assert.Equal(0, Application.loadedLevel);
    }
}
