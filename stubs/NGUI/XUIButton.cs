// Stand-in for the in-house XUI widgets (XUIActiveBase, XUIButton): a click (OnClick, as NGUI sends it) runs the pre-responders and then the click delegates, only while the button is enabled.
using UnityEngine;

public class XUIActiveBase : MonoBehaviour
{
    // The object's path in the hierarchy, for logs.
    public static string logObjName(Component c)
    {
        if (c == null) return "null";
        string name = c.gameObject.name;
        for (Transform t = c.transform.parent; t != null; t = t.parent) name = t.gameObject.name + "/" + name;
        return name;
    }
}

public class XUIButton : XUIActiveBase
{
    public bool isEnabled = true;
    public bool PreClickValid = true;   // a pre-responder sets it false to cancel the click
    public int Index;
    NGUIEventListener.VoidDelegate mPre, mClick;
    NGUIEventListener.BoolDelegate mPress;
    float mInterval, mNextClick;

    public void AddClickDelegate(NGUIEventListener.VoidDelegate del) { mClick += del; }
    public void AddPreResponder(NGUIEventListener.VoidDelegate del) { mPre += del; }
    public void AddPressDelegate(NGUIEventListener.BoolDelegate del) { mPress += del; }

    // No click is taken for the next `seconds`.
    public void ResetNextClickTime(float seconds) { mNextClick = Time.realtimeSinceStartup + seconds; }

    // The least time between two clicks.
    public void ResetClickInteval(float seconds) { mInterval = seconds; }

    public void OnClick()
    {
        if (!isEnabled || Time.realtimeSinceStartup < mNextClick) return;
        PreClickValid = true;
        if (mPre != null) mPre(gameObject);
        if (!PreClickValid) return;
        mNextClick = Time.realtimeSinceStartup + mInterval;
        if (mClick != null) mClick(gameObject);
    }

    public void OnPress(bool pressed)
    {
        if (isEnabled && mPress != null) mPress(gameObject, pressed);
    }
}
