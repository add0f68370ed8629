// Stand-in for the LeanTween tweening library: tweens of local position, rotation and scale that a
// runner object advances every frame, with the eases, loops, delays and completions the game uses.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tweens local position, Euler angles or scale, on all three axes or on one, starting from the
/// value read once the delay has run out. A runner object, created on the first call, moves each
/// tween forward every frame and calls onComplete on its last frame. Cancel drops a GameObject's
/// tweens without calling onComplete.
/// </summary>
public enum LeanTweenType { linear, easeOutBack }

public class LTDescr
{
    public Action onComplete;
    internal GameObject go;
    internal int prop, axis; // prop: 0 localPosition, 1 localEulerAngles, 2 localScale; axis -1: all three
    internal Vector3 from, to;
    internal float time, passed, delay;
    internal bool started, loop, unscaled;
    internal LeanTweenType ease;

    public LTDescr setEase (LeanTweenType e) { ease = e; return this; }
    public LTDescr setLoopClamp () { loop = true; return this; }
    public LTDescr setUseEstimatedTime (bool b) { unscaled = b; return this; }
    public LTDescr setDelay (float d) { delay = d; return this; }
    public LTDescr setOnComplete (Action a) { onComplete = a; return this; }

    internal Vector3 Get ()
    {
        Transform t = go.transform;
        return prop == 0 ? t.localPosition : prop == 1 ? t.localEulerAngles : t.localScale;
    }

    internal void Set (Vector3 v)
    {
        Vector3 c = Get();
        if (axis < 0) c = v;
        else if (axis == 0) c.x = v.x;
        else if (axis == 1) c.y = v.y;
        else c.z = v.z;
        Transform t = go.transform;
        if (prop == 0) t.localPosition = c;
        else if (prop == 1) t.localEulerAngles = c;
        else t.localScale = c;
    }
}

class LeanTweenRunner : MonoBehaviour
{
    void Update ()
    {
        List<LTDescr> tweens = LeanTween.tweens;
        foreach (LTDescr d in tweens.ToArray())
        {
            if (!tweens.Contains(d)) continue; // cancelled by an earlier completion this frame
            if (!d.go) { tweens.Remove(d); continue; }
            float dt = d.unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            if (d.delay > 0) { d.delay -= dt; continue; }
            if (!d.started) { d.from = d.Get(); d.started = true; }
            d.passed += dt;
            if (d.loop) d.passed %= d.time;
            bool end = !d.loop && d.passed + 1e-4f >= d.time; // the margin absorbs float sums of frame times
            float t = end ? 1 : Mathf.Clamp01(d.passed / d.time);
            if (d.ease == LeanTweenType.easeOutBack) { t -= 1; t = t * t * (2.70158f * t + 1.70158f) + 1; }
            d.Set(d.from + (d.to - d.from) * t);
            if (end)
            {
                tweens.Remove(d);
                if (d.onComplete != null) d.onComplete();
            }
        }
    }
}

public static class LeanTween
{
    internal static List<LTDescr> tweens = new List<LTDescr>();
    static LeanTweenRunner runner;

    static LTDescr add (GameObject go, int prop, int axis, Vector3 to, float time)
    {
        if (!runner)
        {
            GameObject g = new GameObject("LeanTween");
            GameObject.DontDestroyOnLoad(g);
            runner = g.AddComponent<LeanTweenRunner>();
        }
        LTDescr d = new LTDescr { go = go, prop = prop, axis = axis, to = to, time = time };
        tweens.Add(d);
        return d;
    }

    public static LTDescr moveLocalX (GameObject go, float to, float time) { return add(go, 0, 0, new Vector3(to, 0, 0), time); }
    public static LTDescr moveLocalY (GameObject go, float to, float time) { return add(go, 0, 1, new Vector3(0, to, 0), time); }
    public static LTDescr moveLocal (GameObject go, Vector3 to, float time) { return add(go, 0, -1, to, time); }
    public static LTDescr rotateX (GameObject go, float to, float time) { return add(go, 1, 0, new Vector3(to, 0, 0), time); }
    public static LTDescr rotateY (GameObject go, float to, float time) { return add(go, 1, 1, new Vector3(0, to, 0), time); }
    public static LTDescr rotateZ (GameObject go, float to, float time) { return add(go, 1, 2, new Vector3(0, 0, to), time); }
    public static LTDescr scaleX (GameObject go, float to, float time) { return add(go, 2, 0, new Vector3(to, 0, 0), time); }

    public static void cancel (GameObject go) { tweens.RemoveAll(d => d.go == go); }
}
