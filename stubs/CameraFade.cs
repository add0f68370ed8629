// Stand-in for the CameraFade screen-overlay script: the overlay colour, faded frame by frame in scaled time.
using UnityEngine;

/// <summary>
/// Only lerps the overlay colour in scaled time; this stub draws nothing on screen.
/// </summary>
public class CameraFade : MonoBehaviour
{
    public Color currentScreenOverlayColor = new Color(0, 0, 0, 0);
    Color from, to;
    float duration, passed;

    public void SetScreenOverlayColor (Color c)
    {
        currentScreenOverlayColor = c;
        duration = 0;
    }

    public void StartFade (Color c, float seconds)
    {
        from = currentScreenOverlayColor;
        to = c;
        duration = seconds;
        passed = 0;
    }

    void Update ()
    {
        if (passed >= duration) return;
        passed += Time.deltaTime;
        float t = Mathf.Clamp01(passed / duration);
        currentScreenOverlayColor = new Color(Mathf.Lerp(from.r, to.r, t), Mathf.Lerp(from.g, to.g, t),
            Mathf.Lerp(from.b, to.b, t), Mathf.Lerp(from.a, to.a, t));
    }
}
