/*
 * Runs the game's start screen, from the patch check through login and on to the tutorial, battle
 * or main menu scene. Start subscribes to login, server-list, failure and patch events from
 * MenuObject and PatchManager, and OnDestroy removes the same handlers. The startup button, or the
 * back key before it is pressed, runs the patch coroutine, which then opens the manual login
 * panel, the continue panel or the first-login screen. The login paths store the static LoginType
 * and the user fields before ChargeManager.Login, and onGetServerlist reads LoginType to pick its
 * branch. mUIState records the visible screen so the back key can step back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;

public class Panel_StartNew : MonoBehaviour
{
    /// <summary>
    /// Static so that onGetServerlist, which runs later from a MenuObject event, still sees which
    /// path started the login; a value of 3 skips the server list dialog.
    /// </summary>
    public static int LoginType = 0; //0 guest, 1 regualr, 2 fb ,3 continue
    [SerializeField]
    private Transform m_HolderFire;
    [SerializeField]
    private XUIButton m_StartUpBtn;
    [SerializeField]
    private GameObject m_FirstLoginScreen;
    [SerializeField]
    private XUIButton m_GuestLoginBtn;
    [SerializeField]
    private XUIButton m_RegisterBtn;
    [SerializeField]
    private XUIButton m_ExistingUserBtn;
    [SerializeField]
    private XUIButton m_FbLoginButton;
    [SerializeField]
    private NGUITweener m_Logo;
    [SerializeField]
    private Panel_StartContinue m_StartContinue;
    [SerializeField]
    private GameObject m_LoginPanel;
    [SerializeField]
    private XUIButton m_StartBtn;
    [SerializeField]
    private NGUIInputSaved m_UserNameInput;
    [SerializeField]
    private NGUIInputSaved m_PasswordInput;
    [SerializeField]
    private NGUIInputSaved m_ServerIPInput;
    [SerializeField]
    private NGUICheckbox m_SaveSetting;
    [SerializeField]
    private XUIButton m_LoginCancelBtn;
    [SerializeField]
    private NGUILabel m_StatusText;
    [SerializeField]
    private NGUISlider m_ProgressBar;
    [SerializeField]
    private XUIButton m_RetryButton;
    [SerializeField]
    private GameObject m_StatusPanel;
    [SerializeField]
    private GameObject m_ProgressPanel;
    [SerializeField]
    private NGUITexture m_BgTexture;
    [SerializeField]
    private List<GameObject> m_FireList = new List<GameObject>();
    /// <summary>
    /// Values used here: 0 before startup (the default), 1 first-login screen, 2 login panel, 3
    /// continue panel, 5 patching; IBackDelegate has no branch for 5, so back does nothing while
    /// patching.
    /// </summary>
    private int mUIState;    
    /// <summary>
    /// Set to true by SwitchPanel when no tutorial is started; nothing in this class reads it or
    /// resets it.
    /// </summary>
    public static bool OpenWeb = false;

    private void Start()
    {
        //start
        PlayerInfomation.Instance.IsLoggedIn = false;
        // Each subscription here has a matching removal in OnDestroy, so the singletons stop
        // calling into this panel once it is destroyed.
        MenuObject.Instance.onUserLoginOK += On_LoginOK;
        MenuObject.Instance.onGetServerList += onGetServerlist;
        MenuObject.Instance.onUserLoginStatus += onLoginStatus;
        MenuObject.Instance.onConnectServerFailed += onConnectFailed;
        MenuObject.Instance.onWaitTimeOut += onWaitTimeOut;
        PatchManager.Instance.onUpdate += On_PatchUpdate;
        InputManager.Instance.Register(IBackDelegate);
        Init();
        AchievementManager.Init();
    }
    //unity destory
    private void OnDestroy()
    {
        MenuObject.Instance.onUserLoginOK -= On_LoginOK;
        MenuObject.Instance.onGetServerList -= onGetServerlist;
        MenuObject.Instance.onUserLoginStatus -= onLoginStatus;
        MenuObject.Instance.onConnectServerFailed -= onConnectFailed;
        MenuObject.Instance.onWaitTimeOut -= onWaitTimeOut;
        PatchManager.Instance.onUpdate -= On_PatchUpdate;
        InputManager.Instance.UnRegister(IBackDelegate);
        // Drops the reference to the texture that LoadBgCard loaded through Resources.Load.
        m_BgTexture.mainTexture = null;
    }

    private void Init()
    {
        m_StartBtn.AddClickDelegate(StartDelegate);
        m_StartUpBtn.AddClickDelegate(StartupDelegate);
        m_GuestLoginBtn.AddClickDelegate(GuestLoginDelegate);
        m_RegisterBtn.AddClickDelegate(RegisterDelegate);
        m_RetryButton.AddClickDelegate(RetryDelegate);
        m_FbLoginButton.AddClickDelegate(FBLoginDelegate);
        m_ExistingUserBtn.AddClickDelegate(ExistingUserDelegate);
        m_LoginCancelBtn.AddClickDelegate(CancelLoginPanelDelegate);

        // Every sub-panel starts hidden; patch() later decides which one to show.
        m_FirstLoginScreen.SetActive(false);
        m_LoginPanel.SetActive(false);
        m_StatusPanel.SetActive(false);
        m_ProgressPanel.SetActive(false);
        m_RetryButton.gameObject.SetActive(false);

        m_StartContinue.onLogOutPanel += OnLogOutContinue;
        m_StartContinue.onSubmitGame += OnSubimitContinue;

        LoadBgCard();
        StartCoroutine(LoadLogo());
        // Uses the same ShowLogin flag that makes patch() skip patching and open the manual login
        // panel.
        m_ServerIPInput.transform.parent.gameObject.SetActive(ChargeManager.Instance.ShowLogin);
    }

    /// <summary>
    /// Waits one frame (yield return null) before activating and playing the logo tween.
    /// </summary>
    IEnumerator LoadLogo()
    {
        yield return null;
        m_Logo.gameObject.SetActive(true);
        m_Logo.Play(true);
    }

    //Continue panel
    private void OnLogOutContinue()
    {
        mUIState = 1;
        m_FirstLoginScreen.SetActive(true);
        m_LoginPanel.SetActive(false);
        m_StatusPanel.SetActive(false);
        m_ProgressPanel.SetActive(false);
        m_RetryButton.gameObject.SetActive(false);
    }

    private void LoadBgCard()
    {
        string[] BGList = { "we" };
        // NGUITools.RandomRange includes its upper bound, so with one entry the range is 0 to 0
        // and index is always 0.
        int index = NGUITools.RandomRange(0, BGList.Length - 1);
        m_BgTexture.mainTexture = Resources.Load(BGList[index], typeof(Texture)) as Texture;
        CreateFire(index);
    }

    private void CreateFire(int iIndex)
    {
        // The passed index is overwritten, so m_FireList must hold at least four entries.
        iIndex = 3;
        GameObject Fire = Instantiate(m_FireList[iIndex]) as GameObject;
        Fire.transform.parent = m_HolderFire;
        // Two copies are made from the same prefab, parented under m_HolderFire at local x -517
        // and x 714, both at unit scale.
        Fire.transform.localPosition = new Vector3(-517, 0, 0);
        Fire.transform.localScale = Vector3.one;

        GameObject Fire1 = Instantiate(m_FireList[iIndex]) as GameObject;
        Fire1.transform.parent = m_HolderFire;
        Fire1.transform.localPosition = new Vector3(714, 0, 0);
        Fire1.transform.localScale = Vector3.one;
    }

    //UI Delegate
    private void StartDelegate(GameObject gObj) { OnSubmit(); }
   
    private void RegisterDelegate(GameObject obj)
    {
        PlayerInfomation.Instance.UserType = 2;
        PanelManagerCtrl.ShowDialog("Register_Dlg");
    }

    private void GuestLoginDelegate(GameObject obj)
    {
        GuestLoginDelegateFunction();
    }

    /// <summary>
    /// LoginType 0 makes onGetServerlist open the server list dialog once the login answers.
    /// </summary>
    private void GuestLoginDelegateFunction()
    {
        PlayerInfomation.Instance.UserType = 2;
        PlayerInfomation.Instance.IsGuest = true;
        ChargeManager.Instance.Login();
        LoginType = 0;
        PanelManagerCtrl.ShowWait();
        ChargeManager.Instance.PostMessage("guest");
    }
    
    /// <summary>
    /// Switches from the first-login screen to the credential panel, state 2;
    /// ICancelLoginPanelDelegate reverses it to state 1.
    /// </summary>
    private void ExistingUserDelegate(GameObject obj)
    {
        m_FirstLoginScreen.SetActive(false);
        mUIState = 2;
        m_LoginPanel.SetActive(true);
    }

    private void CancelLoginPanelDelegate(GameObject obj)
    {
        ICancelLoginPanelDelegate();

    }
    private void ICancelLoginPanelDelegate()
    {
        mUIState = 1;
        m_FirstLoginScreen.SetActive(true);
        m_LoginPanel.SetActive(false);
    }

    private void FBLoginDelegate(GameObject obj)
    {
        FBLoginDelegateFunction();
    }

    /// <summary>
    /// If the Facebook SDK is not initialized, only a failure popup is shown and no login starts.
    /// An existing Facebook session is reused directly, with its user id and access token as name
    /// and password; otherwise FB.Login asks for the listed permissions and continues in onFBLogin.
    /// </summary>
    private void FBLoginDelegateFunction()
    {
        PlayerInfomation.Instance.IsGuest = false;
        LoginType = 2;
        if (FB.IsInitialized)
        {
            if (FB.IsLoggedIn)
            {
                PlayerInfomation.Instance.UserType = 1;
                PlayerInfomation.Instance.UserName = FB.UserId;
                PlayerInfomation.Instance.Password = FB.AccessToken;
                ChargeManager.Instance.Login();
                PanelManagerCtrl.ShowWait();
            }
            else
            {
                FB.Login("email,publish_actions", (res) => { onFBLogin(res); });
            }
        }
        else
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tLoginFail"), null);
        }
    }

    /// <summary>
    /// On error this only logs, so no wait indicator or popup appears and the current screen stays;
    /// on success it does the same as the already-logged-in branch above.
    /// </summary>
    private void onFBLogin(FBResult res)
    {
        if (res.Error != null)
        {
            LogManager.Log_Error("FB Error: " + res.Error);
        }
        else
        {
            LogManager.Log_Debug(res.Text);
            PlayerInfomation.Instance.UserType = 1;
            PlayerInfomation.Instance.UserName = FB.UserId;
            PlayerInfomation.Instance.Password = FB.AccessToken;
            ChargeManager.Instance.Login();
            PanelManagerCtrl.ShowWait();
        }
    }

    private void OnSubimitContinue()
    {
        // The stored value picks the path: 0 guest, 1 or 3 credential login with LoginType 3, 2
        // Facebook; any other value does nothing, and with no stored key it falls back to a fresh
        // credential login.
        if (PlayerPrefs.HasKey(PlayerInfomation.Instance.KEY_LoginType))
        {
            int iLoginType = PlayerPrefs.GetInt(PlayerInfomation.Instance.KEY_LoginType);
            if (iLoginType == 0)
            {
                GuestLoginDelegateFunction();
            }
            else if (iLoginType == 1 || iLoginType == 3)
            {
                OnSubmitContinueFunction();
            }
            else if (iLoginType == 2)
            {
                FBLoginDelegateFunction();
            }

        }
        else
        {
            OnSubmit();
        }
    }

    private void OnSubmit()
    {
        LoginType = 1;
        RequestLogin();
    }


    /// <summary>
    /// Differs from OnSubmit only in LoginType 3, which makes onGetServerlist pick the recent
    /// server itself instead of showing the list.
    /// </summary>
    private void OnSubmitContinueFunction()
    {
        LoginType = 3;
        RequestLogin();
    }

    /// <summary>
    /// Saves the inputs only when the checkbox is ticked, then flushes PlayerPrefs and copies the
    /// fields' current text into the login data with port 7001; the continue path reads these
    /// fields too.
    /// </summary>
    private void RequestLogin()
    {
        if (m_SaveSetting.isChecked)
        {
            m_UserNameInput.Save();
            m_PasswordInput.Save();
            m_ServerIPInput.Save();
        }
        PlayerInfomation.Instance.IsGuest = false;
        PlayerPrefs.Save();
        PlayerInfomation.Instance.UserName = m_UserNameInput.text;
        PlayerInfomation.Instance.Password = m_PasswordInput.text;
        ChargeManager.Instance.ServerIP = m_ServerIPInput.text;
        ChargeManager.Instance.ServerPort = 7001;//7001
        PlayerInfomation.Instance.UserType = 2;
        ChargeManager.Instance.Login();
        PanelManagerCtrl.ShowWait();
    }

    /// <summary>
    /// Saves the inputs a second time on success if the checkbox is ticked, then leaves the start
    /// scene.
    /// </summary>
    private void On_LoginOK()
    {
        if (m_SaveSetting.isChecked)
        {
            m_UserNameInput.Save();
            m_PasswordInput.Save();
            m_ServerIPInput.Save();
        }
        SwitchPanel();
    }

    /// <summary>
    /// 튜토리얼 상황에 따라 적절한 경로로 보낸다.
    /// </summary>
    private void SwitchPanel()
    {
        // The && means StartTutorial is not called when TutorialState is 0; OpenWeb is set
        // whenever this test fails, including for state 0.
        if (PlayerInfomation.Instance.TutorialState> 0 && TutorialManager.Instance.StartTutorial(PlayerInfomation.Instance.TutorialState))
        {
            ChargeManager.Instance.PostMessage("tutor_start");
        }
        else
        {
            OpenWeb = true;
        }

        // Example: state 0 sets OpenWeb, starts tutorial 0, sets MapID 10000 and loads
        // Menu_Battle; state 2 with a tutorial that starts posts tutor_start and loads Menu_Main.
        if (PlayerInfomation.Instance.TutorialState == 0)
        {
            TutorialManager.Instance.StartTutorial(0);
            PlayerInfomation.Instance.MapID = 10000;            
            UIManager.LoadScene("Menu_Battle");//Menu_Battle
        }
        else
        {
            UIManager.LoadScene("Menu_Main");
        }
    }

    private void StartupDelegate(GameObject obj)
    {
        IStartupDelegate();
    }

    private void IStartupDelegate()
    {
        m_StartUpBtn.gameObject.SetActive(false);
        m_StatusPanel.SetActive(true);
        // Started by name, as RetryDelegate also does.
        StartCoroutine("patch");
    }


    private IEnumerator patch()
    {
        mUIState = 5;
        bool doPatch = true;
        // With ShowLogin set, patching is skipped and the manual login panel opens straight away.
        if (ChargeManager.Instance.ShowLogin)
        {
            doPatch = false;
        }

        if (doPatch)
        {
            m_StatusText.text = StringLoc.Loc("tLoginCheck");
            PatchManager.Instance.Sync();
            while (PatchManager.Instance.syncing && !PatchManager.Instance.patchError) yield return null;
            // The progress panel appears only if Sync alone did not finish the patch.
            if (!PatchManager.Instance.patchFinished) m_ProgressPanel.SetActive(true);
            // The error check comes after this loop, so it is reached only once patchFinished is
            // true.
            while (!PatchManager.Instance.patchFinished)
            {
                m_StatusText.text = StringLoc.Loc("tLoginUpdate");
                yield return new WaitForSeconds(1.0f);
            }
            if (PatchManager.Instance.patchError)
            {
                // Ends the coroutine with the retry button shown and no login screen chosen;
                // RetryDelegate starts patch() again from the top.
                onPatchError(StringLoc.Loc("tLoginPatchError"));
                yield break;
            }
        }

        m_ProgressPanel.SetActive(false);
        m_StatusPanel.SetActive(false);

        //if present server id and nickname, show the continue panel to resume game.
        if (ChargeManager.Instance.ShowLogin)
        {
            mUIState = 2;
            m_LoginPanel.SetActive(true);
        }
        else if (PlayerPrefs.HasKey("kRecentServerID") && PlayerPrefs.GetString("kRecentServerID").Length > 0
            && PlayerPrefs.HasKey("KNickName") && PlayerPrefs.GetString("KNickName").Length > 0)
        {
            LogManager.Log_Debug("kRecentServerID:" + PlayerPrefs.GetString("kRecentServerID") +"");
            ShowContunie();
        }
        else
        {
            // No stored server id and nickname, so the user picks a login method on the
            // first-login screen.
            mUIState = 1;
            m_FirstLoginScreen.SetActive(true);
        }
        yield break;
    }

    private void ShowContunie()
    {
        mUIState = 3;
        m_StartContinue.gameObject.SetActive(true);
        m_StartContinue.Hide(true);
    }

    private void RetryDelegate(GameObject obj)
    {
        // obj is the clicked retry button, hidden until a later patch error shows it again.
        obj.SetActive(false);
        StartCoroutine("patch");
    }

    private void On_PatchUpdate(int state, int complete, int max, float progress)
    {
        // Updates with a state above 0 leave the bar unchanged.
        if (state > 0) return;
        // Example: complete 4 with max 10 gives (4 + 1) / 10 = 0.5; max 0 is skipped, which avoids
        // dividing by zero.
        if (max > 0) m_ProgressBar.sliderValue = (float)(complete + 1) / max;
    }

    private void onPatchError(string status)
    {
        m_StatusText.text = status;
        m_RetryButton.gameObject.SetActive(true);
        m_ProgressPanel.SetActive(false);
    }

    private void onGetServerlist(string json)
    {
        Debug.LogError("json:"+ json + "LoginType:"+ LoginType);

        // Every login screen is closed before either branch, so the server dialog or the server
        // connection takes over.
        PanelManagerCtrl.HideWait();
        m_LoginPanel.SetActive(false);
        m_FirstLoginScreen.SetActive(false);
        m_StartContinue.HideAndCanAccect();

        if (LoginType != 3)
        {
            JSONArray serverList = JSONConvert.DeserializeArray(json);
            PanelManagerCtrl.ShowDialog("ServerList_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_ServerList>("ServerList_Dlg").Set(serverList);
        }
        else
        {
            JSONArray serverList = JSONConvert.DeserializeArray(json);

            string rStrServerID = string.Empty;
            if (PlayerPrefs.HasKey("kRecentServerID"))
                rStrServerID = PlayerPrefs.GetString("kRecentServerID");

            // Compares each server's id, as a string, with the stored recent id; if none matches,
            // the method ends with every login panel hidden and no dialog open.
            foreach (JSONObject server in serverList)
            {
                if (server["id"].ToString() == rStrServerID)
                {
                    // A wait indicator is shown again for the server connection; onConnectFailed
                    // hides it.
                    PanelManagerCtrl.ShowWait();

                    Panel_SelectServerFail.m_NickName = ServerListItem.GetRoleNickName(server);
                    PlayerInfomation.Instance.ServerName = server["name"].ToString();
                    PlayerInfomation.Instance.ServerID = server["id"].ToString();
                    // int.Parse throws if the id text is not numeric.
                    ChargeManager.Instance.SelectServer(int.Parse(server["id"].ToString()));
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Shows the status text in a popup and returns to the first-login screen; when it matches the
    /// localized maintenance text, the maintenance page under PROMO_URL is also opened.
    /// </summary>
    private void onLoginStatus(string status)
    {
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(status, null);
        ShowLogin();
        if (status == StringLoc.Loc("tLoginMaintenance"))
        {
            Browser.Open(GameEnum.PROMO_URL + "maintenance.html");
        }
    }

    private void onConnectFailed()
    {
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowDialog("SelectServerFail_Dlg");
        ShowLogin();
    }

    private void onWaitTimeOut()
    {
        ShowLogin();
    }

    /// <summary>
    /// State 0 acts like pressing startup, 3 closes the continue panel and opens the first-login
    /// screen, 1 opens the quit dialog, and 2 returns from the login panel to the first-login
    /// screen.
    /// </summary>
    private void IBackDelegate()
    {
        if (mUIState == 0)
        {
            IStartupDelegate();            
        }
        else if (mUIState == 3)
        {
            m_StartContinue.Hide(false);
            OnLogOutContinue();
        }
        else if (mUIState == 1)
        {
            PanelManagerCtrl.ShowDialog("Quit_Dlg");
        }
        else if (mUIState == 2)
        {
            ICancelLoginPanelDelegate();
        }
    }

    /// <summary>
    /// Hides every other sub-panel and the continue panel so that only the first-login screen
    /// remains; used after a failed or timed-out login.
    /// </summary>
    public void ShowLogin()
    {
        m_FirstLoginScreen.SetActive(true);
        m_LoginPanel.SetActive(false);
        m_StatusPanel.SetActive(false);
        m_ProgressPanel.SetActive(false);
        m_RetryButton.gameObject.SetActive(false);
        m_StartContinue.Hide(false);
    }
}
