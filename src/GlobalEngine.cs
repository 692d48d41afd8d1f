/*
 * Holds game-wide settings as static fields (game state, sound and music toggles, two flags,
 * maximum level, current scene) that any script can read or change without an instance.
 */
using UnityEngine;

public class GlobalEngine : MonoBehaviour {

    public static GameState gameState;
    public static bool soundEnable = true;
    public static bool musicEnable = true;
    public static bool moreEnable;
    public static bool rateEnable;
    public static int maxLevel;
    public static int currentScene;

    public enum GameState
    {
        mainmenu,levelselect,missionbriefing,quit
    }

    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
    
    }
}
