using UnityEngine;

/// <summary>
/// Holds the main menu's two panels, which ModeController shows and hides.
/// </summary>
public class MainMenuController : MonoBehaviour {
	public GameObject MainMenuPanal, ModeSelection;
}
