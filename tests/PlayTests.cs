/*
 * Builds a small play scene and drives it the way a player would, through GUIController button
 * methods, Escape presses sent through Host, and frames of chosen length. BuildPlayScene runs once
 * per test and fills the fields the tests read. The tests check player movement, what pausing and
 * resuming change, GUI scaling at one resolution, and the bullets and missiles the car spawns.
 */
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
    GameObject player, panel, gamePlay;
    GUIController gui;

    void BuildPlayScene()
    {
        player = Make("Player", null, "Player");
        player.AddComponent<PlayerControl>().speed = 10f;
        player.AddComponent<Indicator>();
        player.AddComponent<RadarSystem>();
        // Audio starts playing here so the pause test can see it stop and start again.
        player.AddComponent<AudioSource>().Play();
        panel = Make("Pause", Make("Camera", Make("UI Root")));
        // The pause panel starts 1000 units up; pausing is expected to bring it to local zero and
        // resuming to send it back here.
        panel.transform.localPosition = new Vector3(0f, 1000f, 0f);
        panel.AddComponent<SpringPanel>().enabled = false;
        gamePlay = Make("GamePlay");
        gui = Make("GUI").AddComponent<GUIController>();
        gui.gamePlayPanel = gamePlay;
        // One frame lets the new components start before a test drives them.
        Host.Frame();
    }

    [Fact]
    public void HeldButtonsMoveThePlayerAndEscapePausesAndResumes()
    {
        BuildPlayScene();
        gui.ForwardButtonPress();
        // With speed 10, one 0.1 s frame moves the player 1 unit forward, to z = 1.
        Host.Frame(0.1f);
        Near(new Vector3(0f, 0f, 1f), player.transform.position);
        gui.ForwardButtonReleased();
        gui.BackwardButtonPress();
        // Two 0.1 s frames backward move it 2 units, from z = 1 to z = -1, and the frame after
        // release must leave it there.
        Host.Frame(0.1f, 2);
        Near(new Vector3(0f, 0f, -1f), player.transform.position);
        gui.BackwardButtonReleased();
        Host.Frame(0.1f);
        Near(new Vector3(0f, 0f, -1f), player.transform.position);

        Host.Press(KeyCode.Escape);
        // The pause assertions are made after two frames, so the pause must be complete by then.
        Host.Frame(0.1f, 2);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(gamePlay.activeSelf);
        Near(Vector3.zero, panel.transform.localPosition);
        Assert.False(player.GetComponent<Indicator>().enabled || player.GetComponent<RadarSystem>().enabled);
        Assert.False(player.GetComponent<AudioSource>().isPlaying);

        Host.Press(KeyCode.Escape);
        Host.Frame(0.1f, 2);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(gamePlay.activeSelf);
        Near(new Vector3(0f, 1000f, 0f), panel.transform.localPosition);
        Assert.True(player.GetComponent<Indicator>().enabled && player.GetComponent<RadarSystem>().enabled);
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void PauseButtonPausesOnceAndEscapeLeavesSlowMotionAlone()
    {
        BuildPlayScene();
        // In slow motion at 0.3, Escape is expected to leave both the time scale and the GamePlay
        // panel untouched.
        Time.timeScale = 0.3f;
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(gamePlay.activeSelf);

        gui.PauseButtonPress();
        // Reactivating GamePlay between presses lets the last asserts show that the second press
        // neither resumes time nor hides the panel again.
        gamePlay.SetActive(true);
        gui.PauseButtonPress();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(gamePlay.activeSelf);
    }

    [Fact]
    public void GuiScaleDoublesLayoutAt1600x960()
    {
        // At 1600x960 every inset, offset and font size is expected to double, e.g. inset (10, 20,
        // 30, 40) becomes (20, 40, 60, 80) and font 15 becomes 30.
        Screen.SetResolution(1600, 960, false);
        GameObject hud = Make("HUD");
        hud.AddComponent<GuiScale>();
        GUITexture texture = Make("Bar", hud).AddComponent<GUITexture>();
        texture.pixelInset = new Rect(10, 20, 30, 40);
        GUIText text = Make("Label", hud).AddComponent<GUIText>();
        text.pixelOffset = new Vector2(5, 7);
        text.fontSize = 15;
        Host.Frame();

        Assert.Equal(new Rect(20, 40, 60, 80), texture.pixelInset);
        Assert.Equal(new Vector2(10, 14), text.pixelOffset);
        Assert.Equal(30, text.fontSize);
    }

    [Fact]
    public void BulletGeneraterCarFiresThreeBulletsOnFAndThreeMissilesOnM()
    {
        BulletGeneraterCar car = Make("Car").AddComponent<BulletGeneraterCar>();
        car.Bullet = Host.Prefab("Bullet");
        car.Missile = Host.Prefab("Missile");
        car.Bulletpos = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            car.Bulletpos[i] = Make("Gun" + i, car.gameObject);
            car.Bulletpos[i].transform.position = new Vector3(i, 1f, 2f);
            car.Bulletpos[i].transform.rotation = Quaternion.Euler(0f, 30f * i, 0f);
        }
        Host.Frame();
        Host.Press(KeyCode.F);
        Host.Frame();
        Assert.Equal(3, Clones("Bullet").Count);
        Assert.Empty(Clones("Missile"));
        for (int i = 0; i < 3; i++)
        {
            // Clone i is paired with gun i, so the test expects clones in the order the guns are
            // listed; the guns turn 0, 30 and 60 degrees so their forwards differ.
            Near(car.Bulletpos[i].transform.position, Clones("Bullet")[i].transform.position);
            Near(car.Bulletpos[i].transform.forward, Clones("Bullet")[i].transform.forward);
        }

        Host.Press(KeyCode.M);
        Host.Frame();
        Assert.Equal(3, Clones("Missile").Count);
        Near(car.Bulletpos[2].transform.position, Clones("Missile")[2].transform.position);
    }
}
