/*
 * Checks bullets, enemy shots, enemy health and deaths by building objects by hand, stepping
 * frames with Host.Frame and calling collision handlers through SendMessage instead of real
 * physics. Bullet and Enemy build the usual attacker and target. Each test then asserts on static
 * game state: GlobalGameHandler health, target count and level flags, plus Time.timeScale. Spawned
 * effects are counted with Clones, so counts add up across every hit within one test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : SceneTest
{
    /// <summary>
    /// The MoveBullet is added to the prefab and given its spark and explosion prefabs before
    /// Instantiate, so the copy returned is already set up. The caller gets the copy's component,
    /// not the prefab's.
    /// </summary>
    MoveBullet Bullet()
    {
        GameObject prefab = Host.Prefab("Bullet");
        MoveBullet bullet = prefab.AddComponent<MoveBullet>();
        bullet.spark = Host.Prefab("Spark");
        bullet.explosion = Host.Prefab("Explosion");
        return ((GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity)).GetComponent<MoveBullet>();
    }

    /// <summary>
    /// Makes one ContactPoint per given point, each with an upward normal, and sends
    /// OnCollisionEnter to the target's GameObject. Handlers that spawn one effect per contact are
    /// checked this way. Passing no points sends an empty contacts array.
    /// </summary>
    static void Hit(Component target, Collider other, params Vector3[] points)
    {
        ContactPoint[] contacts = new ContactPoint[points.Length];
        for (int i = 0; i < points.Length; i++) contacts[i] = new ContactPoint(points[i], Vector3.up);
        target.gameObject.SendMessage("OnCollisionEnter", new Collision(other, contacts));
    }

    /// <summary>
    /// The collider starts disabled; the heli test expects it to be switched on at death. The
    /// health-bar Image sits at HealthBar/Frame/Bar, and the heli test expects the HealthBar object
    /// to be gone later. LevelTargetCount is reset to 1 so a single kill brings it to 0.
    /// </summary>
    EnemyHealthController Enemy(string tag, int fires)
    {
        GameObject enemy = Make("Enemy", null, tag);
        enemy.AddComponent<BoxCollider>().enabled = false;
        EnemyHealthController health = enemy.AddComponent<EnemyHealthController>();
        health.health = Make("Bar", Make("Frame", Make("HealthBar"))).AddComponent<Image>();
        health.fire = new GameObject[fires];
        for (int i = 0; i < fires; i++) health.fire[i] = Make("Fire" + i, enemy);
        GlobalGameHandler.LevelTargetCount = 1;
        return health;
    }

    [Fact]
    public void BulletFliesForwardAndTakesAQuarterOfAnEnemysHealth()
    {
        MoveBullet bullet = Bullet();
        EnemyHealthController enemy = Enemy("Enemy", 2);
        // Starting at the origin, the bullet is at z = 1 after one 0.1 step, so it flies forward
        // at 10 units per second.
        Host.Frame(0.1f);
        Near(new Vector3(0f, 0f, 1f), bullet.transform.position);
        Assert.Equal(100f, enemy.healthValue);

        // One hit takes 25 of the enemy's 100 health. It spawns one Spark and one Explosion copy
        // and destroys the bullet; Assert.False relies on Unity's bool conversion being false for
        // a destroyed object.
        Hit(bullet, enemy.GetComponent<BoxCollider>(), new Vector3(0f, 0f, 2f));
        Assert.Equal(75f, enemy.healthValue);
        Assert.Single(Clones("Spark"));
        Assert.Single(Clones("Explosion"));
        Assert.False(bullet.gameObject);
        // The bar is only refreshed on a frame: 75 / 100 gives a fill of 0.75, compared to three
        // decimals.
        Host.Frame(0.1f);
        Assert.Equal(0.75f, enemy.health.fillAmount, 3);
    }

    [Fact]
    public void BulletBurnsEnemiesAndTrafficAndSparksOnWrecks()
    {
        EnemyHealthController car = Enemy("Enemy", 2);
        car.IsCar = true;
        car.gameObject.AddComponent<hoMove>();
        Host.Frame(0.1f);
        // With 25 health left, the single 25-point hit takes the car exactly to 0.
        car.healthValue = 25;
        Hit(Bullet(), car.GetComponent<BoxCollider>(), Vector3.zero);
        Assert.Equal(0f, car.healthValue);
        Assert.Equal("Dead", car.tag);
        // A dead car gets every fire child switched on, loses its hoMove and takes the target
        // count from 1 to 0.
        Assert.True(car.fire[0].activeSelf && car.fire[1].activeSelf);
        Assert.Null(car.GetComponent<hoMove>());
        Assert.Equal(0, GlobalGameHandler.LevelTargetCount);

        BoxCollider traffic = Collider<BoxCollider>("TrafficVehicals");
        TrafficDetection detection = traffic.gameObject.AddComponent<TrafficDetection>();
        detection.Fire = Make("TrafficFire");
        detection.Fire.SetActive(false);
        traffic.gameObject.AddComponent<hoMove>();
        traffic.gameObject.AddComponent<TyerRotation>();
        // Traffic loses 20 per hit: four hits leave 100 - 4 × 20 = 20 and keep the tag; the fifth
        // reaches 0, tags it Dead, lights the fire and strips the mover and tyre rotation.
        for (int i = 1; i <= 4; i++) Hit(Bullet(), traffic, Vector3.zero);
        Assert.Equal(20, detection.TrafficHealth);
        Assert.Equal("TrafficVehicals", traffic.tag);
        Hit(Bullet(), traffic, Vector3.zero);
        Assert.Equal(0, detection.TrafficHealth);
        Assert.Equal("Dead", traffic.tag);
        Assert.True(detection.Fire.activeSelf);
        Assert.Null(traffic.GetComponent<hoMove>());
        Assert.Null(traffic.GetComponent<TyerRotation>());

        // A further hit on the wreck still adds one Spark. Across all seven hits in this test only
        // one Explosion copy exists.
        int sparks = Clones("Spark").Count;
        Hit(Bullet(), traffic, Vector3.zero);
        Assert.Equal(sparks + 1, Clones("Spark").Count);
        Assert.Single(Clones("Explosion"));
    }

    [Fact]
    public void MissedBulletIsGoneAfterSevenSeconds()
    {
        // Checks the lifetime between frames: after six 1-second steps the bullet still exists,
        // and after eight it is gone.
        MoveBullet bullet = Bullet();
        Host.Frame(1f, 6);
        Assert.True(bullet.gameObject);
        Host.Frame(1f, 2);
        Assert.False(bullet.gameObject);
    }

    [Fact]
    public void EnemyShotsHurtThePlayer()
    {
        GameObject player = Make("Player", null, "Player");
        // The player is at z = 10 with radius 1, so its near surface is at z = 9, where the
        // contacts and the Blood are placed.
        player.transform.position = new Vector3(0f, 0f, 10f);
        player.AddComponent<SphereCollider>().radius = 1f;
        MoveBulletEnemy shot = Make("EnemyBullet").AddComponent<MoveBulletEnemy>();
        shot.spark = Host.Prefab("Spark");
        Host.Frame();
        // Two contact points give two Sparks, so a spark is spawned per contact. The shot costs
        // the player 2 (100 to 98) and is destroyed.
        Hit(shot, player.GetComponent<SphereCollider>(), new Vector3(0f, 0f, 9f), new Vector3(0f, 1f, 9f));
        Assert.Equal(2, Clones("Spark").Count);
        Assert.Equal(98f, GlobalGameHandler.damage_player);
        Assert.False(shot.gameObject);

        // The aimed shot moves at speed 2. While the player is moved aside to x = 5, it goes
        // straight on: after four 0.1 steps it is at z = 0.8 (2 × 0.4) and has spawned no Blood.
        EnemyBulletControl aimed = Make("EnemyShot").AddComponent<EnemyBulletControl>();
        aimed.speed = 2f;
        aimed.Blood = Host.Prefab("Blood");
        aimed.length = 8f;
        aimed.DecayDuration = 1f;
        Host.Frame(0.1f);
        player.transform.position = new Vector3(5f, 0f, 10f);
        Host.Frame(0.1f, 3);
        Near(new Vector3(0f, 0f, 0.8f), aimed.transform.position);
        Assert.Empty(Clones("Blood"));
        // With the player back in line, four more steps spawn exactly one Blood at z ≈ 9. Three
        // more steps add none, so Blood is spawned only once.
        player.transform.position = new Vector3(0f, 0f, 10f);
        Host.Frame(0.1f, 4);
        Assert.Single(Clones("Blood"));
        Assert.Equal(9f, Clones("Blood")[0].transform.position.z, 2);
        Host.Frame(0.1f, 3);
        Assert.Single(Clones("Blood"));

        // A hit on a Robot-tagged collider costs the player 5 (98 to 93) and destroys the shot.
        Hit(aimed, Collider<BoxCollider>("Robot"), Vector3.zero);
        Assert.Equal(93f, GlobalGameHandler.damage_player);
        Assert.False(aimed.gameObject);
    }

    [Fact]
    public void EnemyShotsTakeMoreFromLevelSix()
    {
        SphereCollider player = Collider<SphereCollider>("Player");
        // The same shot costs 2 on level 5 and 4 on level 6, so two hits leave 100 - 2 - 4 = 94.
        foreach (int level in new[] { 5, 6 })
        {
            GlobalGameHandler.LevelNo = level;
            MoveBulletEnemy shot = Make("EnemyBullet").AddComponent<MoveBulletEnemy>();
            shot.spark = Host.Prefab("Spark");
            Hit(shot, player, Vector3.zero);
        }
        Assert.Equal(100f - 2f - 4f, GlobalGameHandler.damage_player);

        MoveBulletEnemy miss = Make("EnemyBullet").AddComponent<MoveBulletEnemy>();
        // Hitting a wall leaves player damage at 94 but still destroys the shot. This shot has no
        // spark prefab set.
        Hit(miss, Collider<BoxCollider>("Wall"), Vector3.zero);
        Assert.Equal(94f, GlobalGameHandler.damage_player);
        Assert.False(miss.gameObject);
    }

    [Fact]
    public void HeliBurnsFallsAndSpinsThenTheLevelSucceeds()
    {
        EnemyHealthController heli = Enemy("Enemy", 3);
        heli.IsHeli = true;
        // The helicopter starts with its spin disabled and a kinematic, gravity-free body. The
        // test expects its death to turn on the spin and the fall.
        heli.gameObject.AddComponent<RotationObject>().enabled = false;
        heli.gameObject.AddComponent<hoMove>();
        Rigidbody body = heli.gameObject.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.isKinematic = true;
        Exposn exposn = heli.gameObject.AddComponent<Exposn>();
        exposn.pats = new[] { Make("Rotor", heli.gameObject) };
        Host.Frame();
        Assert.False(heli.fire[0].activeSelf);

        // The bar shows 20 / 100 = 0.2. At 20 health only the first fire burns; at 5 the second
        // also burns, and the body starts falling: gravity on, kinematic off.
        heli.healthValue = 20;
        Host.Frame();
        Assert.Equal(0.2f, heli.health.fillAmount, 3);
        Assert.True(heli.fire[0].activeSelf);
        Assert.False(heli.fire[1].activeSelf);
        heli.healthValue = 5;
        Host.Frame();
        Assert.True(heli.fire[1].activeSelf);
        Assert.True(body.useGravity && !body.isKinematic);

        // One 1-second frame after health reaches 0, the heli is tagged Dead and spins. It loses
        // hoMove, gets mass 100, has its collider enabled and takes the target count to 0. Its
        // rotor part is detached.
        heli.healthValue = 0;
        Host.Frame(1f);
        Assert.Equal("Dead", heli.tag);
        Assert.True(heli.GetComponent<RotationObject>().enabled);
        Assert.Null(heli.GetComponent<hoMove>());
        Assert.Equal(100f, body.mass);
        Assert.True(heli.GetComponent<BoxCollider>().enabled);
        Assert.Equal(0, GlobalGameHandler.LevelTargetCount);
        Assert.Null(exposn.pats[0].transform.parent);
        // The rotor is put back by hand and stays attached, showing the detach runs once. By 4 s
        // the health bar is gone and the third fire is still off; it is on by 6 s.
        exposn.pats[0].transform.SetParent(heli.transform);
        Host.Frame(1f, 3);
        Assert.Equal(heli.transform, exposn.pats[0].transform.parent);
        Assert.False(GameObject.Find("HealthBar"));
        Assert.False(heli.fire[2].activeSelf);
        Host.Frame(1f, 2);
        Assert.True(heli.fire[2].activeSelf);
        // Success is still false at 6 s and true at 8 s, by which time the spin has been turned
        // off again.
        Assert.False(GlobalGameHandler.LevelSuccessFlag);
        Host.Frame(1f, 2);
        Assert.True(GlobalGameHandler.LevelSuccessFlag);
        Assert.False(heli.GetComponent<RotationObject>().enabled);
    }

    [Fact]
    public void SoldierDiesOnceAndItsWreckSparksWhenKicked()
    {
        EnemyHealthController soldier = Enemy("Enemy", 2);
        Animator animator = soldier.gameObject.AddComponent<Animator>();
        soldier.gameObject.AddComponent<CharacterController>();
        soldier.gameObject.AddComponent<RotateTurret>();
        soldier.Sparks = Host.Prefab("Sparks");
        // Two targets are set, so this death leaves 1 and the level must not succeed even after
        // seven more seconds.
        GlobalGameHandler.LevelTargetCount = 2;
        Host.Frame();
        soldier.healthValue = 0;
        Host.Frame(1f, 2);

        // After two 1-second frames the death animation DeathBack has been played. The Animator
        // and CharacterController have been removed and the turret disabled.
        Assert.Equal("DeathBack", animator.state);
        Assert.Null(soldier.GetComponent<Animator>());
        Assert.Null(soldier.GetComponent<CharacterController>());
        Assert.False(soldier.GetComponent<RotateTurret>().enabled);
        Assert.Equal(1, GlobalGameHandler.LevelTargetCount);
        Host.Frame(1f, 7);
        Assert.False(GlobalGameHandler.LevelSuccessFlag);

        // A kick reported at (1, 2, 3) spawns Sparks at that exact point on the corpse.
        soldier.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit(Collider<BoxCollider>("PlayerKick"), new Vector3(1f, 2f, 3f)));
        Near(new Vector3(1f, 2f, 3f), Clones("Sparks")[0].transform.position);
    }

    [Fact]
    public void HeadShotOnTheLastTargetEndsTheLevelInSlowMotion()
    {
        // Builds a unit with Head, Body, Legs and Markers/Marker children, plus two disabled
        // cameras under Player/Cameras. The test expects those to switch on when the level ends.
        GameObject unit = Make("Unit");
        unit.AddComponent<RotateTurret>();
        unit.AddComponent<Animation>().Play("Walk");
        unit.AddComponent<CharterScript>();
        CollisionController head = Make("Head", unit).AddComponent<CollisionController>();
        Make("Body", unit);
        Make("Legs", unit);
        GameObject marker = Make("Marker", Make("Markers", unit));
        GameObject cameras = Make("Cameras", Make("Player"));
        Camera[] views = { Make("View0", cameras).AddComponent<Camera>(), Make("View1", cameras).AddComponent<Camera>() };
        views[0].enabled = views[1].enabled = false;
        GameObject bullet = Make("bullet_hd");
        Host.Frame();

        // With two targets left, a head hit from a bullet_hd-named object changes nothing checked
        // here. A hit from a plain "bullet" object with one target left keeps normal time and
        // CharterScript, so only bullet_hd on the last target starts the ending.
        GlobalGameHandler.LevelTargetCount = 2;
        Hit(head, bullet.AddComponent<BoxCollider>(), Vector3.zero);
        Make("bullet").AddComponent<BoxCollider>();
        GlobalGameHandler.LevelTargetCount = 1;
        Hit(head, GameObject.Find("bullet").GetComponent<BoxCollider>(), Vector3.zero);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(unit.GetComponent<CharterScript>().enabled);

        // That hit sets timeScale to 0.3, disables the turret and CharterScript, stops Walk, hides
        // the bullet and takes the target count to 0.
        Hit(head, bullet.GetComponent<BoxCollider>(), Vector3.zero);
        Assert.Equal(0.3f, Time.timeScale);
        Assert.False(unit.GetComponent<RotateTurret>().enabled || unit.GetComponent<CharterScript>().enabled);
        Assert.False(unit.GetComponent<Animation>().IsPlaying("Walk"));
        Assert.False(bullet.activeSelf);
        Assert.Equal(0, GlobalGameHandler.LevelTargetCount);
        // After four 1-second frames the marker is hidden but the cameras are still off. After 31
        // frames in all, both cameras are on, the level has succeeded and the unit is destroyed.
        Host.Frame(1f, 4);
        Assert.False(marker.activeSelf);
        Assert.False(views[0].enabled);
        Host.Frame(1f, 27);
        Assert.True(views[0].enabled && views[1].enabled);
        Assert.True(GlobalGameHandler.LevelSuccessFlag);
        Assert.False(unit);
    }
}
