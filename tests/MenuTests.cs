/*
 * Checks the menu scene built by MenuScene.Build: level buttons set from the saved MaxLevel, the
 * sound and music buttons, the mode panels, and the loader components that change scene on their
 * first frame.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MainMenuShowsTheSavedLevelsAndSoundSettings()
    {
        // With MaxLevel 3, Desert and ArabianCity get their normal and pressed sprites, Snow shows
        // locked and DarkOcean has no normal sprite. Volume 0 becomes 1 with the sound button
        // normal, while disabled music shows the pressed music sprite.
        PlayerPrefs.SetInt("MaxLevel", 3);
        GlobalEngine.musicEnable = false;
        AudioListener.volume = 0f;
        MenuScene.Build();
        Host.Frame();

        Assert.Equal("btn_desert_normal", GameObject.Find("Desert").GetComponent<UISprite>().spriteName);
        Assert.Equal("btn_desert_pressed", GameObject.Find("Desert").GetComponent<UIButton>().pressedSprite);
        Assert.Equal("btn_arabian_normal", GameObject.Find("ArabianCity").GetComponent<UISprite>().spriteName);
        Assert.Equal("btn_arabian_pressed", GameObject.Find("ArabianCity").GetComponent<UIButton>().pressedSprite);
        Assert.Equal("locked", GameObject.Find("Snow").GetComponent<UISprite>().spriteName);
        Assert.Null(GameObject.Find("DarkOcean").GetComponent<UIButton>().normalSprite);
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("btn_sounds_normal", GameObject.Find("MainMenuBG/Sound").GetComponent<UISprite>().spriteName);
        Assert.Equal("btn_music_pressed", GameObject.Find("MainMenuBG/Music").GetComponent<UIButton>().normalSprite);
        Near(Vector3.zero, GameObject.Find("MainMenu").transform.position);
    }

    [Fact]
    public void ModeSelectionShowsOneModeAndGoesBack()
    {
        // Build returns the ModeController; MainMenuController sits on the same object. The first
        // frame hides every mode, even one switched on before it.
        ModeController modes = MenuScene.Build();
        MainMenuController panels = modes.GetComponent<MainMenuController>();
        modes.Modes[0].SetActive(true);
        Host.Frame();
        Assert.False(modes.Modes[0].activeSelf || modes.Modes[1].activeSelf);

        // Picking mode 1 hides the mode selection panel, shows only that mode and records it.
        // Going back hides the main menu, shows selection and resets mode to -1.
        modes.SelectModeNo(1);
        Assert.False(panels.ModeSelection.activeSelf);
        Assert.False(modes.Modes[0].activeSelf);
        Assert.True(modes.Modes[1].activeSelf);
        Assert.Equal(1, modes.mode);

        modes.BackToModeSelection();
        Assert.False(panels.MainMenuPanal.activeSelf);
        Assert.True(panels.ModeSelection.activeSelf);
        Assert.False(modes.Modes[1].activeSelf);
        Assert.Equal(-1, modes.mode);
    }

    [Fact]
    public void SceneLoadersAskForTheirScenes()
    {
        // LoadScene loads level index 3 and its Loader object is gone afterwards. LoadMainMenu
        // loads the scene named "main menu".
        Make("Loader").AddComponent<LoadScene>();
        Host.Frame();
        Assert.Equal(3, Application.loadedLevel);
        Assert.Null(GameObject.Find("Loader"));

        Make("Loader").AddComponent<LoadMainMenu>();
        Host.Frame();
        Assert.Equal("main menu", Application.loadedLevelName);
    }
}
