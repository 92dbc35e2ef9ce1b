/*
 * Runs the Android start-up gate that must pass before play: it waits for PatchManager to finish
 * syncing, posts the app's version text to a version server, and then asks the Java plugin in
 * `_plugin` to validate and mount the expansion packages. Native download and mount events arrive
 * through the string-taking callbacks and move the shared static `m_state`. `DrawWindow` turns
 * that state into a message window with Quit, Continue or Store buttons. Reaching `estatePass`
 * hides the window, and setting `resCheckOK` tells other code the check succeeded. On other
 * platforms `Awake` returns at once, so none of this runs there.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class CheckDataResPack : MonoBehaviour
{
    /// <summary>
    /// Set only by `Awake` on Android, so it stays null elsewhere and every caller must check it
    /// first. `onExitApp` does check it; the Store button call in `DrawWindow` does not.
    /// </summary>
    public static AndroidJavaObject _plugin = null;

    private static string m_versionCode;
    /// <summary>
    /// The version text is loaded lazily and then cached. Because the test is `IsNullOrEmpty`, a
    /// missing or empty resource makes every later get try the load again.
    /// </summary>
    public static string VERSION_CODE
    {
        get
        {
            if (string.IsNullOrEmpty(m_versionCode))
            {
                loadVerCode();
            }
            return m_versionCode;
        }
    }

    /// <summary>
    /// Reads the text of the "version" resource into the cache, then releases the asset, since only
    /// its text is kept.
    /// </summary>
    private static void loadVerCode()
    {
        TextAsset verFile = (TextAsset)Resources.Load("version", typeof(TextAsset));
        if (verFile != null)
        {
            m_versionCode = verFile.text;
        }

        Resources.UnloadAsset(verFile);
    }

    private static int m_PackageVersionCode = 0;
    /// <summary>
    /// Zero means "not loaded", so a missing resource or one that holds "0" is read again on every
    /// get.
    /// </summary>
    public static int PACKAGE_VERSION
    {
        get
        {
            if (m_PackageVersionCode == 0)
            {
                loadPackageVerCode();
            }
            return m_PackageVersionCode;
        }
    }

    private static void loadPackageVerCode()
    {
        TextAsset verFile = (TextAsset)Resources.Load("version.Info", typeof(TextAsset));
        if (verFile != null)
        {
            // `Int32.Parse` throws `FormatException` on text that isn't a plain integer. A
            // trailing newline is allowed, because the standard integer style trims white space.
            m_PackageVersionCode = Int32.Parse(verFile.text);
        }

        Resources.UnloadAsset(verFile);
    }

#region Android_only
    /// <summary>
    /// Each value picks one message in `DrawWindow`, and `estatePass` hides the window. The values
    /// start at 1, so a zero-initialised field would match no member.
    /// </summary>
    enum LoadState
    {
        eStateInit = 1,
        eStateQuering,
        eStateDownloading,
        eStateCheckLocalFile,
        eStateDLPauseNeedWIFI,
        eStateDLNoStorage,
        eStateFailed,
        eStateMountFailed,
        eStateWarnLessMemory,
        eStateInvalidAPP,
        eStateServerNotReachable,
        estatePass,
        eStatePatchError,
        eStateCount,
    }

    /// <summary>
    /// Static, so every instance, the static `onMountFailed` and the coroutines read and write the
    /// same state.
    /// </summary>
    static LoadState m_state = LoadState.eStateInit;

    private static String API1 = "http://updates.example/version.php";
    private static String APPURL = "market://details?id=com.example.game&target=market";

    private string loadSpeed = string.Empty;
    private string loadTotal = string.Empty;
    private string loadTimeLeft = string.Empty;

    private Rect windowRect_;
    /// <summary>
    /// The screen size is captured when the component is created. `OnGUI` scales the layout by the
    /// current size divided by this one.
    /// </summary>
    private int screenWidth = Screen.width;
    private int screenHeight = Screen.height;
    private float fWidth_ = 260f;
    private float fHeight_ = 50f;

    /// <summary>
    /// Becomes true only on an `estatePass` path that continues into the game: the mount callback
    /// on enough memory, the "Play" button, or the patch-only coroutine. The quit paths set
    /// `estatePass` without it.
    /// </summary>
    public static bool resCheckOK = false;
    public static string resPath = string.Empty;
    public static string resMountPath = string.Empty;

    /// <summary>
    /// Keeps the device awake, fetches the plugin singleton, starts the check unless the native
    /// side reports a download already in progress, and centres the message window.
    /// </summary>
    private void Awake()
    {
        // mount only work in Android platform
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
            
        // Stops the screen sleeping while a long download or validation is running.
        Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
        resCheckOK = false;

        //Get javaObject
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Calls the static `getInstance` through the activity object to get the plugin used by
        // every later `Call`.
        _plugin = jo.CallStatic<AndroidJavaObject>("getInstance");

        bool isDownloadStarted = _plugin.GetStatic<bool>("DownloadStarted");

        // If a download is already in progress, no new check starts; the state is then driven only
        // by the native callbacks.
        if (!isDownloadStarted)
        {
            StartCoroutine(StartLoadFile());
        }

        windowRect_ = new Rect();
        // For example, at 1280x720 the 260x50 window lands at x = (1280-260)*0.5 = 510 and y =
        // (720-50)*0.65 = 435.5, centred horizontally and a little below the middle.
        windowRect_.x = (screenWidth - fWidth_) * 0.5f;
        windowRect_.y = (screenHeight - fHeight_) * 0.65f;
        windowRect_.width = fWidth_;
        windowRect_.height = fHeight_;
    }

    /// <summary>
    /// A shorter path than `StartLoadFile`: it syncs patches and then passes the check straight
    /// away, with no version query and no package validation.
    /// </summary>
    private IEnumerator CheckForPatch()
    {
        yield return null;

        PatchManager.Instance.Sync();

        while (!PatchManager.Instance.patchFinished)
        {
            yield return null;
        }

        resCheckOK = true;
        m_state = LoadState.estatePass;
    }

    /// <summary>
    /// The full check. It syncs patches, stops on a patch error, posts the version, and only when
    /// the server answers "true" starts the native package validation. A run may start again from
    /// the download-state callback.
    /// </summary>
    private IEnumerator StartLoadFile()
    {
        yield return null;

        PatchManager.Instance.Sync();

        while (!PatchManager.Instance.patchFinished)
        {
            yield return null;
        }

        // A patch failure ends the run and leaves the patch-error message shown.
        if (PatchManager.Instance.patchError)
        {
            m_state = LoadState.eStatePatchError;
            yield break;
        }

        // If another run has already moved the state to local-file checking, this run stops, so
        // the version post and validation are not started twice.
        if (m_state == LoadState.eStateCheckLocalFile)
        {
            yield break;
        }

        m_state = LoadState.eStateCheckLocalFile;

        yield return 0;

        WWWForm form = new WWWForm();
        // The app's version text goes in the "Ver" form field of a POST. The answer decides
        // whether this build may continue.
        form.AddField("Ver", VERSION_CODE);
        LogManager.Log_Debug(string.Format("App version: {0}", VERSION_CODE));
        WWW wwwPostQuest = new WWW(API1, form);

        yield return wwwPostQuest;

        // Any transport or HTTP error is logged with its body, headers and URL, and the state
        // becomes server-not-reachable.
        if (wwwPostQuest.error != null)
        {
            LogManager.Log_Error("Version check error: " + wwwPostQuest.error);
            LogManager.Log_Error("Http response: " + wwwPostQuest.text);
            foreach (KeyValuePair<string, string> myKey in wwwPostQuest.responseHeaders)
            {
                LogManager.Log_Error("Http header:" + myKey.Key + " Http value:" + myKey.Value);
            }
            LogManager.Log_Error("Http URL :" + wwwPostQuest.url);

            m_state = LoadState.eStateServerNotReachable;
        }
        else
        {

            string desc = wwwPostQuest.text;
            LogManager.Log_Debug("desc: " + desc);

            // Only a case-insensitive "true" leaves the state at local-file checking, which is the
            // condition for going on below. "false" and any other text mark the app as outdated.
            if (desc.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
            }
            else if (desc.Equals("false", StringComparison.OrdinalIgnoreCase))
            {
                m_state = LoadState.eStateInvalidAPP;
            }
            else
            {
                LogManager.Log_Error("App version check failure: " + desc);
                m_state = LoadState.eStateInvalidAPP;
            }
        }

        wwwPostQuest.Dispose();
        wwwPostQuest = null;

        // At this point only local-file checking continues. Every other state ends the run and
        // lets its window tell the user what happened.
        if (m_state != LoadState.eStateCheckLocalFile)
        {
            //need download newest app
            yield break;
        }

        // Hands control to the native validator. Its result comes back through `onOBBPath`,
        // `onMountFailed` or the download callbacks.
        _plugin.Call("StartXAPKVelidate");
    }

    #region Callbacks
    void onDownloadStart(string para)
    {
        // A new download sends the window back to the initial "checking" message.
        m_state = LoadState.eStateInit;
    }

    void onDownloadProgress(string para)
    {
        m_state = LoadState.eStateDownloading;

        // The payload holds speed, time left and total, joined by a fixed separator. For example,
        // "2MB/s~~~~~--~~~~~3 min~~~~~--~~~~~40MB" gives three parts. Any other count leaves the
        // previous values in place, but the state still switches to downloading.
        string[] temp = para.Split(new string[] { "~~~~~--~~~~~" }, StringSplitOptions.RemoveEmptyEntries);

        if (temp.Length == 3)
        {
            loadSpeed = temp[0];
            loadTimeLeft = temp[1];
            loadTotal = temp[2];
        }
    }

    void onDownloadStateChange(string para)
    {
        // Maps the numeric status strings sent by the native side onto window states. Some codes
        // restart the whole check instead.
        switch (para)
        {
        case "2":
        case "3":
            m_state = LoadState.eStateQuering;
            break;
        case "18":
        case "15":
        LogManager.Log_Error("FAILED_UNLICENSED");
            // After logging, the check runs again from the patch sync. If the state is still at
            // local-file checking, the guard in `StartLoadFile` makes that run stop early.
            StartCoroutine(StartLoadFile());
            break;
        case "19":
        case "16":
        LogManager.Log_Error("FAILED_FETCHING");
            StartCoroutine(StartLoadFile());
            break;
        case "9":
        case "8":
            m_state = LoadState.eStateDLPauseNeedWIFI;
            break;
        case "14":
            m_state = LoadState.eStateDLNoStorage;
            break;
        case "5":
            StartCoroutine(StartLoadFile());
            break;
        // Any code not listed above, including unknown ones, ends in the generic download-failed
        // message.
        default:
            m_state = LoadState.eStateFailed;
            break;
        }
    }

    void onPreValidate(string para)
    {
    }

    void onPostValidate(string para)
    {
        
    }
    // callback after APK CHECK  DONE with MOUNT OBB
    void onOBBPath(string para)
    {  
        // Stores the mounted package path for other code. Then it gates on device memory, which
        // Unity reports in megabytes.
        resMountPath = para;   
        // For example, a device reporting 768 goes to the low-memory warning with Quit/Play, while
        // one reporting 1024 passes at once.
        if (SystemInfo.systemMemorySize >= 900)
        {
            resCheckOK = true;
            m_state = LoadState.estatePass;
        }
        else
        {
            m_state = LoadState.eStateWarnLessMemory;
        }
    }

    // callback after APATCH CHECK  DONE with PATCH OBB
    void onPatchOBBPath(string para)
    { 
    }
    void onMountFailed(string para)
    {
        LogManager.Log_Error("mount failed");
        m_state = LoadState.eStateMountFailed;
    }

    /// <summary>
    /// A static form that other code can call without an instance. It sets the same shared state as
    /// the instance callback.
    /// </summary>
    public static void onMountFailed()
    {
        LogManager.Log_Error("mount version failed");
        m_state = LoadState.eStateMountFailed;
    }
    void onExitApp(string para)
    {
        // When the plugin exists, the native side performs the quit; otherwise Unity's own quit is
        // used.
        if (_plugin != null)
        {
            _plugin.Call("quitGame");
        }
        else
        {
            Application.Quit();
        }
    }

    #endregion

    private void OnGUI()
    {
        // Draws nothing until patch syncing is done, so the patch step's own display isn't
        // covered.
        if (PatchManager.Instance == null || !PatchManager.Instance.patchFinished)
        {
            return;
        }
        
        // Scales the fixed 260x50 layout from the size captured at creation to the current size.
        // For example, created at 1280 wide and now 1920 wide gives a horizontal scale of 1.5.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / (float)screenWidth,
            (float)Screen.height / (float)screenHeight, 1f));
        GUI.color = Color.white;

        // The window stays up in every state except `estatePass`, including the transient
        // connecting and downloading states.
        if (m_state != LoadState.estatePass)
        {
            GUILayout.Window(0, windowRect_, DrawWindow, "Crazy fairies");
        }
    }

    /// <summary>
    /// Draws the message and buttons for the current state inside the GUILayout window.
    /// </summary>
    private void DrawWindow(int _windowID)
    {
        // Every Begin here and in the button rows must be matched by an End on every path, or
        // GUILayout reports a layout mismatch.
        GUILayout.BeginHorizontal();
        GUILayout.BeginVertical();

        switch (m_state)
        {
            case LoadState.eStateInit:
            {
                GUILayout.Label("Checking resource file packages...", GUILayout.MinWidth(fWidth_));
                break;
            }
            case LoadState.eStateCheckLocalFile:
            {
                GUILayout.Label("Loading resource packages...", GUILayout.MinWidth(fWidth_));
                break;
            }
            case LoadState.eStateQuering:
            {
                GUILayout.Label("Connecting to Google Play...", GUILayout.MinWidth(fWidth_));
                break;
            }
            case LoadState.eStateDLPauseNeedWIFI:
            {
                    GUILayout.Label("Download paused because wifi is unavailable.\nDo you want to continue download using mobile network?",
                    GUILayout.MinWidth(fWidth_));
                
                    GUILayout.BeginHorizontal();

                    // Quitting also sets `estatePass`, which hides the window while the app shuts
                    // down.
                    if (GUILayout.Button("Quit", GUILayout.Width(fWidth_ * 0.5f)))
                    {
                        onExitApp(null);
                        m_state = LoadState.estatePass;
                    }

                    if (GUILayout.Button("Yes", GUILayout.Width(fWidth_ * 0.5f)))
                    {
                        if (_plugin != null)
                        {
                            // Allows the plugin to use the mobile network. The state goes back to
                            // the initial message until the next download callback arrives.
                            _plugin.Call("EnableCellar");
                        }
                        m_state = LoadState.eStateInit;
                    }
                    GUILayout.EndHorizontal();
                }
                break;
            case LoadState.eStateDLNoStorage:
            {
                    GUILayout.Label("Download paused because the external storage is full or unavailable.", GUILayout.MinWidth(fWidth_));
                    // Cancel quits but leaves the state unchanged, so the message stays drawn
                    // until the app exits.
                    if (GUILayout.Button("Cancel", GUILayout.Width(fWidth_)))
                    {
                        onExitApp(null);
                    }
                }
                break;
            case LoadState.eStateFailed:
            {
                    GUILayout.Label("Download failed, please try uninstall then reinstall again.", GUILayout.MinWidth(fWidth_));
                    if (GUILayout.Button("OK", GUILayout.Width(fWidth_)))
                    {
                        onExitApp(null);
                        m_state = LoadState.estatePass;
                    }
                }
                break;
            case LoadState.eStateMountFailed:
            {
                    GUILayout.Label("Load resource package failed!\nPlease try uninstall then reinstall again.", GUILayout.MinWidth(fWidth_));
                    if (GUILayout.Button("OK", GUILayout.Width(fWidth_)))
                    {
                        onExitApp(null);
                        m_state = LoadState.estatePass;
                    }
                }
                break;
            case LoadState.eStateInvalidAPP:
            {
                    GUILayout.Label("This is not the latest version of this app.\nPlease update from the Google Play.", GUILayout.MinWidth(fWidth_));
                    // The OK button opens the store link but does not change the state, so the
                    // message stays on screen for another try.
                    if (GUILayout.Button("OK", GUILayout.Width(fWidth_)))
                    {
                        _plugin.Call("OpenStore", APPURL);
                    }
                }
                break;
            case LoadState.eStateServerNotReachable:
            {
                    GUILayout.Label("Server is not reachable at the moment, Please check your internet connection and try again.", GUILayout.MinWidth(fWidth_));
                    if (GUILayout.Button("OK", GUILayout.Width(fWidth_)))
                    {
                        onExitApp(null);
                        m_state = LoadState.estatePass;
                    }
                }
                break;
            case LoadState.eStateDownloading:
            {
                // Shows only the time left and the total; the speed part of the progress payload
                // is stored but not displayed here.
                GUILayout.Label(string.Format("Downloading  in {0}:\n\n{1}\n", loadTimeLeft, loadTotal),
                                                GUILayout.MinWidth(fWidth_));
                break;
            }
            case LoadState.eStateWarnLessMemory:
                GUILayout.Label("Your device memory is less than 1 GB! Game might crash due to insufficient memory!\nContinue playing?",
                GUILayout.MinWidth(fWidth_));
                    GUILayout.BeginHorizontal();

                    if (GUILayout.Button("Quit", GUILayout.Width(fWidth_ * 0.5f)))
                    {
                        onExitApp(null);
                        m_state = LoadState.estatePass;

                    }

                    // The user accepts the low-memory risk: the check is marked successful and the
                    // window closes.
                    if (GUILayout.Button("Play", GUILayout.Width(fWidth_ * 0.5f)))
                    {
                        resCheckOK = true;
                        m_state = LoadState.estatePass;
                }
                    GUILayout.EndHorizontal();
                break;
            case LoadState.eStatePatchError:
            {
                GUILayout.Label("Patch process failed! Please check your internet connection and try again.",
                    GUILayout.MinWidth(fWidth_));
                if (GUILayout.Button("OK", GUILayout.Width(fWidth_)))
                {
                    onExitApp(null);
                    m_state = LoadState.estatePass;
                }
                break;
            }
            default:
                break;
        }

        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
    }

    /// <summary>
    /// Writes device, processor and graphics capabilities to the log at error level.
    /// </summary>
    private void ShowDebugInfo()
    {
        LogManager.Log_Error("operatingSystem: " + SystemInfo.operatingSystem);
        LogManager.Log_Error("processorType: " + SystemInfo.processorType);
        LogManager.Log_Error("processorCount: " + SystemInfo.processorCount);
        LogManager.Log_Error("systemMemorySize: " + SystemInfo.systemMemorySize);
        LogManager.Log_Error("graphicsMemorySize: " + SystemInfo.graphicsMemorySize);
        LogManager.Log_Error("graphicsDeviceName: " + SystemInfo.graphicsDeviceName);
        LogManager.Log_Error("graphicsDeviceVendor: " + SystemInfo.graphicsDeviceVendor);
        LogManager.Log_Error("graphicsDeviceID: " + SystemInfo.graphicsDeviceID);
        LogManager.Log_Error("graphicsDeviceVendorID: " + SystemInfo.graphicsDeviceVendorID);
        LogManager.Log_Error("graphicsDeviceVersion: " + SystemInfo.graphicsDeviceVersion);
        LogManager.Log_Error("graphicsShaderLevel: " + SystemInfo.graphicsShaderLevel);
        LogManager.Log_Error("graphicsPixelFillrate: " + SystemInfo.graphicsPixelFillrate);
        LogManager.Log_Error("supportsShadows: " + SystemInfo.supportsShadows);
        LogManager.Log_Error("supportsRenderTextures: " + SystemInfo.supportsRenderTextures);
        LogManager.Log_Error("supportsImageEffects: " + SystemInfo.supportsImageEffects);
        LogManager.Log_Error("supportedRenderTargetCount: " + SystemInfo.supportedRenderTargetCount);
        LogManager.Log_Error("deviceName: " + SystemInfo.deviceName);
        LogManager.Log_Error("deviceModel: " + SystemInfo.deviceModel);
        LogManager.Log_Error("deviceType: " + SystemInfo.deviceType);
    }
#endregion
}
