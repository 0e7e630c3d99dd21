// Stand-in for the LeanTween tweening library: a small working version of the calls that the
// scripts make. A tween waits out its delay, takes the object's value at that moment and moves it
// to the target over its time, eased, ending exactly on the target. The player loop calls update
// once a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum LeanTweenType
{
    linear, easeInBack, easeOutBack
}

public class LTDescr
{
    public GameObject gameObject;
    private readonly float time;
    private float delay;
    private LeanTweenType ease = LeanTweenType.linear;
    private double passed;
    private bool begun;
    private readonly Action begin;
    private readonly Action<float> apply;

    public LTDescr(GameObject gameObject, float time, Action begin, Action<float> apply)
    {
        this.gameObject = gameObject;
        this.time = time;
        this.begin = begin;
        this.apply = apply;
    }

    public LTDescr setEase(LeanTweenType ease)
    {
        this.ease = ease;
        return this;
    }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    /// <summary>
    /// Moves the tween on by one frame and tells whether it has reached its target.
    /// </summary>
    public bool Advance(float deltaTime)
    {
        passed += deltaTime;
        if (passed < delay)
        {
            return false;
        }
        if (!begun)
        {
            begin();
            begun = true;
        }
        double ratio = time > 0 ? (passed - delay) / time : 1;
        apply(ratio >= 1 ? 1f : Ease((float)ratio));
        return ratio >= 1;
    }

    private float Ease(float t)
    {
        // The "back" eases overshoot by the usual 1.70158 before settling.
        const float overshoot = 1.70158f;
        switch (ease)
        {
            case LeanTweenType.easeInBack:
                return t * t * ((overshoot + 1) * t - overshoot);
            case LeanTweenType.easeOutBack:
                t -= 1;
                return t * t * ((overshoot + 1) * t + overshoot) + 1;
            default:
                return t;
        }
    }
}

public static class LeanTween
{
    private static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static void cancel(GameObject gameObject)
    {
        tweens.RemoveAll(tween => tween.gameObject == gameObject);
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        Transform transform = gameObject.transform;
        Vector3 from = Vector3.zero;
        return add(new LTDescr(gameObject, time, () => from = transform.localPosition, ratio => transform.localPosition = from + (to - from) * ratio));
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Transform transform = gameObject.transform;
        Vector3 from = Vector3.zero;
        return add(new LTDescr(gameObject, time, () => from = transform.localScale, ratio => transform.localScale = from + (to - from) * ratio));
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        return add(new LTDescr(gameObject, time, () => { }, ratio => callOnUpdate(from + (to - from) * ratio)));
    }

    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
    {
        Transform transform = gameObject.transform;
        Vector3 from = Vector3.zero;
        return LeanTween.add(new LTDescr(gameObject, time, () => from = transform.eulerAngles, ratio => transform.eulerAngles = from + axis * (add * ratio)));
    }

    /// <summary>
    /// Advances every tween by the frame's time and drops those that have ended.
    /// </summary>
    public static void update(float deltaTime)
    {
        foreach (LTDescr tween in tweens.ToList())
        {
            if (tween.Advance(deltaTime))
            {
                tweens.Remove(tween);
            }
        }
    }

    private static LTDescr add(LTDescr tween)
    {
        tweens.Add(tween);
        return tween;
    }
}
