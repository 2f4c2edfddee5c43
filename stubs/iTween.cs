// Small working replacement for the iTween plug-in's calls that the scripts make (Hash, MoveTo,
// RotateTo, ScaleTo, FadeTo). Each call adds a tween component to the target that moves the value
// from where it is to the target over "time" after "delay". Written from what the scripts need,
// not from iTween's code.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only five of iTween's ease types exist here, so any other name passed as a string makes
    /// Enum.Parse throw once the tween eases.
    /// </summary>
    public enum EaseType { linear, spring, easeInBack, easeOutBack, easeInElastic }

    enum Kind { Move, Rotate, Scale, Fade }

    Kind kind;
    Dictionary<string, object> args;
    bool local, unscaled, begun;
    float time, delay, elapsed;
    object ease;
    Vector3 start, end;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        // An odd argument count silently drops the last argument here, whereas iTween logs an
        // error and returns null.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade); }

    // A new tween of one kind on an object replaces the one running there.
    static void Launch(GameObject target, Hashtable table, Kind kind)
    {
        var args = new Dictionary<string, object>();
        foreach (DictionaryEntry e in table) args[e.Key.ToString().ToLowerInvariant()] = e.Value;
        foreach (iTween running in target.GetComponents<iTween>()) if (running.kind == kind) Destroy(running);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
        tween.unscaled = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
        tween.time = Number(args, "time", 1);
        tween.delay = Number(args, "delay", 0);
        args.TryGetValue("easetype", out tween.ease);
    }

    static float Number(Dictionary<string, object> args, string key, float fallback)
    {
        return args.TryGetValue(key, out object v) ? Convert.ToSingle(v) : fallback;
    }

    void Update()
    {
        elapsed += (float)(unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            start = Read();
            string whole = kind == Kind.Move ? "position" : kind == Kind.Rotate ? "rotation" : "scale";
            end = args.TryGetValue(whole, out object v) ? (Vector3)v : start;
            if (args.ContainsKey("x")) end.x = Number(args, "x", 0);
            if (args.ContainsKey("y")) end.y = Number(args, "y", 0);
            if (args.ContainsKey("z")) end.z = Number(args, "z", 0);
            if (kind == Kind.Fade) end.x = Number(args, "alpha", 0);
        }
        float t = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
        float f = t >= 1 ? 1 : Ease(t);
        Write(new Vector3(start.x + (end.x - start.x) * f, start.y + (end.y - start.y) * f, start.z + (end.z - start.z) * f));
        if (t >= 1) Destroy(this);
    }

    float Ease(float t)
    {
        const float back = 1.7f;
        switch (ease is string name ? (EaseType)Enum.Parse(typeof(EaseType), name, true) : ease is EaseType type ? type : (EaseType)(-1))
        {
            case EaseType.linear: return t;
            case EaseType.spring: return 1 - (float)(Math.Cos(t * 4.5 * Math.PI) * Math.Exp(-6 * t));
            case EaseType.easeInBack: return t * t * ((back + 1) * t - back);
            case EaseType.easeOutBack: t = 1 - t; return 1 - t * t * ((back + 1) * t - back);
            case EaseType.easeInElastic: return (float)(-Math.Pow(2, 10 * (t - 1)) * Math.Sin((t - 1.075) * 2 * Math.PI / 0.3));
            default: return 1 - (float)Math.Pow(2, -10 * t);
        }
    }

    Vector3 Read()
    {
        switch (kind)
        {
            case Kind.Move: return local ? transform.localPosition : transform.position;
            case Kind.Rotate: return local ? transform.localEulerAngles : transform.eulerAngles;
            case Kind.Scale: return transform.localScale;
            default:
                SpriteRenderer sr = GetComponent<SpriteRenderer>();
                Image image = GetComponent<Image>();
                return new Vector3(sr != null ? sr.color.a : image != null ? image.color.a : 1, 0, 0);
        }
    }

    void Write(Vector3 v)
    {
        switch (kind)
        {
            case Kind.Move: if (local) transform.localPosition = v; else transform.position = v; break;
            case Kind.Rotate: if (local) transform.localEulerAngles = v; else transform.eulerAngles = v; break;
            case Kind.Scale: transform.localScale = v; break;
            default: SetAlpha(transform, v.x); break;
        }
    }

    // A fade reaches the object's sprites and images and its children's.
    static void SetAlpha(Transform t, float alpha)
    {
        SpriteRenderer sr = t.GetComponent<SpriteRenderer>();
        if (sr != null) { Color c = sr.color; c.a = alpha; sr.color = c; }
        Image image = t.GetComponent<Image>();
        if (image != null) { Color c = image.color; c.a = alpha; image.color = c; }
        for (int i = 0; i < t.childCount; i++) SetAlpha(t.GetChild(i), alpha);
    }
}
