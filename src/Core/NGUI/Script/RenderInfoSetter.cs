/*
 * Copies the stored fog, ambient light, halo, flare and skybox values into Unity's global
 * RenderSettings when the component starts, in edit mode too. Setting readInfoNow copies the
 * current RenderSettings back into these fields on the next Update, so a scene's lighting can be
 * captured and reapplied later.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RenderInfoSetter : MonoBehaviour
{
    public bool fog;
    public Color fogColor;
    public FogMode fogMode;
    public float fogDensity;
    public float fogStartDistance;
    public float fogEndDistance;
    public Color ambientLight;
    public float haloStrength;
    public float flareStrength;
    public Material skybox;

    /// <summary>
    /// Works as a one-shot trigger: Update clears it before copying, so each time it is set the
    /// values are read once.
    /// </summary>
    public bool readInfoNow = false;
    void Start()
    {
        RenderSettings.fog = fog;
        RenderSettings.fogColor = fogColor;
        RenderSettings.fogMode = fogMode;
        RenderSettings.fogDensity = fogDensity;
        RenderSettings.fogStartDistance = fogStartDistance;
        RenderSettings.fogEndDistance = fogEndDistance;
        RenderSettings.ambientLight = ambientLight;
        RenderSettings.haloStrength = haloStrength;
        RenderSettings.flareStrength = flareStrength;
        RenderSettings.skybox = skybox;
    }

    /// <summary>
    /// This runs every frame but only does work when readInfoNow is set. In edit mode Update runs
    /// only when the editor refreshes.
    /// </summary>
    void Update()
    {
        if (readInfoNow)
        {
            readInfoNow = false;
            fog = RenderSettings.fog;
            fogColor = RenderSettings.fogColor;
            fogMode = RenderSettings.fogMode;
            fogDensity = RenderSettings.fogDensity;
            fogStartDistance = RenderSettings.fogStartDistance;
            fogEndDistance = RenderSettings.fogEndDistance;
            ambientLight = RenderSettings.ambientLight;
            haloStrength = RenderSettings.haloStrength;
            flareStrength = RenderSettings.flareStrength;
            skybox = RenderSettings.skybox;
        }
    }
}
