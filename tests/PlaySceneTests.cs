/*
 * Plays the driving scene through Session.Play with a mode and a level. It then checks the police
 * car's speed, braking and steering, the spawning of traffic and enemies, crashes and health, the
 * time limit, the camera and the track moves. Car, Driving and Health look up PoliceCar and its
 * components again on each use, so they read null once the car is destroyed. Traffic copies the
 * first traffic prefab to a chosen x and a z relative to the car, so a test can stage a pass, a
 * crash or a car left behind.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Session;

public class PlaySceneTests
{
    static GameObject Car => Find("PoliceCar");
    static SpawnTraffic Driving => Car.GetComponent<SpawnTraffic>();
    static PlayerHealth Health => Car.GetComponent<PlayerHealth>();
    static string Message => Get<Text>("Text_Msg").text;
    /// <summary>
    /// Unlike Find, this also lists inactive objects, because it filters only by tag.
    /// </summary>
    static List<GameObject> Tagged(string tag) => EngineHost.objects.Where(o => o.tag == tag).ToList();

    /// <summary>A copy of the scene's first traffic car (1 point), x on the road and z from the player car.</summary>
    static GameObject Traffic(float x, float z) =>
        (GameObject)UnityEngine.Object.Instantiate(Driving.trafficprefabs[0], new Vector3(x, 0, Car.transform.position.z + z), Quaternion.identity);

    [Fact]
    public void PlaySceneResetsTheRunAndShowsTheArmedEnemyOnLevel4()
    {
        var session = new Session();
        // The flags are set before Play, so the checks show that loading the scene clears game
        // over and pause and resets the bullets to 5.
        ECDGlobalVariables.isGameover = ECDGlobalVariables.isPause = true;
        session.Play("Objective", 4);
        Assert.False(ECDGlobalVariables.isGameover || ECDGlobalVariables.isPause);
        Assert.Equal(5, ECDGlobalVariables.User_Bullets);
        Assert.NotNull(Find("EnemyCarWithGun"));
        Assert.Null(Find("EnemyCar"));
        Assert.Null(Find("TimeRemaining"));
    }

    [Theory]
    [InlineData(1, 100)]
    [InlineData(2, 90)]
    [InlineData(3, 80)]
    [InlineData(4, 70)]
    public void TimeTrialLevelsShowTheirRemainingSeconds(int level, int seconds)
    {
        new Session().Play("TimeTrial", level).Run("frames 60");
        // After 60 frames the timer reads two below the level's limit, for example 98 on level 1.
        Assert.Equal((seconds - 2).ToString(), Get<Text>("TimeRemaining").text);
        Assert.NotNull(Find(level == 4 ? "EnemyCarWithGun" : "EnemyCar"));
    }

    [Fact]
    public void EndlessShowsTheDestroyedEnemyPanelWithItsCount()
    {
        var session = new Session().Play("Endless");
        Assert.Null(Find("TimeRemaining"));
        // The count is set directly, and one frame later the panel shows it as text.
        ECDGlobalVariables.TotalEnemyDestroyed = 3;
        session.Run("frames 1");
        Assert.Equal("3", Get<Text>("EnemyDestroyed").text);
    }

    [Fact]
    public void CarSpeedsUpToThreeWithNitroBrakesOnTheLeftHalfAndSteersByTilt()
    {
        var session = new Session().Play("Objective", 1);
        session.Run("frames 320");
        // After 320 frames from the start, the speed is 3 to one decimal place and nitro is on.
        Assert.Equal(3, Driving.speed, 1);
        Assert.True(ECDGlobalVariables.NitroMood);

        // A touch at x 100 brakes, while one at x 700 does not; 11 frames of braking bring the
        // speed to 1.9 and turn nitro off.
        session.Run("touch 100 200", "frames 11");
        Assert.Equal(1.9f, Driving.speed, 1);
        Assert.False(ECDGlobalVariables.NitroMood);
        Assert.NotNull(Find("BrakeLights"));
        session.Run("touch 700 200", "frames 1");
        Assert.Null(Find("BrakeLights"));

        session.Run("untouch", "tilt 0.5", "frames 10");
        // Half tilt for 10 frames moves the car to between x 61 and 63.
        Assert.InRange(Car.transform.position.x, 61, 63);
    }

    [Fact]
    public void CarStaysInTheRoadBandAndIsResetWhenKnockedOff()
    {
        var session = new Session().Play("Objective", 1);
        session.Run("tilt 1", "frames 200");
        // Full tilt for 200 frames must stop exactly at x 73, the edge of the band.
        Assert.Equal(73, Car.transform.position.x);

        // Lifted to y 0.8 at x 66, the car is put back at x 60 and y 0.1 with speed 0 one frame
        // later.
        Car.transform.position = new Vector3(66, 0.8f, 100);
        session.Run("frames 1");
        Assert.Equal((60f, 0.1f, 0f), (Car.transform.position.x, Car.transform.position.y, Driving.speed));
    }

    [Theory]
    [InlineData("Objective", 1, 10, 12)]
    [InlineData("TimeTrial", 2, 15, 8)]
    [InlineData("Objective", 3, 30, 12)]
    [InlineData("TimeTrial", 4, 30, 10)]
    [InlineData("Endless", 0, 30, 8)]
    [InlineData("Objective", 0, 25, 8)]
    public void TrafficFollowsTheLevelTable(string mode, int level, int total, int seconds)
    {
        var session = new Session().Play(mode, level);
        Assert.Equal(total, Driving.TotalTraffic);
        // Running 10 frames short of the level's spawn time must show no traffic, and 10 more
        // frames must show four cars counted. For example, Objective level 1 has 10 cars, with
        // nothing at 710 frames and four at 720.
        session.Run("frames " + (seconds * 60 - 10));
        Assert.Empty(Tagged("Traffic"));
        session.Run("frames 10");
        Assert.Equal(4, SpawnTraffic.NoOfVehiclesOnRoad);
    }

    [Fact]
    public void TrafficSpawnsFourCarsAheadOnTheRoadAndDrives()
    {
        var session = new Session().Play("Objective", 1);
        session.Run("frames 720");
        var cars = Tagged("Traffic");
        Assert.Equal(4, cars.Count);
        // The four cars must be on the road band, x 55 to 70, and 290 to 500 ahead of the car.
        Assert.All(cars, car => Assert.InRange(car.transform.position.x, 55, 70));
        Assert.All(cars, car => Assert.InRange(car.transform.position.z - Car.transform.position.z, 290, 500));
        float z = cars[0].transform.position.z;
        session.Run("frames 10");
        // Ten more frames must carry the first car forward.
        Assert.True(cars[0].transform.position.z > z);
    }

    [Fact]
    public void NoTrafficSpawnsWhileTheCarIsSlowAndNoEnemyPastTwo()
    {
        var session = new Session().Play("Endless");
        // Holding the brake for 600 frames keeps traffic from spawning. After release, 480 frames
        // give four cars and exactly one enemy.
        session.Run("touch 100 200", "frames 600");
        Assert.Empty(Tagged("Traffic"));
        session.Run("untouch", "frames 480");
        Assert.Equal(4, Tagged("Traffic").Count);
        Assert.Single(Tagged("Enemy"));

        session = new Session().Play("Endless");
        // With two enemies already counted, no more enemy may spawn.
        SpawnTraffic.NoOfVehiclesOnRoadenemy = 2;
        session.Run("frames 600");
        Assert.Equal(4, Tagged("Traffic").Count);
        Assert.Empty(Tagged("Enemy"));
    }

    [Fact]
    public void SceneryIsPlacedBesideTheRoadPastZ5500()
    {
        var session = new Session().Play("Objective", 1);
        session.Run("frames 600");
        // The car is moved to z 6000, past 5500. The next 120 frames must place one bush or tree
        // on each side, at x 0 to 42 and 80 to 115.
        Car.transform.position = new Vector3(60, 0.1f, 6000);
        session.Run("frames 120");
        var scenery = EngineHost.objects.Where(o => o.name == "Bush(Clone)" || o.name == "Tree(Clone)").Select(o => o.transform.position.x).ToList();
        Assert.Equal(2, scenery.Count);
        Assert.InRange(scenery[0], 0, 42);
        Assert.InRange(scenery[1], 80, 115);
    }

    [Fact]
    public void ACarLeftBehindLeavesTheCountSoSpawningGoesOn()
    {
        var session = new Session().Play("Objective", 1);
        session.Run("frames 700");
        // The count is raised to the level total of 10, and the car placed 60 behind must be gone
        // within two frames, which brings the count to 9. The 13 after 20 more frames shows that
        // spawning went on.
        SpawnTraffic.NoOfVehiclesOnRoad = Driving.TotalTraffic;
        var behind = Traffic(60, -60);
        session.Run("frames 2");
        // Object's == operator counts a destroyed object as null, while Assert.Null checks the
        // plain reference, so this is how a destroyed car is detected.
        Assert.True(behind == null);
        Assert.Equal(9, SpawnTraffic.NoOfVehiclesOnRoad);
        session.Run("frames 20");
        Assert.Equal(13, SpawnTraffic.NoOfVehiclesOnRoad);
    }

    [Fact]
    public void AClosePassAddsTheCarsPointsOnceAndShowsTheBulletImageForTwoSeconds()
    {
        var session = new Session().Play("Objective", 1);
        session.Run("frames 300");
        // A car 10 ahead at x 63 is passed within 60 frames. It is worth 1 point, so the bullets
        // go from 5 to 6 and the image shows; 90 frames later the image is gone.
        Traffic(63, 10);
        session.Run("frames 60");
        Assert.Equal(6, ECDGlobalVariables.User_Bullets);
        Assert.NotNull(Find("BulletEarnedImage"));
        session.Run("frames 90");
        Assert.Null(Find("BulletEarnedImage"));
    }

    [Fact]
    public void RunningIntoTrafficStopsTheCarAndEndsAnObjectiveRun()
    {
        var session = new Session().Play("Objective", 1);
        session.Run("frames 120");
        // A car 3 ahead in the car's line is hit on the next frame. The speed nearly drops to 0
        // and the collision sound and animation play, yet game over and the crash message come
        // only after 65 more frames.
        Traffic(60, 3);
        session.Run("frames 1");
        Assert.True(Driving.speed < 0.02f);
        Assert.True(Get<AudioSource>("Collision_Sound").isPlaying);
        Assert.True(Car.GetComponent<Animation>().isPlaying);
        Assert.False(ECDGlobalVariables.isGameover);
        session.Run("frames 65");
        Assert.True(ECDGlobalVariables.isGameover);
        Assert.Equal("You Crashed with Traffic", Message);
    }

    [Theory]
    [InlineData("Endless", 180)]
    [InlineData("TimeTrial", 200)]
    public void EndlessAndTimeTrialCrashesDoNotEndTheRun(string mode, int hp)
    {
        var session = new Session().Play(mode, 1);
        session.Run("frames 120");
        Traffic(60, 3);
        session.Run("frames 90");
        Assert.False(ECDGlobalVariables.isGameover);
        // From 200 HP, an Endless crash leaves 180 and a Time Trial crash leaves 200; neither ends
        // the run.
        Assert.Equal(hp, Health.HP);
        Assert.True(Driving.speed < 1);
    }

    [Fact]
    public void AnEndlessCrashAt20HpOrLessEndsTheRun()
    {
        var session = new Session().Play("Endless");
        // At 20 HP, an Endless crash ends the run while the HP still reads 20.
        Health.HP = 20;
        Traffic(60, 3);
        session.Run("frames 90");
        Assert.True(ECDGlobalVariables.isGameover);
        Assert.Equal(20, Health.HP);
    }

    [Fact]
    public void WithTheSirenOnATrafficCarAheadGivesWay()
    {
        var session = new Session().Play("Objective", 1);
        ECDGlobalVariables.Siren = true;
        var ahead = Traffic(60, 20);
        session.Run("frames 1");
        // With the siren on, one frame moves a car 20 ahead from x 60 to 70.
        Assert.Equal(70, ahead.transform.position.x);
    }

    [Fact]
    public void HitsLowerHealthAndAtZeroTheCarIsDestroyedWithTryAgain()
    {
        var session = new Session().Play("Objective", 1);
        session.Run("click ReduceHealth 20");
        // A hit of 20 leaves 180 HP and a fill of 0.95. After 100 more, at 80 HP, the bar reads
        // 0.45 to three decimal places.
        Assert.Equal((180, 0.95f), (Health.HP, Get<Image>("HealthBar").fillAmount));
        session.Run("click ReduceHealth 100");
        Assert.Equal(0.45f, Get<Image>("HealthBar").fillAmount, 3);

        // The last 80 brings HP to 0. The destroy effect appears at once, the car is removed after
        // 95 frames, and the run ends with Try Again.
        session.Run("click ReduceHealth 80");
        Assert.NotNull(Find("DestroyEffect(Clone)"));
        Assert.NotNull(Car);
        session.Run("frames 95");
        Assert.Null(Car);
        Assert.True(ECDGlobalVariables.isGameover);
        Assert.Equal("Try Again!", Message);
    }

    [Fact]
    public void ATimeTrialIsOverPastItsLimit()
    {
        var session = new Session().Play("TimeTrial", 4);
        // Level 4 allows 70 seconds, which the tests count as 4200 frames: 4190 frames is still
        // within the limit, and 4200 is past it.
        session.Run("frames 4190");
        Assert.False(ECDGlobalVariables.isGameover);
        session.Run("frames 10");
        Assert.True(ECDGlobalVariables.isGameover);
        Assert.Equal("You Failed to Meet the Time!... Try Again", Message);
    }

    [Fact]
    public void CameraKeeps11BehindThePoliceCar()
    {
        new Session().Play("Objective", 1).Run("frames 120");
        // The camera's z must equal the car's z minus 11 exactly.
        Assert.Equal(Car.transform.position.z - 11, Find("Main Camera").transform.position.z);
    }

    [Fact]
    public void EnteringATrackEndMovesTheOtherTrack1000Ahead()
    {
        var session = new Session().Play("Objective", 1);
        // Reaching z 1050 moves Track7 to 2500, and reaching z 2050 moves Track8 to 3500.
        Car.transform.position = new Vector3(60, 0.1f, 1050);
        session.Run("frames 1");
        Assert.Equal(2500, Find("Track7").transform.position.z);
        Car.transform.position = new Vector3(60, 0.1f, 2050);
        session.Run("frames 1");
        Assert.Equal(3500, Find("Track8").transform.position.z);
    }

    [Fact]
    public void BrakeLightsAreOnWhileSpaceIsHeld()
    {
        var session = new Session().Play("Objective", 1);
        Assert.Null(Find("BrakeLightLeft"));
        // The brake lights must follow the held Space key from one frame to the next, on while it
        // is held and off after release.
        session.Run("hold Space", "frames 1");
        Assert.NotNull(Find("BrakeLightLeft"));
        Assert.NotNull(Find("BrakeLightRight"));
        session.Run("release Space", "frames 1");
        Assert.Null(Find("BrakeLightLeft"));
        Assert.Null(Find("BrakeLightRight"));
    }

    [Fact]
    public void CarSoundPlaysOnStart()
    {
        new Session().Play("Objective", 1);
        Assert.True(Car.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ClickingTheObjectPrintsItsName()
    {
        // Pressing the PoliceStation object must print its display name, which Run returns.
        Assert.Contains("Police Station", new Session().Play("Objective", 1).Run("press PoliceStation"));
    }

    [Fact]
    public void HiddenHidesAndShowsTheCarsRenderers()
    {
        var session = new Session().Play("Objective", 1);
        // Hidden with true must turn off every renderer under the car, and Hidden with false must
        // turn them back on.
        session.Run("click Hidden true 0");
        Assert.All(Car.GetComponentsInChildren<Renderer>(), renderer => Assert.False(renderer.enabled));
        session.Run("click Hidden false 0");
        Assert.All(Car.GetComponentsInChildren<Renderer>(), renderer => Assert.True(renderer.enabled));
    }
}
