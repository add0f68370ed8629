// Stand-in for the iTween animation library: ScaleTo (once, or ping-pong for ever) and Stop, run as
// a component on the target object as the library does.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, pingPong }

    Vector3 from, to;
    float time, passed;
    bool pingPong;

    public static Hashtable Hash (params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    // Keys used: scale, time, looptype (islocal and isloop change nothing: scale is always local).
    public static void ScaleTo (GameObject target, Hashtable args)
    {
        iTween tw = target.AddComponent<iTween>();
        tw.from = target.transform.localScale;
        tw.to = (Vector3)args["scale"];
        tw.time = (float)args["time"];
        tw.pingPong = args.ContainsKey("looptype") && (LoopType)args["looptype"] == LoopType.pingPong;
    }

    public static void Stop (GameObject target)
    {
        foreach (iTween tw in target.GetComponents<iTween>())
        {
            tw.enabled = false;
            Destroy(tw);
        }
    }

    void Update ()
    {
        passed += Time.deltaTime;
        float t = passed / time; // 0..1 out, 1..2 back
        if (!pingPong && t >= 1) { transform.localScale = to; Destroy(this); return; }
        t %= 2;
        if (t > 1) t = 2 - t;
        transform.localScale = Vector3.Lerp(from, to, t);
    }
}
