/*
 * Switches between mode panels. Start hides every entry in Modes, and SelectModeNo hides the
 * selection panel and shows only the chosen mode. BackToModeSelection hides all modes and shows
 * the selection panel again, using panels held by a MainMenuController on this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
public class ModeController : MonoBehaviour
{

    public GameObject[] Modes;
    public int mode = -1;

    void Start()
    {
        foreach (var m in Modes)
        {
            m.SetActive(false);
        }
    }
    void Update()
    {

    }

    public void BackToModeSelection()
    {
        // -1 marks that no mode is chosen.
        mode = -1;
        gameObject.GetComponent<MainMenuController>().MainMenuPanal.SetActive(false);
        gameObject.GetComponent<MainMenuController>().ModeSelection.SetActive(true);
        foreach (var m in Modes)
        {
            m.SetActive(false);
        }
    }

    public void SelectModeNo(int mod)
    {
        gameObject.GetComponent<MainMenuController>().ModeSelection.SetActive(false);
        Debug.Log("Mode No   " + mode);
        mode = mod;
        foreach (var m in Modes)
        {
            m.SetActive(false);
        }
        Modes[mode].SetActive(true);
    }
}
