// The host's part for the main menu: it builds the objects that the scripts look up, adds the scripts,
// runs frames on the Unity stand-in and writes what the menu shows.
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // Resets objects, time, input and PlayerPrefs, so MaxLevel has to be set after this call.
        Host.NewScene();
        // An optional first argument becomes the saved MaxLevel; a non-number makes int.Parse
        // throw FormatException.
        if (args.Length > 0) PlayerPrefs.SetInt("MaxLevel", int.Parse(args[0]));
        new GameObject("Boot").AddComponent<LoadMainMenu>();
        // One frame gives Boot's LoadMainMenu its Awake, Start and Update; the rest runs only if
        // that frame loaded the level named main menu, which also destroyed Boot.
        Host.Frame();
        if (Application.loadedLevelName != "main menu") return;
        // The menu's objects are built by hand, because loading a level here only clears the old
        // ones.
        ModeController modes = MenuScene.Build();
        // Runs Awake, Start and one Update for the new menu scripts before anything is printed.
        Host.Frame();
        Show("main menu", modes);
        modes.SelectModeNo(1);
        Show("mode 1 selected", modes);
        modes.BackToModeSelection();
        Show("back to the mode selection", modes);
    }

    /// <summary>
    /// Prints each button's sprite name, whether the two panels and each mode object are active,
    /// and the mode value.
    /// </summary>
    static void Show(string step, ModeController modes)
    {
        System.Console.WriteLine("== " + step);
        foreach (string path in MenuScene.Buttons)
            System.Console.WriteLine(path + ": " + GameObject.Find(path).GetComponent<UISprite>().spriteName);
        MainMenuController panels = modes.GetComponent<MainMenuController>();
        System.Console.WriteLine("MainMenuPanal shown: " + panels.MainMenuPanal.activeSelf + ", ModeSelection shown: " + panels.ModeSelection.activeSelf);
        for (int i = 0; i < modes.Modes.Length; i++) System.Console.WriteLine("Modes[" + i + "] shown: " + modes.Modes[i].activeSelf);
        System.Console.WriteLine("mode: " + modes.mode);
    }
}

// The "main menu" scene's objects.
public static class MenuScene
{
    public static readonly string[] Buttons = { "Desert", "ArabianCity", "Snow", "DarkOcean", "MainMenuBG/Sound", "MainMenuBG/Music" };

    public static ModeController Build()
    {
        new GameObject("Music Audio");
        Transform background = new GameObject("MainMenuBG").transform;
        foreach (string path in Buttons)
        {
            // The object takes the last path segment as its name: MainMenuBG/Sound gives Sound,
            // and Desert has no slash, so IndexOf gives -1 and the whole name is kept.
            GameObject button = new GameObject(path.Substring(path.IndexOf('/') + 1));
            // Only the slash paths go under MainMenuBG, which lets Find match MainMenuBG/Sound.
            if (path.Contains("/")) button.transform.SetParent(background);
            // Every button starts as locked, so the printed names show which ones the menu scripts
            // changed.
            button.AddComponent<UISprite>().spriteName = "locked";
            button.AddComponent<UIButton>();
        }
        new GameObject("MainMenu").transform.position = new Vector3(0f, -1000f, 0f);
        GameObject menu = new GameObject("Menu");
        menu.AddComponent<MainMenuController1>();
        MainMenuController panels = menu.AddComponent<MainMenuController>();
        panels.MainMenuPanal = new GameObject("MainMenuPanal");
        panels.ModeSelection = new GameObject("ModeSelection");
        ModeController modes = menu.AddComponent<ModeController>();
        // Two mode objects, so Show prints Modes[0] and Modes[1].
        modes.Modes = new[] { new GameObject("Mode 0"), new GameObject("Mode 1") };
        return modes;
    }
}
