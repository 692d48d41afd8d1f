/*
 * Base class for every test class here: it resets the scene and shared game state before each test
 * and gives helpers to build objects, find spawned clones and compare vectors.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a clean scene with the game's shared state at its start values and the
// output (Debug.Log, sounds, drawn lines) kept in log.
public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test.
    /// </summary>
    protected SceneTest()
    {
        Host.NewScene();
        System.Console.SetOut(log);
        GlobalGameHandler.LevelNo = 0;
        GlobalGameHandler.LevelSuccessFlag = false;
        GlobalGameHandler.LevelOverFlag = false;
        GlobalGameHandler.LevelTargetCount = 0;
        GlobalGameHandler.damage_player = 100;
        GlobalEngine.soundEnable = GlobalEngine.musicEnable = true;
    }

    protected static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    protected static T Collider<T>(string tag) where T : Component
    {
        // Name and tag are the same, so Collider<BoxCollider>("Wall") gives an object named and
        // tagged Wall.
        return Make(tag, null, tag).AddComponent<T>();
    }

    protected static List<GameObject> Clones(string name)
    {
        // Instantiate appends "(Clone)" to copies, so Clones("Bullet") matches "Bullet(Clone)" but
        // not the prefab itself.
        return Host.Live().Where(go => go.name == name + "(Clone)").ToList();
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        // Passes when the vectors are less than 0.001 apart.
        Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", got " + actual);
    }
}
