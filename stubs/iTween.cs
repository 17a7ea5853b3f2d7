// Stand-in for the iTween tween asset: a small working replacement. Each tween is a component on
// its target that moves the scale or position in a straight line over "time" after "delay", so it
// ends where a real tween ends; the easing and looping are not played.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutBounce, easeOutBack }
    public enum LoopType { loop }

    bool scale;
    Vector3 from, to;
    float start, duration;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 now = target.transform.localScale;
        Tween(target, true, now, Axes(now, args), args);
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 now = target.transform.localScale;
        Tween(target, true, Axes(now, args), now, args);
    }

    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Tween(target, false, (Vector3) args["position"], target.transform.position, args);
    }

    /// <summary>A punch shakes the scale and settles back where it began, so it leaves the object as it is.</summary>
    public static void PunchScale(GameObject target, Hashtable args) { }

    static Vector3 Axes(Vector3 v, Hashtable args)
    {
        return new Vector3(Get(args, "x", v.x), Get(args, "y", v.y), Get(args, "z", v.z));
    }

    static float Get(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    static void Tween(GameObject target, bool scale, Vector3 from, Vector3 to, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.scale = scale;
        tween.from = from;
        tween.to = to;
        tween.start = Time.time + Get(args, "delay", 0);
        tween.duration = Get(args, "time", 1);
    }

    void Update()
    {
        if (Time.time < start) return;
        float k = Math.Min(1, (Time.time - start) / duration);
        Vector3 v = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
        if (scale) transform.localScale = v; else transform.position = v;
        if (k >= 1) gameObject.components.Remove(this);
    }
}
