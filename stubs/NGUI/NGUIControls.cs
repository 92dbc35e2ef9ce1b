// Stand-in for NGUI's controls (slider, checkbox, inputs, scroll bar, draggable panel, SpringPanel, event listener delegates, camera): they keep their state and call back as NGUI does.
using System.Collections.Generic;
using UnityEngine;

public class NGUIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
}

public class NGUICamera : MonoBehaviour
{
    public static GameObject selectedObject;
    internal static readonly List<NGUICamera> list = new List<NGUICamera>();
    Camera mCamera;

    // The camera this event camera sits on (it needs one, so one is added where it is missing).
    public Camera cachedCamera { get { if (mCamera == null) mCamera = GetComponent<Camera>() ?? gameObject.AddComponent<Camera>(); return mCamera; } }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }
}

public class NGUISlider : MonoBehaviour
{
    public Transform foreground;
    float mValue = 1f;
    bool mInit;
    Vector3 mFull;

    // 0..1; the foreground is scaled along x to show it.
    public float sliderValue
    {
        get { return mValue; }
        set
        {
            mValue = Mathf.Clamp01(value);
            if (foreground == null) return;
            if (!mInit) { mInit = true; mFull = foreground.localScale; }
            foreground.localScale = new Vector3(mFull.x * mValue, mFull.y, mFull.z);
        }
    }
}

public class NGUICheckbox : MonoBehaviour
{
    public delegate void OnStateChange(bool state);
    public OnStateChange onStateChange;
    [SerializeField] Object mRadioButtonRoot;   // as a prefab sets it ("tab/mRadioButtonRoot=^holder"); an Object, so that building leaves it unset
    public Transform radioButtonRoot { get { return mRadioButtonRoot as Transform; } set { mRadioButtonRoot = value; } }   // checking one box unchecks the others under this root
    bool mChecked;

    public bool isChecked
    {
        get { return mChecked; }
        set { if (radioButtonRoot == null || value) Set(value); }
    }

    void Set(bool state)
    {
        if (mChecked == state) return;
        if (state && radioButtonRoot != null)
            foreach (NGUICheckbox other in radioButtonRoot.GetComponentsInChildren<NGUICheckbox>())
                if (other != this) other.Set(false);
        mChecked = state;
        if (onStateChange != null) onStateChange(state);
    }

    public void OnClick() { if (enabled) isChecked = !isChecked; }
}

public class NGUIInput : MonoBehaviour
{
    public string text = string.Empty;
}

// An input that keeps its text in PlayerPrefs under its object's name.
public class NGUIInputSaved : NGUIInput
{
    void Start() { if (PlayerPrefs.HasKey(gameObject.name)) text = PlayerPrefs.GetString(gameObject.name); }

    public void Save() { PlayerPrefs.SetString(gameObject.name, text); }
}

public class NGUIScrollBar : MonoBehaviour
{
    public delegate void OnScrollBarChange(NGUIScrollBar sb);
    public OnScrollBarChange onChange;
}

public class NGUIDraggablePanel : MonoBehaviour
{
    Vector3 mStart;

    void Awake() { mStart = transform.localPosition; }

    // Scrolls back to where the panel started.
    public void ResetPosition()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
        transform.localPosition = mStart;
    }
}

public class NGUIDragPanelContents : MonoBehaviour
{
    public NGUIDraggablePanel draggablePanel { get; set; }
}

// Moves a panel to a target position over the next frames, faster the higher the strength.
public class SpringPanel : MonoBehaviour
{
    Vector3 mTarget;
    float mStrength;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.mTarget = pos;
        sp.mStrength = strength;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        float t = 1f - (float)System.Math.Exp(-mStrength * Time.deltaTime);
        transform.localPosition = Vector3.Lerp(transform.localPosition, mTarget, t);
        if (Vector3.Distance(transform.localPosition, mTarget) < 0.5f)
        {
            transform.localPosition = mTarget;
            enabled = false;
        }
    }
}
