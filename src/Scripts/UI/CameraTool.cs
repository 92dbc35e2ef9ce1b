using UnityEngine;

/// <summary>
/// The UI camera and its input lock: while a panel switches or a dialog's tween runs (Lock), while the tutorial
/// holds it (SetTutorialLock), or while something covers the game (SetEnable(false)), the UI takes no input.
/// Also the texture the lobby camera renders into while a dialog covers the lobby.
/// </summary>
public static class CameraTool
{
    private static NGUICamera m_UICamera = null;
    private static bool m_TutorialLock = false;
    private static bool m_Enable = true;

    public static int lockCount { get; private set; }
    public static RenderTexture renderTexture { get; private set; }

    // one UI camera for every UI scene
    public static NGUICamera uiCamera
    {
        get
        {
            if (m_UICamera == null)
            {
                GameObject go = new GameObject("UICamera");
                Object.DontDestroyOnLoad(go);
                Camera cam = go.AddComponent<Camera>();
                cam.orthographic = true;
                cam.orthographicSize = 1f;
                m_UICamera = go.AddComponent<NGUICamera>();
                UpdateInput();
            }
            return m_UICamera;
        }
    }

    public static void Lock(bool locked)
    {
        if (locked)
        {
            lockCount++;
        }
        else if (lockCount > 0)
        {
            lockCount--;
        }
        UpdateInput();
    }

    public static void SetTutorialLock(bool locked)
    {
        m_TutorialLock = locked;
        UpdateInput();
    }

    public static void SetEnable(bool enable)
    {
        m_Enable = enable;
        UpdateInput();
    }

    private static void UpdateInput()
    {
        if (m_UICamera != null)
        {
            m_UICamera.enabled = m_Enable && !m_TutorialLock && lockCount == 0;
        }
    }

    public static void RenderToTexture(bool on)
    {
        if (on)
        {
            if (renderTexture == null)
            {
                renderTexture = new RenderTexture(Screen.width, Screen.height, 24, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
            }
            if (!renderTexture.IsCreated())
            {
                renderTexture.Create();
            }
        }
        else if (renderTexture != null)
        {
            renderTexture.Release();
            renderTexture = null;
        }
    }
}
