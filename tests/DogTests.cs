/*
 * Checks the player dog's jump and camera views, the dog manager's hurdle re-arming, and an enemy
 * vehicle that stops for some triggers. Input comes through Host.Press/Release and time through
 * Host.Frame. The tests set the level with LevelNo or Application.LoadLevel and read static flags
 * such as PlayeManager.isJump and DogManager.Jump.
 */
using UnityEngine;
using Xunit;

public class DogTests : SceneTest
{
    [Fact]
    public void DogJumpsBackWhileJHeldAndKCyclesTheCameraViews()
    {
        // On level 3 the dog's polySurface1 renderer is given the SecondDog material on the first
        // frame, as checked below.
        GlobalGameHandler.LevelNo = 3;
        GameObject dog = Make("Dog", null, "Player");
        PlayeManager manager = dog.AddComponent<PlayeManager>();
        manager.SecondDog = new Material { name = "SecondDog" };
        CharacterController controller = dog.AddComponent<CharacterController>();
        Animation animation = dog.AddComponent<Animation>();
        animation["Jump"].length = 0.5f;
        Make("polySurface1", dog).AddComponent<SkinnedMeshRenderer>();
        GamPlayController view = Make("Main Camera", null, "MainCamera").AddComponent<GamPlayController>();
        view.Targets = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            view.Targets[i] = Make("View" + i, dog).transform;
            view.Targets[i].localPosition = new Vector3(i, 2f, -5f);
        }
        Host.Frame(0.1f);
        Assert.Equal("SecondDog", dog.transform.FindChild("polySurface1").GetComponent<SkinnedMeshRenderer>().material.name);

        // Holding J plays Jump once. After 0.1 plus twelve 1/60 steps the dog is at z = -8.4,
        // moving backward, with its controller disabled.
        Host.Press(KeyCode.J);
        Host.Frame(0.1f);
        Assert.True(animation.IsPlaying("Jump"));
        Assert.Equal(WrapMode.Once, animation.wrapMode);
        Host.Frame(1f / 60f, 12);
        Near(new Vector3(0f, 0f, -8.4f), dog.transform.position);
        Assert.False(controller.enabled);
        // Run is played by hand and J released. Four 0.1 steps later Run still plays and isJump is
        // still true. Two more steps give idle and clear isJump, and the next step re-enables the
        // controller with the dog at z = -33.6.
        animation.Play("Run");
        Host.Release(KeyCode.J);
        Host.Frame(0.1f, 4);
        Assert.True(animation.IsPlaying("Run"));
        Assert.True(PlayeManager.isJump);
        Host.Frame(0.1f, 2);
        Assert.True(animation.IsPlaying("idle"));
        Assert.False(PlayeManager.isJump);
        Host.Frame(0.1f);
        Assert.True(controller.enabled);
        Near(new Vector3(0f, 0f, -33.6f), dog.transform.position);

        // Each K press moves the camera to the next target: 1, 2 and then wrapping back to 0.
        foreach (int expected in new[] { 1, 2, 0 })
        {
            Host.Press(KeyCode.K);
            Host.Frame(0.1f);
            Near(view.Targets[expected].position, view.transform.position);
        }
    }

    [Fact]
    public void DogDownRearmsTheHurdlesAfterAMoment()
    {
        // On level4, DogDown keeps Jump true and the hurdles off for six 0.1 steps. By eight steps
        // it has cleared Jump, enabled every hurdle collider and re-enabled the controller.
        Application.LoadLevel("level4");
        DogManager dog = Make("Dog").AddComponent<DogManager>();
        dog.gameObject.AddComponent<CharacterController>().enabled = false;
        dog.Hurdles = new[] { Make("Fence0"), Make("Fence1") };
        foreach (GameObject fence in dog.Hurdles) fence.AddComponent<BoxCollider>().enabled = false;
        DogManager.Jump = true;
        Host.Frame(0.1f);

        dog.DogDown();
        Host.Frame(0.1f, 6);
        Assert.True(DogManager.Jump);
        Assert.False(dog.Hurdles[1].GetComponent<BoxCollider>().enabled);
        Host.Frame(0.1f, 2);
        Assert.False(DogManager.Jump);
        Assert.True(dog.Hurdles[0].GetComponent<BoxCollider>().enabled && dog.Hurdles[1].GetComponent<BoxCollider>().enabled);
        Assert.True(dog.GetComponent<CharacterController>().enabled);

        // On level3, with no hurdles, the controller is still disabled after eight steps.
        Application.LoadLevel("level3");
        dog = Make("Dog").AddComponent<DogManager>();
        dog.gameObject.AddComponent<CharacterController>().enabled = false;
        dog.Hurdles = new GameObject[0];
        dog.DogDown();
        Host.Frame(0.1f, 8);
        Assert.False(dog.GetComponent<CharacterController>().enabled);
    }

    [Fact]
    public void EnemyVehicleStopsForPlayersRobotsAndCarsOnly()
    {
        GameObject vehicle = Make("Vehicle");
        for (int i = 0; i < 4; i++) Make("Tyre" + i, vehicle).AddComponent<RotationObject>();
        hoMove mover = vehicle.AddComponent<hoMove>();
        EnemyVehicalControls controls = vehicle.AddComponent<EnemyVehicalControls>();
        // After the first frame the tyres are the vehicle's children in order. The stub mover at
        // speed 5 has carried the vehicle 5 × 0.1 = 0.5 along z.
        Host.Frame(0.1f);
        Assert.Equal(vehicle.transform.GetChild(3).gameObject, controls.tyers[3]);
        Near(new Vector3(0f, 0f, 0.5f), vehicle.transform.position);

        // A Wall trigger leaves the mover on. Player, Robot and EnemyCar triggers switch off the
        // mover and tyre spin, and leaving switches both back on.
        vehicle.SendMessage("OnTriggerEnter", Collider<BoxCollider>("Wall"));
        Assert.True(mover.enabled);
        foreach (string tag in new[] { "Player", "Robot", "EnemyCar" })
        {
            vehicle.SendMessage("OnTriggerEnter", Collider<BoxCollider>(tag));
            Assert.False(mover.enabled);
            Assert.False(controls.tyers[0].GetComponent<RotationObject>().enabled);
            vehicle.SendMessage("OnTriggerExit", Collider<BoxCollider>(tag));
            Assert.True(mover.enabled && controls.tyers[3].GetComponent<RotationObject>().enabled);
        }

        // While a player is inside, re-enabling the mover by hand still leaves the vehicle at z =
        // 0.5. Only after the exit does one 0.1 step take it to z = 1.
        vehicle.SendMessage("OnTriggerEnter", Collider<BoxCollider>("Player"));
        mover.enabled = true;
        Host.Frame(0.1f);
        Near(new Vector3(0f, 0f, 0.5f), vehicle.transform.position);
        vehicle.SendMessage("OnTriggerExit", Collider<BoxCollider>("Player"));
        Host.Frame(0.1f);
        Near(new Vector3(0f, 0f, 1f), vehicle.transform.position);
    }
}
