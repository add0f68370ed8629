// Stand-in for the 2D Toolkit (tk2d) sprite and UI components the HUD and menus use: their state only.
using UnityEngine;

public class tk2dCamera : MonoBehaviour { }

public class tk2dSprite : MonoBehaviour
{
    public Color color = Color.white;
}

public class tk2dClippedSprite : MonoBehaviour
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}

public class tk2dUIProgressBar : MonoBehaviour
{
    float percent;
    public float Value { get { return percent; } set { percent = Mathf.Clamp01(value); } }
}

public class tk2dUIScrollableArea : MonoBehaviour
{
    public float Value;
    public void SetScrollPercentWithoutEvent (float p) { Value = Mathf.Clamp01(p); }
}
