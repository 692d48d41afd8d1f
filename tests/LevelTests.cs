/*
 * Checks the ammo HUD and the race levels. LeaveBullets is driven from the GlobalGameState counts.
 * BuildRace creates the player, camera, GamePlay object and a Level2controller with one car and
 * tagged waypoint triggers, then runs one frame so start-up runs. Armed then checks which waypoint
 * is live, and the finish test sends trigger entries to an OnTriggerController and steps frames
 * until the level flags flip.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void LeaveBulletsShowsWhatIsLeft()
    {
        // The counts on the first frame act as the full amounts: halving them later gives fills of
        // 30/60 and 5/10 = 0.5, and 1/4 = 0.25 for guided missiles.
        GlobalGameState.c_bulletCount = 60;
        GlobalGameState.c_missileCount = 10;
        GlobalGameState.c_guideMissileCount = 4;
        GameObject hud = Make("HUD");
        LeaveBullets bullets = hud.AddComponent<LeaveBullets>();
        bullets.bulletLabel = Make("Bullets", hud).AddComponent<UILabel>();
        bullets.missileLabel = Make("Missiles", hud).AddComponent<UILabel>();
        bullets.guidedMissileLabel = Make("Guided", hud).AddComponent<UILabel>();
        bullets.bulletSprite = bullets.bulletLabel.gameObject.AddComponent<UISprite>();
        bullets.missileSprite = bullets.missileLabel.gameObject.AddComponent<UISprite>();
        bullets.guidedMissleSprite = bullets.guidedMissileLabel.gameObject.AddComponent<UISprite>();
        Host.Frame();
        Assert.Equal("60", bullets.bulletLabel.text);
        Assert.Equal("10", bullets.missileLabel.text);
        Assert.Equal("4", bullets.guidedMissileLabel.text);

        GlobalGameState.c_bulletCount = 30;
        GlobalGameState.c_missileCount = 5;
        GlobalGameState.c_guideMissileCount = 1;
        // Weapon 4 changes no label. Weapons 1 to 3 each refresh their own label and fill from the
        // current counts.
        bullets.SetBulletCount(4, 0);
        Assert.Equal("60", bullets.bulletLabel.text);
        for (int weapon = 1; weapon <= 3; weapon++) bullets.SetBulletCount(weapon, 0);
        Assert.Equal("30", bullets.bulletLabel.text);
        Assert.Equal(0.5f, bullets.bulletSprite.fillAmount);
        Assert.Equal("5", bullets.missileLabel.text);
        Assert.Equal(0.5f, bullets.missileSprite.fillAmount);
        Assert.Equal("1", bullets.guidedMissileLabel.text);
        Assert.Equal(0.25f, bullets.guidedMissleSprite.fillAmount);
    }

    /// <summary>
    /// Set by BuildRace and read by the tests that call it.
    /// </summary>
    Level2controller race;
    GameObject player, gamePlay;

    void BuildRace(int level, int waypoints)
    {
        GlobalGameHandler.LevelNo = level;
        player = Make("Player", null, "Player");
        player.AddComponent<BoxCollider>();
        player.AddComponent<Animation>();
        Make("polySurface1", player).AddComponent<SkinnedMeshRenderer>();
        GameObject camera = Make("Main Camera", null, "MainCamera");
        GamPlayController view = camera.AddComponent<GamPlayController>();
        view.Targets = new[] { player.transform };
        gamePlay = view.GamePlay = Make("GamePlay");
        race = Make("Race").AddComponent<Level2controller>();
        race.Mat1 = new Material { name = "Mat1" };
        race.Mat2 = new Material { name = "Mat2" };
        race.DogDust = new Material { name = "DogDust" };
        race.Cars = new[] { Make("Car") };
        race.Waypoints = new GameObject[waypoints];
        GameObject group = Make("Waypoints", race.gameObject);
        for (int i = 0; i < waypoints; i++)
        {
            race.Waypoints[i] = Make("WayPoint" + i, group, "WayPoint");
            race.Waypoints[i].AddComponent<SphereCollider>();
            race.Waypoints[i].AddComponent<MeshRenderer>();
            race.Waypoints[i].AddComponent<OnTriggerController>();
        }
        Host.Frame();
    }

    /// <summary>
    /// From index onward, only the waypoint at index has its collider enabled and the Mat2
    /// material; later ones show Mat1. Earlier waypoints are not checked.
    /// </summary>
    void Armed(int index)
    {
        for (int i = index; i < race.Waypoints.Length; i++)
        {
            Assert.Equal(i == index, race.Waypoints[i].GetComponent<SphereCollider>().enabled);
            Assert.Equal(i == index ? "Mat2" : "Mat1", race.Waypoints[i].GetComponent<MeshRenderer>().material.name);
        }
    }

    [Fact]
    public void PlayerReachesWaypointsInOrder()
    {
        // On level 2 the player gets the DogDust material, the car is hidden and only waypoint 0
        // is live.
        BuildRace(2, 3);
        Assert.Equal("DogDust", player.transform.FindChild("polySurface1").GetComponent<SkinnedMeshRenderer>().material.name);
        Assert.False(race.Cars[0].activeSelf);
        Armed(0);

        // The player reaching waypoint 0 hides it, makes waypoint 1 live and sets WayCount to 1. A
        // RacingCar entering waypoint 1 changes nothing.
        race.Waypoints[0].SendMessage("OnTriggerEnter", player.GetComponent<BoxCollider>());
        Assert.False(race.Waypoints[0].activeSelf);
        Armed(1);
        Assert.Equal(1, Level2controller.WayCount);
        race.Waypoints[1].SendMessage("OnTriggerEnter", Collider<BoxCollider>("RacingCar"));
        Armed(1);
    }

    [Fact]
    public void FinishLineOnLevelOneGoesToWhoeverArrivesFirst()
    {
        // On level 1 the player's renderer gets no material, and the finish fireworks start
        // hidden.
        BuildRace(1, 1);
        Assert.Null(player.transform.FindChild("polySurface1").GetComponent<SkinnedMeshRenderer>().material);
        OnTriggerController finish = Make("Finish").AddComponent<OnTriggerController>();
        finish.fireworks = new[] { Make("Fireworks") };
        Host.Frame();
        Assert.False(finish.fireworks[0].activeSelf);

        // With WayCount 12 the player's arrival is ignored, even after six seconds. With 13 it
        // lights the fireworks, hides GamePlay and idles the player, and success follows between 4
        // and 6 seconds later.
        Level2controller.WayCount = 12;
        finish.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<BoxCollider>());
        Host.Frame(1f, 6);
        Assert.False(finish.fireworks[0].activeSelf);
        Assert.True(gamePlay.activeSelf);
        Assert.False(GlobalGameHandler.LevelSuccessFlag);

        Level2controller.WayCount = 13;
        finish.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<BoxCollider>());
        Assert.True(finish.fireworks[0].activeSelf);
        Assert.False(gamePlay.activeSelf);
        Assert.True(player.GetComponent<Animation>().IsPlaying("idle"));
        Host.Frame(1f, 4);
        Assert.False(GlobalGameHandler.LevelSuccessFlag);
        Host.Frame(1f, 2);
        Assert.True(GlobalGameHandler.LevelSuccessFlag);

        // A racing car at the finish gets speed 0, so the stub mover leaves it at the origin. It
        // has RaceController disabled and plays idle2, and LevelOverFlag is set between 1 and 3
        // seconds after.
        BoxCollider car = Collider<BoxCollider>("RacingCar");
        car.gameObject.AddComponent<hoMove>();
        car.gameObject.AddComponent<RaceController>();
        car.gameObject.AddComponent<Animation>();
        finish.gameObject.SendMessage("OnTriggerEnter", car);
        Host.Frame(1f);
        Assert.Equal(0f, car.GetComponent<hoMove>().speed);
        Assert.False(car.GetComponent<RaceController>().enabled);
        Assert.True(car.GetComponent<Animation>().IsPlaying("idle2"));
        Near(Vector3.zero, car.transform.position);
        Assert.False(GlobalGameHandler.LevelOverFlag);
        Host.Frame(1f, 2);
        Assert.True(GlobalGameHandler.LevelOverFlag);
    }
}
