// Plain stand-in for the NGUI widgets: they hold their values; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public float fillAmount = 1f;
}

public class UIButton : MonoBehaviour
{
    public string normalSprite, pressedSprite;
}

// While enabled it brings its panel to target, then switches itself off.
public class SpringPanel : MonoBehaviour
{
    public Vector3 target;

    void Update()
    {
        transform.localPosition = target;
        enabled = false;
    }
}
