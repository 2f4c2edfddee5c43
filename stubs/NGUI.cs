// Small working replacement for the NGUI plug-in's parts that the scripts call: the tweeners
// (TweenPosition, TweenScale, TweenRotation), the popup list, Localization, EventDelegate and
// NGUITools. Written from what the scripts need, not from NGUI's code.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Animates a value from `from` (factor 0) to `to` (factor 1) over `duration` after `delay` while
/// enabled. Once stops and disables itself at the end, Loop starts over, PingPong swings back.
/// Enabling a tweener plays it on in its direction, after its delay again.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public float delay;
    public float duration = 1;
    /// <summary>Where the tween stands, 0 at `from` and 1 at `to`.</summary>
    public float factor;
    int direction = 1;
    int lastFrame = -1;
    double startTime;

    public void PlayForward() { Play(1); }
    public void PlayReverse() { Play(-1); }

    void Play(int towards)
    {
        direction = towards;
        enabled = true;
    }

    void Update()
    {
        if (lastFrame != Engine.Frame - 1) startTime = Time.time + delay;
        lastFrame = Engine.Frame;
        if (Time.time + 1e-6 < startTime) return;
        factor += direction * (duration > 0 ? (float)Time.deltaTime / duration : 1);
        if (factor > 1 || factor < 0)
        {
            if (style == Style.Once)
            {
                factor = factor > 1 ? 1 : 0;
                enabled = false;
            }
            else if (style == Style.Loop) factor -= direction;
            else
            {
                factor = factor > 1 ? 2 - factor : -factor;
                direction = -direction;
            }
        }
        Sample(factor);
    }

    protected abstract void Sample(float f);

    protected static Vector3 Lerp(Vector3 a, Vector3 b, float f)
    {
        return new Vector3(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f);
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float f) { transform.localPosition = Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void Sample(float f) { transform.localScale = Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float f) { transform.localEulerAngles = Lerp(from, to, f); }
}

/// <summary>Holds its items and the chosen value; choosing a new value runs the onChange delegates.</summary>
public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string chosen;

    public string value
    {
        get { return chosen; }
        set
        {
            if (chosen == value) return;
            chosen = value;
            UIPopupList previous = current;
            current = this;
            foreach (EventDelegate d in onChange.ToArray()) d.callback();
            current = previous;
        }
    }
}

/// <summary>The languages the game knows (set by the host, as NGUI loads them from its files) and the one in use.</summary>
public static class Localization
{
    public static string[] knownLanguages { get; set; }
    public static string language { get; set; }
}

public class EventDelegate
{
    public delegate void Callback();

    internal Callback callback;

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        var d = new EventDelegate { callback = callback };
        list.Add(d);
        return d;
    }
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}
