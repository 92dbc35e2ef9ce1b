/*
 * A static count of live instances turns the vignette on when the first instance awakes and off
 * when the last one is destroyed.
 */
using UnityEngine;

public class SceneVignette : MonoBehaviour
{
    static int VignetteIndex = 0;

    void Awake()
    {
        VignetteIndex++;

        if (1 == VignetteIndex)
        {
            MenuObject.Instance.On_Vignette(true);
        }
    }

    void OnDestroy()
    {
        VignetteIndex--;

        if (0 == VignetteIndex)
        {
            MenuObject.Instance.On_Vignette(false);
        }
    }
}
