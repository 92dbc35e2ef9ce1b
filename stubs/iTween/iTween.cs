// Stand-in for the iTween library: MoveTo (along "path", world positions) and ScaleTo (to "scale") over "time" seconds with an "easetype", then "oncomplete" is sent to "oncompletetarget" (default: the moved object).
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutCubic, easeOutElastic }

    Vector3[] mPoints;  // MoveTo: the path; ScaleTo: start and end scale
    bool mScale;
    float mTime, mElapsed;
    EaseType mEase;
    string mOnComplete;
    object mParams;
    GameObject mTarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        // An odd trailing argument is silently dropped here; iTween itself reports an error for an
        // odd count.
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject go, Hashtable args) { Launch(go, args, false); }
    public static void ScaleTo(GameObject go, Hashtable args) { Launch(go, args, true); }

    // One tween per object: a new one replaces the running one.
    static void Launch(GameObject go, Hashtable args, bool scale)
    {
        iTween tw = go.GetComponent<iTween>();
        if (tw == null) tw = go.AddComponent<iTween>();
        tw.mScale = scale;
        tw.mPoints = scale ? new Vector3[] { go.transform.localScale, (Vector3)args["scale"] }
                           : (args["path"] as Vector3[]) ?? new Vector3[] { go.transform.position };
        tw.mTime = args["time"] != null ? System.Convert.ToSingle(args["time"]) : 1f;
        tw.mEase = args["easetype"] != null ? (EaseType)args["easetype"] : EaseType.linear;
        tw.mOnComplete = args["oncomplete"] as string;
        tw.mParams = args["oncompleteparams"];
        tw.mTarget = (args["oncompletetarget"] as GameObject) ?? go;
        tw.mElapsed = 0f;
        tw.enabled = true;
    }

    void Update()
    {
        mElapsed += Time.deltaTime;
        float p = mTime > 0f ? Mathf.Clamp01(mElapsed / mTime) : 1f;
        Vector3 v = Along(Ease(p));
        if (mScale) transform.localScale = v;
        else transform.position = v;
        if (p < 1f) return;
        enabled = false;
        Destroy(this);
        if (!string.IsNullOrEmpty(mOnComplete) && mTarget != null) mTarget.transform.SendMessage(mOnComplete, mParams);
    }

    // Straight segments between the points; e may overshoot 0..1 (elastic).
    Vector3 Along(float e)
    {
        int n = mPoints.Length - 1;
        if (n <= 0) return mPoints[0];
        float f = e * n;
        int i = System.Math.Min(System.Math.Max((int)System.Math.Floor(f), 0), n - 1);
        return mPoints[i] + (mPoints[i + 1] - mPoints[i]) * (f - i);
    }

    float Ease(float p)
    {
        switch (mEase)
        {
            case EaseType.easeOutCubic: p -= 1f; return p * p * p + 1f;
            case EaseType.easeOutElastic: return p >= 1f ? 1f : (float)(System.Math.Pow(2, -10 * p) * System.Math.Sin((p - 0.075) * 2 * System.Math.PI / 0.3) + 1);
            default: return p;
        }
    }
}
