// Stand-in for iTween, the tween library (no registry here serves it): ScaleTo, RotateTo and
// PunchRotation tween their target over the given time in game time; a new tween of a kind
// replaces the one running on that object.
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
    string kind;
    Vector3 from, to;
    float duration, elapsed;

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        Begin(target, "scale", target.transform.localScale, scale, time);
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        Begin(target, "rotate", target.transform.eulerAngles, rotation, time);
    }

    /// <summary>Turns by amount and back again.</summary>
    public static void PunchRotation(GameObject target, Vector3 amount, float time)
    {
        Begin(target, "punch", target.transform.eulerAngles, amount, time);
    }

    static void Begin(GameObject target, string kind, Vector3 from, Vector3 to, float time)
    {
        target.components.RemoveAll(c => c is iTween && ((iTween)c).kind == kind);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.from = from;
        tween.to = to;
        tween.duration = time;
    }

    void Update()
    {
        elapsed = Math.Min(elapsed + Time.deltaTime, duration);
        float done = duration > 0 ? elapsed / duration : 1;
        if (kind == "scale")
        {
            transform.localScale = from + (to - from) * done;
        }
        else if (kind == "rotate")
        {
            transform.eulerAngles = from + (to - from) * done;
        }
        else
        {
            transform.eulerAngles = from + to * (float)Math.Sin(Math.PI * done);
        }
        if (done >= 1)
        {
            gameObject.components.Remove(this);
        }
    }
}
