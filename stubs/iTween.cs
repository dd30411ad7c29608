// Stand-in for the iTween tweening library: a tween is a component on the tweened object that moves
// the named axes from where they stand to the target over "time" seconds of frames (every ease runs
// linear). "loop" starts again from the start, "pingPong" goes back and forth; a tween without a loop
// ends on the target and calls "oncomplete" on "oncompletetarget" (the tweened object by default).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack }
    public enum LoopType { none, loop, pingPong }

    string kind;
    bool local;
    float time, elapsed;
    LoopType loop;
    string oncomplete;
    GameObject oncompletetarget;
    Vector3 from;
    readonly float?[] to = new float?[3];

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.local = args["islocal"] is bool && (bool)args["islocal"];
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        object loop = args["looptype"];
        tween.loop = loop is string ? (LoopType)Enum.Parse(typeof(LoopType), (string)loop, true) : loop is LoopType ? (LoopType)loop : LoopType.none;
        tween.oncomplete = args["oncomplete"] as string;
        tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
        string[] axes = { "x", "y", "z" };
        for (int i = 0; i < 3; i++)
        {
            if (args.ContainsKey(axes[i])) tween.to[i] = Convert.ToSingle(args[axes[i]]);
        }
        tween.from = tween.Value;
    }

    Vector3 Value
    {
        get { return kind == "move" ? (local ? transform.localPosition : transform.position) : kind == "rotate" ? transform.localEulerAngles : transform.localScale; }
        set
        {
            if (kind == "move" && local) transform.localPosition = value;
            else if (kind == "move") transform.position = value;
            else if (kind == "rotate") transform.localEulerAngles = value;
            else transform.localScale = value;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time > 0 ? Math.Min(elapsed / time, 1f) : 1f;
        Vector3 v = Value;
        for (int i = 0; i < 3; i++)
        {
            if (to[i].HasValue) v[i] = from[i] + (to[i].Value - from[i]) * t;
        }
        Value = v;
        if (t < 1) return;
        elapsed = 0;
        if (loop == LoopType.pingPong)
        {
            for (int i = 0; i < 3; i++)
            {
                if (!to[i].HasValue) continue;
                float back = from[i];
                from[i] = to[i].Value;
                to[i] = back;
            }
        }
        else if (loop == LoopType.none)
        {
            Destroy(this);
            if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
        }
    }
}
