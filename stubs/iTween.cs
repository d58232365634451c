// A small working replacement for the iTween tween library, which no registry serves, written from
// its callers: MoveTo and ScaleTo with the keys x, y, time, islocal, easetype and looptype. The
// stand-in engine has no parents, so islocal changes nothing.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>A tween is a component on its target, updated by the frame step.</summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutSine, spring }
    public enum LoopType { pingPong }

    bool scale;
    bool pingPong;
    EaseType ease;
    float time, elapsed;
    Vector3 from, to;

    /// <summary>Key, value, key, value...; keys are read whatever their case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i].ToString().ToLower()] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, true);

    // A newer tween of the same kind on an object replaces the running one; an axis not given keeps its value.
    static void Launch(GameObject target, Hashtable args, bool scale)
    {
        var t = target.components.OfType<iTween>().FirstOrDefault(c => c.scale == scale) ?? target.AddComponent<iTween>();
        t.scale = scale;
        t.from = t.to = t.value;
        if (args["x"] != null) t.to.x = Convert.ToSingle(args["x"]);
        if (args["y"] != null) t.to.y = Convert.ToSingle(args["y"]);
        t.time = Convert.ToSingle(args["time"]);
        t.ease = (EaseType)args["easetype"];
        t.pingPong = args["looptype"] is LoopType.pingPong;
        t.elapsed = 0;
        t.enabled = true;
    }

    Vector3 value
    {
        get => scale ? transform.localScale : transform.localPosition;
        set
        {
            if (scale) transform.localScale = value;
            else transform.localPosition = value;
        }
    }

    // pingPong runs to the target and back for ever; any other tween ends at the target.
    void Update()
    {
        elapsed += Time.deltaTime;
        float p = elapsed / time;
        if (pingPong)
        {
            p %= 2;
            if (p > 1) p = 2 - p;
        }
        else if (p >= 1)
        {
            p = 1;
            enabled = false;
        }
        value = from + (to - from) * Ease(p);
    }

    float Ease(float p) => ease switch
    {
        EaseType.linear => p,
        EaseType.easeOutSine => MathF.Sin(p * MathF.PI / 2),
        // spring: overshoots the target and settles on it.
        _ => 1 - (1 - p) * (1 - p) * MathF.Cos(p * MathF.PI * 2.5f),
    };
}
