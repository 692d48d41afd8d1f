/*
 * Once at start, rescales child GUITexture insets and GUIText offsets and font sizes from an
 * 800×480 layout to the current screen.
 */
using UnityEngine;

public class GuiScale : MonoBehaviour {
    int idx;

    // Use this for initialization
    void Start() {
        // At 1600×960 both ratios are 2, so an inset of 10×20 becomes 20×40.
        float xratio = Screen.width / 800f;
        float yratio = Screen.height / 480f;

        GUITexture[] gui_textures = gameObject.GetComponentsInChildren<GUITexture>();
        foreach (GUITexture gui_texture in gui_textures) {
            float x = gui_texture.pixelInset.x * xratio;
            float y = gui_texture.pixelInset.y * yratio;
            float w = gui_texture.pixelInset.width * xratio;
            float h = gui_texture.pixelInset.height * yratio;
            gui_texture.pixelInset = new Rect(x, y, w, h);
        }

        GUIText[] gui_texts = gameObject.GetComponentsInChildren<GUIText>();
        foreach (GUIText txt in gui_texts) {
            float x = txt.pixelOffset.x * xratio;
            float y = txt.pixelOffset.y * yratio;
            txt.pixelOffset = new Vector2(x, y);
            // Font size follows the width ratio alone and is floored: size 20 at width 1200 gives
            // 30.
            txt.fontSize = Mathf.FloorToInt(txt.fontSize * xratio);
        }        
    }
}
