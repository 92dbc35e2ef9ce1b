using UnityEngine;
using System.Collections;

/// <summary>
/// Switches the UI scenes (Menu_Login, Menu_Main, Menu_LostIsland, Menu_Battle) behind the loading screen:
/// LoadScene shows the loading screen, then loads the scene; the scene's script hides it (HideLoad) once it is ready.
/// </summary>
public class UIManager : MonoBehaviour
{
    private static UIManager m_Instance = null;

    [SerializeField]
    private Panel_LoadUI m_LoadUI;

    // the loading screen fades in this long before the scene is switched, and shows at least MinShowTime
    private const float FadeInTime = 0.3f;
    private const float MinShowTime = 1.0f;

    private bool m_Switched = true;
    private float m_ShowTime = 0f;

    // the UI scene shown, or being loaded
    public static string currentScene = string.Empty;

    void Awake()
    {
        m_Instance = this;
    }

    void OnDestroy()
    {
        if (m_Instance == this)
        {
            m_Instance = null;
        }
    }

    public static void LoadScene(string sceneName)
    {
        currentScene = sceneName;
        m_Instance.StopCoroutine("LoadSceneCoroutine");
        m_Instance.StartCoroutine("LoadSceneCoroutine", sceneName);
    }

    IEnumerator LoadSceneCoroutine(string sceneName)
    {
        LogManager.Log_Info("Load scene: " + sceneName);
        m_Switched = false;
        m_ShowTime = Time.realtimeSinceStartup;
        if (m_LoadUI != null)
        {
            m_LoadUI.Show(true);
            m_LoadUI.ShowText(sceneName == "Menu_Login" ? 0 : 1);
        }
        yield return new WaitForSeconds(FadeInTime);

        NGUICamera.selectedObject = null;
        Application.LoadLevel(sceneName);
        // the engine builds the scene at the end of this frame
        yield return null;
        m_Switched = true;
    }

    /// <summary>
    /// The new scene is in place and the loading screen has been up long enough to be taken down.
    /// </summary>
    public static bool CanHideLoad()
    {
        return m_Instance.m_Switched && Time.realtimeSinceStartup - m_Instance.m_ShowTime >= MinShowTime;
    }

    public static void HideLoad()
    {
        if (m_Instance.m_LoadUI != null && m_Instance.m_LoadUI.gameObject.activeSelf)
        {
            m_Instance.m_LoadUI.Show(false);
        }
    }
}
