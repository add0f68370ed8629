/*
 * Small helpers: pause sets Time.timeScale to 0 and resume sets it to 1, plus playing a sound and
 * setting text.
 */
using UnityEngine;

public static class Methods
{
    public static void pauseGame ()
    {
        Time.timeScale = 0;
    }

    public static void resumeGame ()
    {
        Time.timeScale = 1;
    }

    public static void playSound (AudioSource source)
    {
        source.Play();
    }

    public static void UpdateText (TextMesh textMesh, string text)
    {
        textMesh.text = text;
    }
}
