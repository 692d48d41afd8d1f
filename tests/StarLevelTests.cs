/*
 * Exercises CollisionControl on a canvas whose spawn points, UI bar, texts, sounds and prefabs are
 * wired in by BuildStarLevel. The level number is set before the first frame because that frame's
 * spawn already differs by level, with a Star at level 0 and an Item at level 1. Stars arrive as
 * OnTriggerEnter2D messages and obstacles as OnCollisionEnter2D messages. The tests then check the
 * score, the health fill, the level flags, the spawns and the jump height.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StarLevelTests : SceneTest
{
    CollisionControl control;

    void BuildStarLevel(int level)
    {
        GlobalGameHandler.LevelNo = level;
        GameObject canvas = Make("Canvas");
        control = Make("Player", canvas).AddComponent<CollisionControl>();
        control.audioSource = control.gameObject.AddComponent<AudioSource>();
        control.clp = new AudioClip { name = "star" };
        control.clp1 = new AudioClip { name = "crash" };
        control.prefeb = Host.Prefab("Star");
        control.prefebStone = Host.Prefab("Stone");
        control.prefebStoneSmall = Host.Prefab("StoneSmall");
        control.prefebLvl2_1 = Host.Prefab("Item");
        control.pos1 = Make("Items", canvas);
        control.posObject = Make("Spawn", canvas);
        // Spawns take this x, so the first star is expected at local x 1000 with y between -180
        // and 97.
        control.posObject.transform.localPosition = new Vector3(1000f, 0f, 0f);
        control.Health = Make("Bar", canvas).AddComponent<Image>();
        control.score = Make("Score", canvas).AddComponent<Text>();
        control.LevelNo = Make("Level", canvas).AddComponent<Text>();
        control.speedJump = 100f;
        Host.Frame(0.1f);
    }

    void Stars(int count)
    {
        for (int i = 0; i < count; i++) control.gameObject.SendMessage("OnTriggerEnter2D", Collider<Collider2D>("Star"));
    }

    [Fact]
    public void StarsScoreUntilTheLevelIsWon()
    {
        BuildStarLevel(0);
        Assert.Equal("0", control.score.text);
        // Level 0 is shown as Level1.
        Assert.Equal("Level1", control.LevelNo.text);
        Transform star = Clones("Star")[0].transform;
        Assert.Equal(control.pos1.transform, star.parent);
        Assert.Equal(1000f, star.localPosition.x);
        Assert.InRange(star.localPosition.y, -180f, 97f);

        Collider2D first = Collider<Collider2D>("Star");
        control.gameObject.SendMessage("OnTriggerEnter2D", first);
        Assert.False(first.gameObject.activeSelf);
        Assert.Contains("play star", log.ToString());
        Host.Frame(0.1f);
        Assert.Equal("10", control.score.text);
        // One star should give a score of 10 and a health fill of 0.1.
        Assert.Equal(0.1f, control.Health.fillAmount, 3);

        GameObject group = Make("Group");
        control.gameObject.SendMessage("OnTriggerEnter2D", Make("Star1", group).AddComponent<Collider2D>());
        // A star named Star1 hides its parent rather than itself.
        Assert.False(group.activeSelf);
        Stars(7);
        Host.Frame(0.1f);
        Assert.False(GlobalGameHandler.LevelSuccessFlag);
        Stars(2);
        Host.Frame(0.1f);
        // Eleven stars, counting Star1, at 10 points each give 110; nine were not enough to win.
        Assert.True(GlobalGameHandler.LevelSuccessFlag);
        Assert.Equal("110", control.score.text);
    }

    [Fact]
    public void EachLevelHasItsOwnStarTargetAndScore()
    {
        BuildStarLevel(4);
        Stars(39);
        Host.Frame(0.1f);
        // At level 4 each star is worth 25 (39 x 25 = 975), and the 40th fills health to 1 and
        // wins.
        Assert.Equal("975", control.score.text);
        Assert.False(GlobalGameHandler.LevelSuccessFlag);
        Stars(1);
        Host.Frame(0.1f);
        Assert.Equal(1f, control.Health.fillAmount, 3);
        Assert.True(GlobalGameHandler.LevelSuccessFlag);
    }

    [Fact]
    public void WavesBringStonesAsStarsAreCollected()
    {
        BuildStarLevel(0);
        control.InstantiateTime = 1f;
        Stars(5);
        // With InstantiateTime 1, one second brings a second star and a stone whose y is the
        // negative of that star's y, but no small stone yet.
        Host.Frame(0.5f, 2);
        Assert.Equal(2, Clones("Star").Count);
        Transform stone = Clones("Stone")[0].transform;
        Assert.Equal(-Clones("Star")[1].transform.localPosition.y, stone.localPosition.y);
        Assert.Empty(Clones("StoneSmall"));

        Stars(2);
        // After seven stars the next star takes eight seconds and brings a small stone 110 further
        // along x, at the star's height.
        Host.Frame(1f, 7);
        Assert.Equal(2, Clones("Star").Count);
        Host.Frame(1f);
        Assert.Equal(3, Clones("Star").Count);
        Transform small = Clones("StoneSmall")[0].transform;
        Assert.Equal(new Vector3(1110f, Clones("Star")[2].transform.localPosition.y, 0f), small.localPosition);

        // With time frozen, ten more one-second frames must spawn nothing.
        Time.timeScale = 0f;
        Host.Frame(1f, 10);
        Assert.Equal(3, Clones("Star").Count);
    }

    [Fact]
    public void LevelOneSpawnsItsOwnItems()
    {
        BuildStarLevel(1);
        Assert.Empty(Clones("Star"));
        Transform item = Clones("Item")[0].transform;
        Assert.Equal(control.pos1.transform, item.parent);
        Assert.Equal(1000f, item.localPosition.x);
    }

    [Fact]
    public void StonesAndTheBottomEndTheLevel()
    {
        BuildStarLevel(0);
        control.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Collider<Collider2D>("Cloud")));
        Assert.False(GlobalGameHandler.LevelOverFlag);
        // Each obstacle is checked on its own with the flag cleared first; Make leaves them
        // untagged, so only their names set them apart.
        foreach (string obstacle in new[] { "Stone(Clone)", "BottomCollider" })
        {
            GlobalGameHandler.LevelOverFlag = false;
            control.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Make(obstacle).AddComponent<Collider2D>()));
            Assert.True(GlobalGameHandler.LevelOverFlag);
        }
        Assert.Contains("play crash", log.ToString());
    }

    [Fact]
    public void JumpButtonRaisesThePlayerToItsCeiling()
    {
        BuildStarLevel(0);
        control.JumpControl();
        // speedJump 100 over 0.3 s lifts the player to y = 30, and after release three more frames
        // leave it there.
        Host.Frame(0.1f, 3);
        Assert.Equal(30f, control.transform.localPosition.y, 2);
        control.JumpControlRelease();
        Host.Frame(0.1f, 3);
        Assert.Equal(30f, control.transform.localPosition.y, 2);
        control.JumpControl();
        Host.Frame(0.1f, 40);
        // Four more seconds at 100 would reach 430, so 290 is the ceiling.
        Assert.Equal(290f, control.transform.localPosition.y, 2);
    }
}
