/*
 * Adds a shared rim material as an extra layer on a list of renderers, for one object at a time.
 * Each instance subscribes to a static event in Start. The static OnHighLight broadcasts a
 * transform through that event; the instance whose transform matches turns on and the others turn
 * off. Turning on doubles each renderer's material array, appending the rim material once per
 * slot. Turning off keeps the first half. While it is on, the material's alpha power pulses over
 * time.
 */
using UnityEngine;
using System.Collections.Generic;

public class RimHighLight : MonoBehaviour
{
    private bool isActive = false;
    public List<Renderer> mTargets = new List<Renderer>();
    private List<Material> mCacheMaterials = new List<Material>();
    /// <summary>
    /// Loaded by the first instance to start and shared by all, so the pulse set by any active
    /// instance changes it for every renderer that uses it.
    /// </summary>
    private static Material mMat = null;
    private static float mMatPow = 0;

    static System.Action<Transform> onHighLight = null;
    #region Unity回调
    // Use this for initialization
    void Start()
    {
        isActive = false;
        // Instances that have not started yet do not receive broadcasts.
        onHighLight += DoHighLight;
        if (mMat == null)
        {
            mMat = (Material)Resources.Load("Shaders/FX/RimLight1");
            mMatPow = mMat.GetFloat("_AlphaPower");
        }
    }

    void Update()
    {
        if (isActive && mMat)
        {
            // The sine stays in [-1, 1], so the value stays in [0.9, 1.9]. Real time keeps the
            // pulse going when timeScale is zero.
            float f = Mathf.Sin(Time.realtimeSinceStartup);
            mMat.SetFloat("_AlphaPower", Mathf.Clamp(1.4f + f / 2f, 0f, 8f));
        }
    }

    void OnDestroy()
    {
        onHighLight -= DoHighLight;
    }
    #endregion

    #region 函数
    private void DoHighLight(Transform _t)
    {
        if (transform.Equals(_t)) DoHighLight(true);
        else DoHighLight(false);
    }

    private void DoHighLight(bool _active)
    {
        // Skips repeated calls with the same state, since removing layers relies on the array
        // having been doubled exactly once.
        if (_active == isActive) return;
        isActive = _active;
        if (isActive)
        {
            foreach (Renderer ren in mTargets)
            {
                Material[] oriMaterials = ren.sharedMaterials;
                int oricount = oriMaterials.Length;
                // Example: [A, B] becomes [A, B, R, R], where R is the rim material.
                Material[] newMaterials = new Material[oricount * 2];
                for (int i = 0; i < oricount; i++)
                {
                    newMaterials[i] = oriMaterials[i];
                    newMaterials[i + oricount] = mMat;
                }
                ren.sharedMaterials = newMaterials;
            }
        }
        else
        {
            foreach (Renderer ren in mTargets)
            {
                Material[] curMaterials = ren.sharedMaterials;
                // Example: [A, B, R, R] is cut back to [A, B]; this assumes the array is still the
                // one doubled above.
                int halfMaterialCount = curMaterials.Length / 2;
                Material[] newMaterials = new Material[halfMaterialCount];
                for (int i = 0; i < halfMaterialCount; i++)
                {
                    newMaterials[i] = curMaterials[i];
                }
                ren.sharedMaterials = newMaterials;
            }
        }

    }

    /// <summary>
    /// Passing null, or a transform no instance owns, turns every subscribed instance off.
    /// </summary>
    public static void OnHighLight(Transform _t)
    {
        if (onHighLight != null)
        {
            onHighLight(_t);
        }
    }
    #endregion
}
