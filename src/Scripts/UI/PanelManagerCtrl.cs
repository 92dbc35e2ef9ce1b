/*
 * Keeps full-screen panels and overlay dialogs in two pools keyed by prefab name, with a stack of
 * panel names as navigation history whose top is the current panel. BringIn fetches the target,
 * parks it off-screen and runs a coroutine that can show a transition dialog, wait for
 * switchReady, release the current panel, place the new one, broadcast OnStart and push its name.
 * Navigation and the Destroy methods release through panelToRemove and removeAfterDismiss, which
 * pick the pool by the "_Panel" suffix. The static helpers reach the pools through Instance, so
 * Awake must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 管理ui界面，窗口界面与对话框
/// </summary>
public class PanelManagerCtrl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. Until then the getter logs an error and returns null, and the static helpers
    /// that dereference it then fail.
    /// </summary>
    private static PanelManagerCtrl m_Instance;
    public static PanelManagerCtrl Instance
    {
        get
        {
            if(m_Instance == null)
            {
                Debug.LogError("Singleton has not yet been instantiated.");
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// Panel and dialog prefabs are registered under their names in the two pools at Awake. GetObj
    /// loads names not listed here from Resources on first use.
    /// </summary>
    public GameObject[] m_MenuPanels;
    public GameObject[] m_MenuDialogs;
    public GameObject m_BGObject;

    private PanelPooler<MonoBehaviour> panelPool;
    private PanelPooler<MonoBehaviour> dialogPool;
    /// <summary>
    /// Panel names in navigation order, with the current panel on top. BringIn leaves the previous
    /// name below the new one even after releasing that panel, so MoveBack can rebuild it.
    /// </summary>
    private Stack<string> panelStack;
    private static float UIWaitPanelTime = 0.5f;
    /// <summary>
    /// Set by every ShowWait overload; HideWait only releases the wait dialog while this is true.
    /// </summary>
    private static bool isWaiting = false;
    private static bool isLoading = false;
    /// <summary>
    /// The panel BringIn is placing, and the local position it moves to. They are held between
    /// BringIn and its coroutine, and bringInPos is reset to zero on each BringIn.
    /// </summary>
    private GameObject npanel;
    private Vector3 bringInPos;

    public string CurPanelName{ get; private set; }

    /// <summary>
    /// BringInCoroutine yields each frame until this becomes true and then resets it; this class
    /// itself only ever sets it to false.
    /// </summary>
    public static bool switchReady = false;
    public static string cachedPanel = string.Empty;
    /// <summary>
    /// Names waiting to be released; removeAfterDismiss empties it on each call.
    /// </summary>
    private Stack<string> panelToRemove = new Stack<string>();
    /// <summary>
    /// Name read by the tween-finished callback. Each DestroyTweenDialog call overwrites it, so
    /// only the latest name is kept.
    /// </summary>
    private string tmpPanelName = string.Empty;
    // Use this for initialization
    void Awake()
    {
        m_Instance = this;
        Transform t = gameObject.transform;
        while (t.parent != null)
        {
            t = t.parent;
        }

        // objMax is set before objMin because each setter clamps against the other. From the
        // defaults 3 and 1, max becomes 6 and then min 3 fits; if min 4 were set first, it would
        // be clamped to the old max of 3.
        panelPool = new PanelPooler<MonoBehaviour>(gameObject);
        panelPool.init(m_MenuPanels);
        panelPool.objMax = 6;
        panelPool.objMin = 3;

        dialogPool = new PanelPooler<MonoBehaviour>(gameObject);
        dialogPool.init(m_MenuDialogs);
        dialogPool.objMax = 6;
        dialogPool.objMin = 3;

        panelStack = new Stack<string>();
    }

    // Use this for initialization
    void Start()
    {
        // Lets any component on this object run OnUISceneLoad once the pools exist; it is not an
        // error if none does.
        SendMessage("OnUISceneLoad", SendMessageOptions.DontRequireReceiver);
    }

    public static MonoBehaviour GetPanel(string panelName)
    {
        return Instance.panelPool.GetObj(panelName);
    }
    /// <summary>
    /// Unlike GetPanel, this uses GetInstance, which has no Resources fallback, so the name must
    /// already be registered.
    /// </summary>
    public static T GetPanelComponent<T>(string panelName) where T : Component
    {
        return Instance.panelPool.GetInstance(panelName).GetComponent<T>();
    }

    public static MonoBehaviour GetDialog(string diaName)
    {
        return Instance.dialogPool.GetObj(diaName);
    }
    public static T GetDialogComponent<T>(string diaName) where T : Component
    {
        return Instance.dialogPool.GetInstance(diaName).GetComponent<T>();
    }

    /// <summary>
    /// Destroys every live panel and dialog and empties the history. The prefab registrations are
    /// kept, so the panels and dialogs can be instantiated again.
    /// </summary>
    public static void ClearAll()
    {
        LogManager.Log_Info("Clear all");
        Instance.panelPool.Clear();
        Instance.dialogPool.Clear();
        Instance.panelStack.Clear();
    }

    /// <summary>
    /// Goes through GetObj, so reading this recreates the top panel if it was released and marks it
    /// most recently used.
    /// </summary>
    public static MonoBehaviour CurrentPanel
    {
        get
        {
            if(Instance.panelStack.Count > 0)
            return Instance.panelPool.GetObj(Instance.panelStack.Peek());
            return null;
        }
    }

    /// <summary>
    /// Ignores a request for the panel already on top. The check compares instance names, which the
    /// pool sets to the key. CurPanelName changes at once, while the stack push waits for the
    /// coroutine.
    /// </summary>
    public static void BringIn(string panelName, SwitchType type)
    {
        // bring up the same panel confuses GUI.
        if(CurrentPanel != null && panelName == CurrentPanel.name)
        {
            LogManager.Log_Warn("Bring in the same panel twice is not allowed!");
            return;
        }

        CameraTool.Lock(true);

        // prepare to bring in a panel
        Instance.npanel = Instance.panelPool.GetObj(panelName).gameObject;
        Instance.bringInPos = Vector3.zero;
        // Placed 3000 units down so the panel stays out of view until the coroutine moves it to
        // bringInPos; the camera stays locked until then.
        Instance.npanel.transform.localPosition = Vector3.down * 3000f;
        Instance.StartCoroutine(Instance.BringInCoroutine(panelName, type));
        Instance.CurPanelName = panelName;
        // The server only gets the first 10 characters, e.g. "Inventory_Panel" becomes
        // "Inventory_".
        if (panelName.Length > 10)
			panelName = panelName.Substring (0, 10);
        CS_Main.Instance.g_commModule.SendMessage(ProtocolGame_SendRequest.PushNewUI(panelName));

    }

    /// <summary>
    /// Fade and Move show a transition dialog and wait for switchReady. They then release the
    /// current top panel, place the new one, and pause 0.5 or 0.3 seconds. Any other type skips the
    /// dialog and waits one frame. The old name is peeked, not popped, so it stays in panelStack
    /// under the new one. Only after all of this does the new panel get OnStart and join the stack,
    /// and the camera unlocks.
    /// </summary>
    IEnumerator BringInCoroutine(string panelName, SwitchType type)
    {
        NGUICamera.selectedObject = null;
        if(type == SwitchType.Fade)
        {
            ShowDialog("PanelSwitch_Dlg");
            while(!switchReady)
                yield return null;
            switchReady = false;

            // remove current panel
            if (CurrentPanel != null && Instance.panelStack.Count > 0)
            {
                var last = Instance.panelStack.Peek();
                Instance.panelToRemove.Push(last);
                Instance.removeAfterDismiss();
            }

            // reset the position
            npanel.transform.localPosition = bringInPos;
            yield return new WaitForSeconds(UIWaitPanelTime);
        }
        else if(type == SwitchType.Move)
        {
            ShowDialog("PanelSwitchM_Dlg");
            while(!switchReady)
                yield return null;
            switchReady = false;

            // remove current panel
            if (CurrentPanel != null && Instance.panelStack.Count > 0)
            {
                var last = Instance.panelStack.Peek();
                Instance.panelToRemove.Push(last);
                Instance.removeAfterDismiss();
            }

            // reset the position
            npanel.transform.localPosition = bringInPos;
            yield return new WaitForSeconds(0.3f);
        }
        else
        {
            if (CurrentPanel != null && Instance.panelStack.Count > 0)
            {
                var last = Instance.panelStack.Peek();
                Instance.panelToRemove.Push(last);
                Instance.removeAfterDismiss();
            }
            npanel.transform.localPosition = bringInPos;
            yield return null;
        }
        LogManager.Log_Info("Bring In: " + panelName + "npanel:" + npanel);

        if (Instance.npanel != null)
        {
            Instance.npanel.BroadcastMessage("OnStart", SendMessageOptions.DontRequireReceiver);
            Instance.npanel = null;
        }
        Instance.panelStack.Push(panelName);

        CameraTool.Lock(false);
        yield return null;
    }

    /// <summary>
    /// Swaps the top of the stack without a transition. The old top is popped and released, so
    /// MoveBack cannot return to it, and the new name is pushed. It sends no OnStart, does not lock
    /// the camera, does not notify the server, and sets the world position rather than the local
    /// one.
    /// </summary>
    public static void Replace(string panelName)
    {
        NGUICamera.selectedObject = null;
        var ncPanel = Instance.panelPool.GetObj(panelName);
        if (ncPanel != null)
        {
            LogManager.Log_Info("Bring In: " + panelName);
            if (Instance.panelStack.Count > 0)
            {
                var lastPanel = GetPanel(Instance.panelStack.Pop());
                Instance.panelToRemove.Push(lastPanel.name);
                Instance.removeAfterDismiss();
            }
            Instance.panelStack.Push(panelName);
            // reset the position
            ncPanel.transform.position = Vector3.zero;
        }
        else
        {
            LogManager.Log_Error("Bring in " + panelName + " failed, obj not found!");
        }
    }

    /// <summary>
    /// Pops and releases the top panel, then shows the new top again. GetPanel recreates that panel
    /// if BringIn had released it. For example, after BringIn(A) and then BringIn(B), the stack is
    /// [A, B] with only B alive; MoveBack destroys B, rebuilds A, moves it to bringInPos and
    /// broadcasts OnStart. With one entry it only empties the stack, and with none it does nothing.
    /// </summary>
    public static void MoveBack()
    {
        NGUICamera.selectedObject = null;
        var curPanel = Instance.panelStack.Count > 0 ? Instance.panelStack.Peek() : string.Empty;
        LogManager.Log_Info("MoveBack. Current: " + curPanel);
        if (Instance.panelStack.Count > 0)
        {
            var lastPanel = GetPanel(Instance.panelStack.Pop());
            Instance.panelToRemove.Push(lastPanel.gameObject.name);
            Instance.removeAfterDismiss();
            if (Instance.panelStack.Count > 0)
            {
                var panel = GetPanel(Instance.panelStack.Peek());
                panel.transform.localPosition = Instance.bringInPos;
                panel.BroadcastMessage("OnStart", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// The dialog is created or reused at once, but its z position and OnStart come a frame later.
    /// Names starting with "Popup" or "Wait" are not reported to the server; all others are cut to
    /// 10 characters first.
    /// </summary>
    public static void ShowDialog(string diaName)
    {
        NGUICamera.selectedObject = null;
        var dlg = Instance.dialogPool.GetObj(diaName).gameObject;
        Instance.StartCoroutine(Instance.ShowDialogCoroutine(dlg));
        LogManager.Log_Info("Bring In: " + diaName);
        if (diaName.StartsWith("Popup") || diaName.StartsWith("Wait"))
            return;
        if (diaName.Length > 10)
			diaName = diaName.Substring (0, 10);
        CS_Main.Instance.g_commModule.SendMessage(ProtocolGame_SendRequest.PushNewUI(diaName));
    }

    /// <summary>
    /// Moves the dialog along z by the number of live dialog instances, this one included. For
    /// example, with 2 live it becomes -100 - 2*50 = -200.
    /// </summary>
    IEnumerator ShowDialogCoroutine(GameObject dlg)
    {
        yield return null;
        if (dlg != null)
        {
            int n = dialogPool.poolSize;
            Vector3 pos = dlg.transform.localPosition;
            pos.z = -100 - n * 50;
            dlg.transform.localPosition = pos;
            dlg.BroadcastMessage("OnStart", SendMessageOptions.DontRequireReceiver);
        }
    }
	    
	/// <summary>
	/// The pool is chosen by suffix in removeAfterDismiss, not by this method, so a name ending in
	/// "_Panel" would be released from the panel pool.
	/// </summary>
	public static void DestroyDialog(string diaName)
    {
        NGUICamera.selectedObject = null;
        var dlg = Instance.dialogPool.GetObj(diaName);
        Instance.panelToRemove.Push(diaName);
        Instance.removeAfterDismiss();
        
    }

    /// <summary>
    /// Releases the instance without touching panelStack, so the name stays in the history and
    /// MoveBack can recreate it.
    /// </summary>
    public static void DestroyPanel(string panelName)
    {
        NGUICamera.selectedObject = null;
        var panel = Instance.panelPool.GetObj(panelName);
        Instance.panelToRemove.Push(panelName);
        Instance.removeAfterDismiss();

    }

    /// <summary>
    /// Empties panelToRemove newest first. Names ending in "_Panel" are released from the panel
    /// pool and all others from the dialog pool; the instances are destroyed but stay registered.
    /// </summary>
    private void removeAfterDismiss()
    {
        while(panelToRemove.Count > 0)
        {
            var q = panelToRemove.Pop();
            LogManager.Log_Debug("Removing UI : " + q);
            if(q.EndsWith("_Panel"))
                panelPool.ReleaseObj(q);
            else
                dialogPool.ReleaseObj(q);
        }
    }

    /// <summary>
    /// Wait / Popup panels
    /// </summary>
    public static void ShowWait()
	{
        // Uses the default delay UIWaitPanelTime, the localized "tWaiting" text and a timeout of
        // 30.
        ShowWait(UIWaitPanelTime, StringLoc.Loc("tWaiting"), 30);
	}

	/// <summary>
	/// Shows the wait. with custom delay time
	/// </summary>
	/// <param name="_DelayTime">_ delay time.</param>
	public static void ShowWait(float _DelayTime){
        ShowWait(_DelayTime, StringLoc.Loc("tWaiting"), 30);
    }

    /// <summary>
    /// Same as the three-argument overload, but with UIWaitPanelTime as the delay.
    /// </summary>
    public static void ShowWait(string text, int timeout)
    {
        ShowDialog("Wait_Dlg");
        GetDialogComponent<GUI_Wait>("Wait_Dlg").Set(text, timeout, UIWaitPanelTime, null);

        isWaiting = true;
    }

    /// <summary>
    /// A second call while Wait_Dlg is open reuses the same instance, and a single HideWait removes
    /// it.
    /// </summary>
    public static void ShowWait(float _DelayTime, string text, int timeout)
	{
        ShowDialog("Wait_Dlg");
        GetDialogComponent<GUI_Wait>("Wait_Dlg").Set(text, timeout, _DelayTime, null);

		isWaiting = true;
	}

    public static void ShowWait(PopUpEndEvent funCallback)
    {
        ShowDialog("Wait_Dlg");
        GetDialogComponent<GUI_Wait>("Wait_Dlg").Set(StringLoc.Loc("tWaiting"), 30, UIWaitPanelTime, funCallback);

        isWaiting = true;
    }

    /// <summary>
    /// Does nothing unless a ShowWait call set isWaiting, so a second call in a row releases
    /// nothing.
    /// </summary>
    public static void HideWait()
	{
		if(isWaiting)
		{
            DestroyDialog("Wait_Dlg");
            isWaiting = false;
		}
	}
	
	public static void ShowConfirm(string text, PopUpEndEvent fun)
	{
		ShowConfirm(text, StringLoc.Loc("OK"), StringLoc.Loc("Cancel"), fun);
	}
    
    public static void ShowConfirmAuto(PopUpEndEvent fun)
    {
        ShowDialog("PopupAuto_Dlg");
        var ui_popup_cs = GetDialogComponent<GUI_PopUp>("PopupAuto_Dlg");
        ui_popup_cs.Show(fun);
    }

    /// <summary>
    /// The dialog is shown before its component is looked up. GetDialogComponent goes through
    /// GetInstance, which cannot load from Resources, while ShowDialog's GetObj can load and
    /// register the prefab.
    /// </summary>
    public static void ShowConfirm(string text, string OKText, string cancelText, PopUpEndEvent fun)
    {
        ShowDialog("Popup_Dlg");
        var ui_popup_cs = GetDialogComponent<GUI_PopUp>("Popup_Dlg");
        ui_popup_cs.SetContentText(text);
        ui_popup_cs.SetOkText(OKText);
        ui_popup_cs.SetCancelText(cancelText);
        ui_popup_cs.Show(fun);
    }

    /// <summary>
    /// Shows PopupWait_Dlg with the text, a Cancel label and the timeout handed to GUI_PopUpWait.
    /// </summary>
    public static void ShowWaitingConfirm(string text, int timeout, PopUpEndEvent fun)
    {
        ShowDialog("PopupWait_Dlg");
        var ui_popup_cs = GetDialogComponent<GUI_PopUpWait>("PopupWait_Dlg");
        ui_popup_cs.SetContentText(text);
        ui_popup_cs.SetCancelText(StringLoc.Loc("Cancel"));
        ui_popup_cs.Set(StringLoc.Loc("Cancel"), timeout);
        ui_popup_cs.Show(fun);
    }

    public static void ShowItemTips(int id, PopUpEndEvent fun)
    {
        ShowDialog("ItemTips_Dlg");
    }

    /// <summary>
    /// Uses the localized OK label, and fun defaults to null.
    /// </summary>
    public static void ShowPopup(string text, PopUpEndEvent fun = null)
    {
        ShowPopup(text, StringLoc.Loc("OK"), fun);
    }

    public static void ShowPopup(string text, string OKText, PopUpEndEvent fun)
    {
        ShowDialog("PopupS_Dlg");
        var ui_popup_cs = GetDialogComponent<GUI_PopUp>("PopupS_Dlg");
        ui_popup_cs.SetContentText(text);
        ui_popup_cs.SetOkText(OKText);
        ui_popup_cs.Show(fun);
    }

    public static void DestroyTweenDialog(string _Name, TweenScale _Tween)
    {
        Instance.tmpPanelName = _Name;
        Instance.StartCoroutine(Instance.DestroyTweenDialogCoroutine(_Name,_Tween));
    }

    /// <summary>
    /// 销毁转换界面
    /// </summary>
    IEnumerator DestroyTweenDialogCoroutine(string _Name, TweenScale _Tween)
    {
        // Waits a frame under a camera lock, then plays the tween backwards over 0.2 seconds and
        // destroys the dialog when it finishes. Without a tween, the dialog is destroyed at once.
        // The lock is lifted right after the tween starts, not when it ends.
        CameraTool.Lock(true); 
        yield return null;
        if (_Tween != null)
        {
            _Tween.duration = 0.2f;
            _Tween.Play(false);
            _Tween.onFinished += onFinishedDestroyDlg;
        }
        else
        {
            DestroyDialog(_Name);
        }
        CameraTool.Lock(false); 
    }
    private void onFinishedDestroyDlg(NGUITweener _Tween)
    {
        DestroyDialog(tmpPanelName);
    }


    #region helper genericPooler
    /// <summary>
    /// One pool entry: the prefab, its live instance and that instance's ObjType component, plus a
    /// counter raised on each fetch. Deinit destroys the instance and resets the rest but keeps the
    /// prefab, so the entry can be instantiated again.
    /// </summary>
    private class PanelData<ObjType> where ObjType : MonoBehaviour
    {
        public GameObject prefab;
        public GameObject instance;
        public ObjType obj;
        public int rc;
        public void Init(GameObject objPrefab)
        {
            prefab = objPrefab;
            obj = null;
            instance = null;
            rc = 0;
        }
        public void Deinit()
        {
            if(instance != null)
            {
                Destroy(instance);
            }
            rc = 0;
            instance = null;
            obj = null;
        }
    }

    /// <summary>
    /// Keeps at most one instance per registered name, parented under root. genSeq lists names with
    /// a live instance from least to most recently fetched; when creating a new instance finds
    /// poolMax already live, Drain destroys the oldest first.
    /// </summary>
    class PanelPooler<ObjType> where ObjType : MonoBehaviour
    {
        public GameObject root;

        private int poolMax = 3;
        private int poolMin = 1;

        private Dictionary<string, PanelData<ObjType>> pool;
        private List<string> genSeq;

        public PanelPooler(GameObject poolerRoot)
        {
            root = poolerRoot;
        }

        /// <summary>
        /// Never set below poolMin; a smaller value becomes poolMin.
        /// </summary>
        public int objMax
        {
            get
            {
                return poolMax;
            }
            set
            {
                if(value > poolMin)
                    poolMax = value;
                else
                    poolMax = poolMin;
            }
        }

        /// <summary>
        /// Never set above poolMax; a larger value becomes poolMax.
        /// </summary>
        public int objMin
        {
            get
            {
                return poolMin;
            }
            set
            {
                if(value > poolMax) 
                    poolMin = poolMax;
                else
                    poolMin = value;
            }
        }
        public int poolSize { get{ return genSeq.Count; } }

        /// <summary>
        /// Registers each non-null prefab under its GameObject name; Dictionary.Add throws if a
        /// name is already registered. The return value is always true.
        /// </summary>
        public bool init(GameObject[] panelPrefabs)
        {
            if (pool == null)
            {
                pool = new Dictionary<string, PanelData<ObjType>>();
            }
            if (genSeq == null)
            {
                genSeq = new List<string>();
            }
            int i = 0, n = panelPrefabs.Length;
            while (i < n)
            {
                if (panelPrefabs[i] != null)
                {
                    var pd = new PanelData<ObjType>();
                    pd.Init(panelPrefabs[i]);
                    pool.Add(panelPrefabs[i].name, pd);
                }
                i = i + 1;
            }
            return true;
        }

        /// <summary>
        /// Destroys every instance and empties genSeq, keeping the registrations, then forces a
        /// garbage collection.
        /// </summary>
        public void Clear()
        {
            var keylist = new List<string>(pool.Keys);
            foreach(string k in keylist)
                pool[k].Deinit();
            genSeq.Clear();
            GC.Collect();
        }

        /// <summary>
        /// The callers here only call this once at least poolMax instances are live. It then
        /// destroys the oldest until poolMin remain: with max 6, min 3 and six live, the three
        /// oldest go, and the new instance makes four.
        /// </summary>
        private void Drain()
        {
            LogManager.Log_Debug("Drain start");
            int i = 0, n = (genSeq.Count >= poolMax) ? (genSeq.Count - poolMin) : (1);
            while(i < n)
            {
                var key = genSeq[i];
                pool[key].Deinit();
                i++;
            }
            genSeq.RemoveRange(0, i);
        }

        /// <summary>
        /// Same lookup and instantiation as GetObj, but it returns the GameObject and has no
        /// Resources fallback; an unregistered name is only logged.
        /// </summary>
        public GameObject GetInstance(string panelName)
        {
            PanelData<ObjType> pd = new PanelData<ObjType>();
            if (pool.TryGetValue(panelName, out pd))
            {
                if(pd.instance == null)
                {
                    // instantiate and set up the new one
                    if(poolSize >= poolMax)
                    {
                        Drain();
                    }

                    pd.instance = Instantiate(pd.prefab) as GameObject;
                    if (pd.instance)
                    {
                        genSeq.Add(panelName);
                        pd.instance.name = panelName;
                        var ts = pd.instance.transform;
                        ts.parent = root.transform;
                        ts.localScale = Vector3.one;
                        pd.instance.layer = root.layer;
                        pd.obj = pd.instance.GetComponent<ObjType>();
                        pd.rc++;
                        pool[panelName] = pd;
                    }
                }
                else
                {
                    // shift the genSeq array
                    pd.rc++;
                    // A reused instance moves to the end of genSeq, making it the last one Drain
                    // destroys.
                    int idx = genSeq.FindIndex(
                        delegate(string s){
                        return s == panelName;
                    });
                    if(idx >= 0)
                        genSeq.RemoveAt(idx);
                    genSeq.Add(panelName);
                }
            }
            else
            {
                LogManager.Log_Error("Pool object not found: " + panelName);
            }

            return pd.instance;
        }

        public ObjType GetObj(string panelName)
        {
        	PanelData<ObjType> pd = new PanelData<ObjType>();
            if (pool.TryGetValue(panelName, out pd))
            {
                if(pd.instance == null)
                {
                    // instantiate and set up the new one
                    if(poolSize >= poolMax)
                        Drain();

                    pd.instance = Instantiate(pd.prefab) as GameObject;
                    if (pd.instance)
                    {
                        genSeq.Add(panelName);
                        // The instance is named after its key, which the stack code relies on to
                        // match instances to names. It is parented to root with unit scale and
                        // root's layer.
                        pd.instance.name = panelName;
                        var ts = pd.instance.transform;
                        ts.parent = root.transform;
                        ts.localScale = Vector3.one;
                        pd.instance.layer = root.layer;
                        pd.obj = pd.instance.GetComponent<ObjType>();
                        pd.rc++;
                        pool[panelName] = pd;
                    }
                }
                else
                {
                    // shift the genSeq array
                    pd.rc++;
                    int idx = genSeq.FindIndex(
                        delegate(string s){
                        return s == panelName;
                    });
                    if(idx >= 0)
                        genSeq.RemoveAt(idx);
                    genSeq.Add(panelName);
                }
            }
            else
            {
                // try to find it in Resource
                string prefix = "PanelSub/";
                // An unregistered name is loaded from Resources: "_Panel" names from "Panels/",
                // others from "PanelSub/", e.g. "Shop_Dlg" from "PanelSub/Shop_Dlg". The prefab is
                // then registered and GetObj runs once more, now taking the registered path.
                if(panelName.EndsWith("_Panel"))
                    prefix = "Panels/";
                var root = Resources.Load(prefix + panelName) as GameObject;
                if(root != null)
                {
                    var d = new PanelData<ObjType>();
                    d.Init(root);
                    pool.Add(panelName, d);
                    return GetObj(panelName);
                }
                LogManager.Log_Error("Pool object not found: " + panelName);
                return null;
            }

            return pd.obj;
        }

        /// <summary>
        /// Destroys the instance and drops the name from genSeq but keeps the registration, so a
        /// later fetch instantiates it again; unknown names only log a warning.
        /// </summary>
        public void ReleaseObj(string panelName)
        {
            PanelData<ObjType> pd = new PanelData<ObjType>();
            if (pool.TryGetValue(panelName, out pd))
            {
                pool[panelName].Deinit();
                genSeq.Remove(panelName);
            }
            else
            {
                LogManager.Log_Warn("Pool object not found or already released: " + panelName);
            }
        }
    }

    #endregion
}
