// Stand-in for iTween (the asset store's single script): not iTween, a small working replacement
// written from this project's callers, with only what they call. As iTween does, each tween is a
// script added to its target; it runs with the engine's frames and removes itself when it ends.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring }

    public enum LoopType { pingPong }

    string kind;
    Hashtable args;
    float time, delay, elapsed;
    Vector3 from, to;
    bool begun, back;

    // Keys are read in either case ("easetype" or "easeType").
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);

    // Ends the object's tweens where they stand.
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.components.OfType<iTween>().ToArray()) Destroy(tween);
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            from = kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.eulerAngles;
            to = args.Contains("position") ? (Vector3)args["position"] : new Vector3(Axis("x", from.x), Axis("y", from.y), Axis("z", from.z));
            Vector3 d = to - from;
            time = args.Contains("speed") ? (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z) / Convert.ToSingle(args["speed"]) : Axis("time", 1f);
        }
        float t = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
        float e = Equals(args["easetype"], EaseType.spring) ? Spring(t) : t;
        Vector3 now = back ? to + (from - to) * e : from + (to - from) * e;
        if (kind == "move") transform.position = now;
        else if (kind == "scale") transform.localScale = now;
        else transform.eulerAngles = now;
        if (t < 1f) return;
        if (Equals(args["looptype"], LoopType.pingPong))
        {
            back = !back;
            elapsed = delay;
        }
        else Destroy(this);
    }

    float Axis(string key, float otherwise) => args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;

    // Overshoots the end, swings back and settles on it.
    static float Spring(float t) => 1f - (1f - t) * (float)(Math.Exp(-5 * t) * Math.Cos(3.5 * Math.PI * t));
}
