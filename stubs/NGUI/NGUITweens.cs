// Stand-in for NGUI's tweens (NGUITweener, TweenScale, TweenPosition, TweenAlpha): an enabled tween runs over frames in Update from `from` to `to` and calls onFinished when it ends.
using UnityEngine;

// A plain NGUITweener (what a prefab field of this type is wired with) only keeps time and calls back.
public class NGUITweener : MonoBehaviour
{
    public enum Method { Linear, EaseOut }
    public enum Style { Once, PingPong }
    public delegate void OnFinished(NGUITweener tween);

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float duration = 1f;
    public OnFinished onFinished;

    float mFactor;          // 0 = from, 1 = to
    bool mForward = true;
    float mLast;            // tweens run on real time, whatever Time.timeScale says

    void OnEnable() { mLast = Time.realtimeSinceStartup; }

    void Update()
    {
        float now = Time.realtimeSinceStartup, step = duration > 0f ? (now - mLast) / duration : 1f;
        mLast = now;
        mFactor += mForward ? step : -step;
        if (mFactor > 1f || mFactor < 0f)
        {
            if (style == Style.PingPong)
            {
                mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
                mForward = !mForward;
            }
            else
            {
                mFactor = Mathf.Clamp01(mFactor);
                Sample();
                enabled = false;    // before the callback, which may play it again
                if (onFinished != null) onFinished(this);
                return;
            }
        }
        Sample();
    }

    void Sample()
    {
        OnUpdate(method == Method.EaseOut ? Mathf.Sin(mFactor * Mathf.PI * 0.5f) : mFactor);
    }

    protected virtual void OnUpdate(float factor) { }

    // Runs towards `to` (forward) or back towards `from`.
    public void Play(bool forward)
    {
        mForward = forward;
        enabled = true;
    }

    // Back to the start of the current direction.
    public void Reset()
    {
        mFactor = mForward ? 0f : 1f;
        Sample();
    }

    protected static T Begin<T>(GameObject go, float duration) where T : NGUITweener
    {
        T tw = go.GetComponent<T>();
        if (tw == null) tw = go.AddComponent<T>();
        NGUITweener t = tw;
        t.duration = duration;
        t.mFactor = 0f;
        t.mForward = true;
        t.enabled = true;
        return tw;
    }
}

// from/to start at the current value (as NGUI's editor sets them), so a tween nobody configured changes nothing.
public class TweenScale : NGUITweener
{
    public Vector3 from, to;
    [SerializeField] bool mSet;

    void Awake() { if (!mSet) from = to = transform.localScale; }

    protected override void OnUpdate(float f) { transform.localScale = from + (to - from) * f; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tw = Begin<TweenScale>(go, duration);
        tw.mSet = true;
        tw.from = go.transform.localScale;
        tw.to = scale;
        return tw;
    }
}

public class TweenPosition : NGUITweener
{
    public Vector3 from, to;
    [SerializeField] bool mSet;

    void Awake() { if (!mSet) from = to = transform.localPosition; }

    protected override void OnUpdate(float f) { transform.localPosition = from + (to - from) * f; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tw = Begin<TweenPosition>(go, duration);
        tw.mSet = true;
        tw.from = go.transform.localPosition;
        tw.to = pos;
        return tw;
    }
}

// Fades the object's NGUIPanel, else the first widget in or under it.
public class TweenAlpha : NGUITweener
{
    public float from = 1f, to = 1f;
    [SerializeField] bool mSet;

    float alpha
    {
        get
        {
            NGUIPanel panel = GetComponent<NGUIPanel>();
            if (panel != null) return panel.alpha;
            NGUIWidget widget = GetComponentInChildren<NGUIWidget>();
            return widget != null ? widget.alpha : 1f;
        }
        set
        {
            NGUIPanel panel = GetComponent<NGUIPanel>();
            NGUIWidget widget = panel == null ? GetComponentInChildren<NGUIWidget>() : null;
            if (panel != null) panel.alpha = value;
            else if (widget != null) widget.alpha = value;
        }
    }

    void Awake() { if (!mSet) from = to = alpha; }

    protected override void OnUpdate(float f) { alpha = from + (to - from) * f; }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tw = Begin<TweenAlpha>(go, duration);
        tw.mSet = true;
        tw.from = tw.alpha;
        tw.to = alpha;
        return tw;
    }
}
