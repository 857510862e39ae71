/*
 * Checks enemy behaviour in missions by polling the public state of NWEEMENYAI and EnemyAi: their
 * status, patrol index and points, and NavMeshAgent state. It also reads the clip name from
 * Animation.playing and inspects the GunFire effects the soldiers spawn. Until steps frames of
 * 0.02 s until a condition holds, so each timing bound in these tests is an upper limit rather
 * than an exact moment.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;
using static Play;

public class SoldierTests
{
    static string Clip(Component soldier) => soldier.GetComponent<Animation>().playing;

    [Fact]
    public void PatrolWalksItsPointsInOrderAndWraps()
    {
        Mission(4);
        var soldier = Get<NWEEMENYAI>("Level4Soldier1");
        // The index moves to 1 on arrival near point 0, then to 2, then wraps to 0, so this route
        // wraps after its third point.
        Assert.True(Until(() => soldier.currentindex == 1, 5));
        Assert.Equal("RelaxedWalk", Clip(soldier));
        Assert.True(Vector3.Distance(soldier.transform.position, soldier.petrolpoints[0].transform.position) < 1.1f);
        Assert.True(Until(() => soldier.currentindex == 2, 10));
        Assert.True(Until(() => soldier.currentindex == 0, 10));
    }

    [Fact]
    public void RelaxedPatrolStopsAtPointOneForItsTime()
    {
        Mission(4);
        var soldier = Get<NWEEMENYAI>("Level4Soldier2");
        var agent = soldier.GetComponent<NavMeshAgent>();
        // The disabled agent marks the stop at point 1. It is still off 2.8 s later and back on
        // within another 0.5 s, so the pause lasts about 2.8 to 3.3 s.
        Assert.True(Until(() => !agent.enabled, 12));
        Do("wait 0.02");
        Assert.Equal("Idle", Clip(soldier));
        Assert.True(Vector3.Distance(soldier.transform.position, soldier.petrolpoints[1].transform.position) < 1);
        Do("wait 2.8");
        Assert.False(agent.enabled);
        Assert.True(Until(() => agent.enabled, 0.5f));
        Do("wait 0.02");
        Assert.Equal("RelaxedWalk", Clip(soldier));
    }

    [Fact]
    public void IdleAndCaptiveSoldiersHoldStill()
    {
        // The idle soldier in mission 7 keeps its agent off; the captive in mission 5 plays
        // Standing at exactly (0, 0, 50).
        Mission(7, "wait 1");
        Assert.Equal("Idle", Clip(GameObject.Find("Level7Soldier1").transform));
        Assert.False(Get<NavMeshAgent>("Level7Soldier1").enabled);
        Mission(5, "wait 1");
        Assert.Equal("Standing", Clip(GameObject.Find("Level5Soldier1").transform));
        Assert.Equal(new Vector3(0, 0, 50), GameObject.Find("Level5Soldier1").transform.position);
    }

    [Fact]
    public void ChangingPositionLeadsToFiringWithSpreadThenHidingThenFiringAgain()
    {
        Mission(8);
        var soldier = Get<NWEEMENYAI>("Level8Soldier1");
        // Firing begins at a point other than the first, within 1 unit of it.
        Assert.True(Until(() => soldier.cruttentStatus == NWEEMENYAI.Status.firing, 5));
        Assert.NotEqual(0, soldier.currentindex);
        Assert.True(Vector3.Distance(soldier.transform.position, soldier.petrolpoints[soldier.currentindex].transform.position) < 1);

        GameObject shot = null;
        // Finds a flash spawned at this soldier's firing position. While it fires, the soldier
        // faces the player on the horizontal plane within 0.5 degrees. The shot deviates from
        // firingpositionmain by more than zero but less than 2.9 degrees, which is the spread.
        Assert.True(Until(() => (shot = Engine.Objects.FirstOrDefault(g => g.name == "GunFire"
            && g.transform.position == soldier.firingposition.transform.position)) != null, 10));
        Assert.Equal("StandingFire", Clip(soldier));
        Vector3 toPlayer = GameObject.Find("Player").transform.position - soldier.transform.position;
        toPlayer.y = 0;
        Assert.True(Quaternion.Angle(soldier.transform.rotation, Quaternion.LookRotation(toPlayer)) < 0.5f);
        Assert.InRange(Quaternion.Angle(shot.transform.rotation, soldier.firingpositionmain.transform.rotation), 0.0001f, 2.9f);

        Assert.True(Until(() => soldier.cruttentStatus == NWEEMENYAI.Status.hiding, 30));
        Assert.True(Until(() => soldier.cruttentStatus == NWEEMENYAI.Status.firing, 6));

        // Leaves a single route point so that changing position can only pick the point it stands
        // on. Frames run on a background thread joined with a 5 s limit, so a change of position
        // that never settles fails the test instead of hanging it.
        soldier.petrolpoints = new[] { soldier.petrolpoints[soldier.currentindex] };
        soldier.currentindex = soldier.previousindex = 0;
        soldier.cruttentStatus = NWEEMENYAI.Status.changeingposition;
        var frames = new Thread(() => Do("wait 0.1")) { IsBackground = true };
        frames.Start();
        Assert.True(frames.Join(5000));
        Assert.Equal(NWEEMENYAI.Status.firing, soldier.cruttentStatus);
    }

    [Fact]
    public void FirstBulletSendsSoldiersToCoverAndTheCommanderUsesItsOwnClips()
    {
        // The commander walks with its own Move_Walk225 clip while others use RelaxedWalk. After a
        // shot it stays on patrol for at least 3 s, then within 1 s runs to hide with
        // Move_Sprint450 at speed 5. It fires from its hiding point within 15 s.
        Mission(3, "wait 0.5");
        var commander = Get<NWEEMENYAI>("commander");
        Assert.Equal("Move_Walk225", Clip(commander));
        Assert.Equal("RelaxedWalk", Clip(GameObject.Find("Level3Soldier2").transform));
        Do("aim PlayerPosition", "click Fire", "wait 3");
        Assert.Equal(NWEEMENYAI.Status.petrol, commander.cruttentStatus);
        Assert.True(Until(() => commander.cruttentStatus == NWEEMENYAI.Status.runtohide, 1));
        Do("wait 0.04");
        Assert.Equal("Move_Sprint450", Clip(commander));
        Assert.Equal(5f, commander.GetComponent<NavMeshAgent>().speed);
        Assert.Equal("CrouchRun", Clip(GameObject.Find("Level3Soldier2").transform));
        Assert.True(Until(() => commander.cruttentStatus == NWEEMENYAI.Status.firing, 15));
        Assert.True(Vector3.Distance(commander.transform.position, commander.hidingpoint.transform.position) < 1);
    }

    [Fact]
    public void SimpleSoldierChangesPositionFiresAtItsRateHidesAndMovesOn()
    {
        Mission(6);
        var soldier = Get<EnemyAi>("Level6Soldier1");
        // Once firing, the soldier is still firing 7.9 s later with 3 shots spent, then hides
        // within 0.5 s and changes position within 6 s.
        Assert.True(Until(() => soldier.cruttentStatus == EnemyAi.Status.firing, 5));
        Do("wait 7.9");
        Assert.Equal(EnemyAi.Status.firing, soldier.cruttentStatus);
        Assert.Equal(3, soldier.shotfired);
        Assert.True(Until(() => soldier.cruttentStatus == EnemyAi.Status.hiding, 0.5f));
        Assert.True(Until(() => soldier.cruttentStatus == EnemyAi.Status.changeingposition, 6));
    }

    [Fact]
    public void GunfireFlashesSoundsAfterItsDistanceAndGoes()
    {
        Mission(6);
        GameObject shot = null;
        Assert.True(Until(() => (shot = GameObject.Find("GunFire")) != null, 6));
        Do("wait 0.02");
        // Pitch falls with the square root of distance: at a quarter of maxDistance, sqrt gives
        // 0.5 and pitch 0.55.
        float start = Time.time, distance = Vector3.Distance(shot.transform.position, Camera.main.transform.position);
        var sound = shot.GetComponent<AudioSource>();
        Assert.True(shot.GetComponent<Light>().enabled);
        Assert.Equal(Mathf.Lerp(1f, 0.1f, Mathf.Sqrt(distance / sound.maxDistance)), sound.pitch, 3);
        Assert.True(Until(() => sound.isPlaying, 1));
        // The sound waits for distance over 340.29, the speed of sound in metres per second,
        // within 0.04 s; 170 units gives about 0.5 s. By then the light is off, and the flash is
        // destroyed within a second.
        Assert.InRange(Time.time - start, distance / 340.29f - 0.04f, distance / 340.29f + 0.04f);
        Assert.False(shot.GetComponent<Light>().enabled);
        Assert.True(Until(() => !shot, 1));
        Assert.False(sound.isPlaying);
    }
}
