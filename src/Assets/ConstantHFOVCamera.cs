/*
 * Keeps a perspective camera's horizontal view angle near `HFOV` by deriving the vertical field of
 * view from the screen's height-to-width ratio, recalculating when the cached size or angle
 * differs.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ConstantHFOVCamera : MonoBehaviour {

    public float HFOV = 20;
    private Camera cam;
    int heightCache;
    int widthCache;
    float fovCache;

    void Awake () {
        cam = camera;
	    if(cam)
		{
			if(heightCache != Screen.height || widthCache != Screen.width || fovCache != HFOV)
			{
				UpdateFOV();
			}
		}
	}
	
	void Update () {
	    if(cam)
		{
			if(heightCache != Screen.height || widthCache != Screen.width || fovCache != HFOV)
			{
				UpdateFOV();
			}
		}
	}

	void UpdateFOV()
	{
		heightCache = Screen.height;
		widthCache = Screen.width;
		fovCache = HFOV;
		// For example, `HFOV` 20 at 1920x1080 gives 20 / 1920 * 1080 = 11.25. Disabling the
		// component afterwards stops `Update` from running further checks.
		cam.fieldOfView = HFOV / widthCache * heightCache;
		enabled = false;
	}
}
