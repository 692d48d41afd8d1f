using UnityEngine;

// Loads the main menu scene on start.
public class LoadMainMenu : MonoBehaviour {
    private void Start() {
        // The scene is loaded by name, so "main menu" must be listed in the build settings.
        Application.LoadLevel("main menu");
    }

    private void Update() {
    }
}
