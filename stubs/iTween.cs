// A small working replacement for the iTween tween library, which no package registry serves:
// only the calls the game's scripts make, written here from those calls. A tween is a
// MonoBehaviour on its target, run by the stand-in's frame loop.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Tweens a target's position, scale or sprite alpha by storing start and end values, then on each
/// frame easing between them by elapsed time over duration, ping-ponging forever or removing itself
/// at the end.
/// </summary>
public class iTween : MonoBehaviour
{
    /// <summary>
    /// iTween itself has many more ease types than these five.
    /// </summary>
    public enum EaseType { linear, easeInBounce, easeInExpo, easeInOutQuart, easeInOutQuad }

    string kind;
    bool moveX, moveY;
    Vector3 from, to;
    float duration, elapsed;
    bool pingpong;
    EaseType ease;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
    public static void FadeTo(GameObject target, Hashtable args) => Launch(target, "fade", args);

    // A new tween of a kind ends the one of the same kind running on the target.
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (var running in target.GetComponents<iTween>())
            if (running.kind == kind)
                Destroy(running);
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.from = tween.to = tween.Value();
        tween.moveX = args.ContainsKey("x");
        tween.moveY = args.ContainsKey("y");
        if (tween.moveX)
            tween.to.x = Convert.ToSingle(args["x"]);
        if (tween.moveY)
            tween.to.y = Convert.ToSingle(args["y"]);
        if (args.ContainsKey("scale"))
            tween.to = (Vector3)args["scale"];
        if (args.ContainsKey("alpha"))
            tween.to.x = Convert.ToSingle(args["alpha"]);
        // Here a missing time gives zero and a missing easetype throws, whereas iTween defaults
        // them to one second and easeOutExpo.
        tween.duration = Convert.ToSingle(args["time"]);
        tween.pingpong = "pingpong".Equals(args["looptype"]);
        tween.ease = args["easetype"] is string name ? Enum.Parse<EaseType>(name) : (EaseType)args["easetype"];
    }

    // A fade keeps its alpha in x.
    Vector3 Value()
    {
        if (kind == "move")
            return transform.position;
        if (kind == "scale")
            return transform.localScale;
        return new Vector3(GetComponent<SpriteRenderer>().color.a, 0, 0);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = elapsed / duration;
        t = pingpong ? (t % 2 > 1 ? 2 - t % 2 : t % 2) : Math.Min(t, 1);
        float e = Ease(t);
        var v = new Vector3(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e);
        if (kind == "move")
        {
            var p = transform.position;
            transform.position = new Vector3(moveX ? v.x : p.x, moveY ? v.y : p.y, p.z);
        }
        else if (kind == "scale")
            transform.localScale = v;
        else
        {
            var r = GetComponent<SpriteRenderer>();
            r.color = new Color(r.color.r, r.color.g, r.color.b, v.x);
        }
        if (!pingpong && t >= 1)
            Destroy(this);
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case EaseType.easeInBounce:
                return 1 - BounceOut(1 - t);
            case EaseType.easeInExpo:
                return t == 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
            case EaseType.easeInOutQuart:
                return t < .5f ? 8 * t * t * t * t : 1 - 8 * (float)Math.Pow(1 - t, 4);
            case EaseType.easeInOutQuad:
                return t < .5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
            default:
                return t;
        }
    }

    static float BounceOut(float t)
    {
        if (t < 1 / 2.75f)
            return 7.5625f * t * t;
        if (t < 2 / 2.75f)
            return 7.5625f * (t -= 1.5f / 2.75f) * t + .75f;
        if (t < 2.5f / 2.75f)
            return 7.5625f * (t -= 2.25f / 2.75f) * t + .9375f;
        return 7.5625f * (t -= 2.625f / 2.75f) * t + .984375f;
    }
}
