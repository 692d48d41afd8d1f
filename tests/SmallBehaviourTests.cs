/*
 * Checks small behaviours one at a time: timed lights and self-removing objects, prefab spawners,
 * rotation and collision responses, gizmo lines, hit sounds, trigger flags and the feedback mail
 * call. Each test sets fields directly, advances Host frames of fixed length and reads the results
 * from objects or from the captured log.
 */
using UnityEngine;
using Xunit;

public class SmallBehaviourTests : SceneTest
{
    [Fact]
    public void LightsFadeAndBlinkAndShortLivedObjectsExpire()
    {
        GameObject flash = Make("Flash");
        flash.AddComponent<FlashLight>();
        flash.GetComponent<Light>().intensity = 8f;
        LightContorl blinker = Make("Blinker").AddComponent<LightContorl>();
        blinker.lightt = Make("Lamp");
        GameObject life = Make("Life");
        life.AddComponent<LifeObject>();
        GameObject water = Make("Water");
        water.AddComponent<waterparticletime>();

        // After 1 s the flash has dropped from 8 to 6, which is 2 per second, so it should reach 0
        // at 4 s; the lamp is off and the water object still exists.
        Host.Frame(0.5f, 2);
        Assert.Equal(6f, flash.GetComponent<Light>().intensity, 3);
        Assert.False(blinker.lightt.activeSelf);
        // A destroyed Unity object converts to false, so these asserts tell whether it still
        // exists.
        Assert.True(water);
        // Timeline: at 1.5 s water is gone, at 2 s the lamp is back on, at 2.5 s life is gone, and
        // at 4 s the flash is at zero.
        Host.Frame(0.5f);
        Assert.False(water);
        Assert.False(blinker.lightt.activeSelf);
        Host.Frame(0.5f);
        Assert.True(blinker.lightt.activeSelf);
        Assert.True(life);
        Host.Frame(0.5f);
        Assert.False(life);
        Host.Frame(0.5f, 3);
        Assert.Equal(0f, flash.GetComponent<Light>().intensity, 3);
    }

    [Fact]
    public void SpawnersCopyTheirPrefabs()
    {
        GameObject debris = Host.Prefab("Debris");
        debris.AddComponent<Rigidbody>();
        ExplosionObject explosion = Make("Explosion").AddComponent<ExplosionObject>();
        explosion.transform.position = new Vector3(10f, 0f, 0f);
        explosion.Prefab = debris;
        explosion.Num = 3;
        explosion.Force = new Vector3(100f, 100f, 100f);
        EnvController env = Make("Env").AddComponent<EnvController>();
        env.prefeb = Host.Prefab("Cloud");
        ObjectController objects = Make("Objects").AddComponent<ObjectController>();
        objects.obj = new[] { Make("Hidden") };
        objects.obj[0].SetActive(false);

        // After 1.5 s there should be three debris copies within 2.5 units of the explosion, each
        // scaled to 20, three clouds, and the hidden object turned on; by 2.5 s the debris must be
        // gone.
        Host.Frame(0.5f, 3);
        Assert.Equal(3, Clones("Debris").Count);
        foreach (GameObject piece in Clones("Debris"))
        {
            Assert.InRange((piece.transform.position - explosion.transform.position).magnitude, 0f, 2.5f);
            Near(new Vector3(20f, 20f, 20f), piece.transform.localScale);
        }
        Assert.Equal(3, Clones("Cloud").Count);
        Assert.True(objects.obj[0].activeSelf);
        Host.Frame(0.5f, 2);
        Assert.Empty(Clones("Debris"));
    }

    [Fact]
    public void PropellerSpinsTurretsFaceThePlayerAndRobotsPushEnemies()
    {
        GameObject drone = Make("Drone");
        drone.AddComponent<DronePropellerRotate>();
        GameObject player = Make("Player", null, "Player");
        player.transform.position = new Vector3(10f, 0f, 0f);
        RotateTurret turret = Make("Turret").AddComponent<RotateTurret>();
        EnemyScript enemy = Make("Enemy").AddComponent<EnemyScript>();
        Rigidbody body = enemy.gameObject.AddComponent<Rigidbody>();
        Host.Frame(0.1f);

        // For unit vectors the dot product is the cosine of the angle between them, so 0.643 means
        // the drone's up has turned about 50 degrees from world up.
        Assert.Equal(0.643f, Vector3.Dot(drone.transform.up, Vector3.up), 3);
        // The player lies on +x, so the turret should face right and keep the player's transform
        // in t.
        Near(Vector3.right, turret.transform.forward);
        Assert.Equal(player.transform, turret.t);

        enemy.gameObject.SendMessage("OnCollisionEnter", new Collision(Collider<BoxCollider>("Wall"), new ContactPoint(Vector3.right, Vector3.up)));
        // The same contact gives a Wall no push but a Robot a velocity of -50 on x.
        Near(Vector3.zero, body.velocity);
        enemy.gameObject.SendMessage("OnCollisionEnter", new Collision(Collider<BoxCollider>("Robot"), new ContactPoint(Vector3.right, Vector3.up)));
        Near(new Vector3(-50f, 0f, 0f), body.velocity);
    }

    [Fact]
    public void PathsDrawAndHitsSoundAndTriggersAreTracked()
    {
        GameObject path = Make("Path");
        path.AddComponent<PathShow>();
        for (int i = 0; i < 3; i++) Make("Point" + i, path).transform.position = new Vector3(i, 0f, 0f);
        // Three points on x should give two logged segments, each from one point to the next,
        // printed to two decimals.
        path.SendMessage("OnDrawGizmos");
        Assert.Contains("line (0.00, 0.00, 0.00) (1.00, 0.00, 0.00)", log.ToString());
        Assert.Contains("line (1.00, 0.00, 0.00) (2.00, 0.00, 0.00)", log.ToString());

        FlightOnHit flight = Make("Flight").AddComponent<FlightOnHit>();
        flight.SoundOnHit = new[] { new AudioClip { name = "boom" } };
        // A Water hit stays silent; a Terrain hit plays the clip named boom.
        flight.gameObject.SendMessage("OnCollisionEnter", new Collision(Collider<BoxCollider>("Water")));
        Assert.DoesNotContain("play boom", log.ToString());
        flight.gameObject.SendMessage("OnCollisionEnter", new Collision(Collider<BoxCollider>("Terrain")));
        Assert.Contains("play boom", log.ToString());

        OnTriggerL4 trigger = Make("Wash").AddComponent<OnTriggerL4>();
        trigger.gameObject.SendMessage("OnTriggerStay", Collider<BoxCollider>("Player"));
        Assert.True(trigger.isTrigger);
        trigger.gameObject.SendMessage("OnTriggerExit", Collider<BoxCollider>("Player"));
        Assert.False(trigger.isTrigger);
    }

    [Fact]
    public void FeedbackMailGoesToThePlugin()
    {
        AdNetworkID_Android.SendFeedbackMail();
        // The expected call is built from the class's own constants, so it follows them if they
        // change.
        Assert.Contains("com.oas.emailcompose.EmailActivity.instance().sendEmail(\"" + AdNetworkID_Android.EMAIL_SUBJECT + "\", \""
            + AdNetworkID_Android.PACKAGE_NAME + "\", \"" + AdNetworkID_Android.EMAIL_VERSION + "\", \"" + AdNetworkID_Android.EMAIL_ID + "\")", log.ToString());
    }
}
