using UnityEngine;

public class GuiScale : MonoBehaviour {
    int idx;
    int fsize;

    // Use this for initialization
    void Start() {
        // Layouts are authored for 800x480. At 1600x960 both ratios are 2, which doubles every
        // inset and offset.
        float xratio = Screen.width / 800f;
        float yratio = Screen.height / 480f;

        GUITexture[] gui_texts = gameObject.GetComponentsInChildren<GUITexture>();
        foreach (GUITexture gui_text in gui_texts) {
            float x = gui_text.pixelInset.x * xratio;
            float y = gui_text.pixelInset.y * yratio;
            float w = gui_text.pixelInset.width * xratio;
            float h = gui_text.pixelInset.height * yratio;
            gui_text.pixelInset = new Rect(x, y, w, h);
        }

        GUIText[] gui_text2 = gameObject.GetComponentsInChildren<GUIText>();
        foreach (GUIText txt in gui_text2) {
            float x = txt.pixelOffset.x * xratio;
            float y = txt.pixelOffset.y * yratio;
            txt.pixelOffset = new Vector2(x, y);
            // Font size follows the width ratio only and is floored to whole points.
            fsize = Mathf.FloorToInt(txt.fontSize * xratio);
            txt.fontSize = fsize;
        }        
    }
}
