/*
 * Drives login, server selection and purchase requests for a build hosted in a web page: the page
 * pushes session data in through WebMessage, and the client calls page functions through
 * Application.ExternalCall. Login waits for the page's login message, then fetches the server list
 * from the API address the page supplied. SelectServer then asks the API for the chosen server's
 * host and port and connects the comm module to it. The token, API address and selected server id
 * are fields shared by these coroutines, LoginServer and Charge. PostMessage reports analytics
 * events to Adjust and, while an FB session is active, actions to Teak.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class ChargeWebPlayer : ChargeHandler
{
    private string LOGIN_URL = string.Empty;
    private const string GETAPI_URL = "http://api.game.example/get_api_address.php";
    public const string KEY_GuestAccount = "KEY_GuestAccount";
    /// <summary>
    /// Session token from the page's login message; while it is still empty, LoginServer asks the
    /// server for a token instead of logging in.
    /// </summary>
    private string m_Token = string.Empty;
    /// <summary>
    /// Base address for server_list.php and message.php, taken from the page's login message.
    /// </summary>
    private string m_APIUrl = string.Empty;
    /// <summary>
    /// Set by WebMessage on a login message; getserverCoroutine polls it every frame before posting
    /// to the API.
    /// </summary>
    private bool m_GetMsg = false;
    /// <summary>
    /// Selected server id; -1 after Login until SelectServer sets it, then sent with the login
    /// request and with select_gold.
    /// </summary>
    private int m_ServerID = -1;
    private int m_ChargeID = 0;

    public override string DefaultNickName
    {
        get { return string.Empty; }
    }

    public override bool ShowLogin
    {
        // Always false, so Login takes the coroutine path through the page and API rather than
        // connecting directly.
        get { return false; }  
    }

    public override string CurrencyName
    {
        get { return GameEnum.CurrencyName; }
    }

    public override string LoginURL
    {
        get { return LOGIN_URL; }
    }

    public override void Init()
    {
        // Subscribes onLoginOK so InitPost runs after a successful user login.
        MenuObject.Instance.onUserLoginOK += onLoginOK;
        // FB.ActivateApp runs only from the init callback, once FB.Init has completed.
        FB.Init(delegate()
        {
            FB.ActivateApp();
        });
    }

    public override void ReConnect()
    {
        // Reconnects to the host and port last stored on ChargeManager, such as by Links.
        CS_Main.Instance.g_commModule.Connect(ChargeManager.Instance.ServerIP, ChargeManager.Instance.ServerPort);
    }
    public override void Login()
    {
        // Clears the previous selection so the next server list response does not start
        // loginCoroutine for an old server.
        m_ServerID = -1;

        if (!ShowLogin)
        {
            // Reset before the coroutine starts so it waits for a new login message from the page.
            m_GetMsg = false;
            ChargeManager.Instance.StartCoroutine(getserverCoroutine());
        }
        else
        {
            CS_Main.Instance.g_commModule.Connect(ChargeManager.Instance.ServerIP, ChargeManager.Instance.ServerPort);
        }
    }

    private IEnumerator getserverCoroutine()
    {
        // After notifying the page, the coroutine yields each frame until WebMessage sets m_GetMsg
        // from a login message.
        Application.ExternalCall("load_player_done");
        yield return 0;
        while (!m_GetMsg)
        {
            yield return 0;
        }

        // Posts uid, type and token to the server list page; a transport error reports a failed
        // connection, otherwise the body goes to parseServerList.
        WWWForm form = new WWWForm();
        form.AddField("uid", PlayerInfomation.Instance.UserID);
        form.AddField("type", PlayerInfomation.Instance.UserType.ToString());
        form.AddField("token", m_Token);
        WWW wwwGetQuest = new WWW(m_APIUrl + "/server_list.php", form);

        yield return wwwGetQuest;

        if (wwwGetQuest.error != null)
        {
            LogManager.Log_Error("API2 Error: " + wwwGetQuest.error);
            MenuObject.Instance.On_ConnectServerFailed();
        }
        else
        {
            parseServerList(wwwGetQuest.text);

        }
    }

    /// <summary>
    /// Branches on the JSON state field. On success, if a server is already selected and its id
    /// appears in the list, login to it starts, and the raw server array goes to the menu either
    /// way. The listed failure states show matching localized messages, and any other state shows
    /// the maintenance text. Any exception while parsing reports a failed connection.
    /// </summary>
    void parseServerList(string desc)
    {

        try
        {
            LogManager.Log_Error(desc);
            var date = JSONConvert.DeserializeObject(desc);

            if (date["state"].ToString() == "success")
            {
                if (m_ServerID > 0)
                {
                    JSONArray json_array = JSONConvert.DeserializeArray(date["server"].ToString());
                    foreach (JSONObject json in json_array)
                    {
                        // Ids are compared as text, so a JSON id of 3 matches m_ServerID 3.
                        if (json["id"].ToString() == m_ServerID.ToString())
                        {
                            ChargeManager.Instance.StartCoroutine(loginCoroutine());
                            break;
                        }
                    }
                }
                MenuObject.Instance.On_GetServerList(date["server"].ToString());
            }
            else if (date["state"].ToString() == "no_account")
            {
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailAccount"));
            }
            else if (date["state"].ToString() == "password_error")
            {
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailPwd"));
            }
            else if (date["state"].ToString() == "block_user")
            {
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailBlock"));
            }
            else if (date["state"].ToString() == "validate_failed")
            {
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailAccount"));
            }
            else
            {
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginMaintenance"));
            }

        }
        catch
        {
            MenuObject.Instance.On_ConnectServerFailed();
        }
    }
    /// <summary>
    /// Stores the chosen server for the login request and for later select_gold calls.
    /// </summary>
    public override void SelectServer(int id)
    {
        m_ServerID = id;
        ChargeManager.Instance.StartCoroutine(loginCoroutine());
    }

    private IEnumerator loginCoroutine()
    {
        // Asks message.php for the chosen server's address; the response body is handed to Links
        // as host:port text.
        WWWForm form = new WWWForm();
        form.AddField("uid", PlayerInfomation.Instance.UserID.ToString());
        form.AddField("type", PlayerInfomation.Instance.UserType.ToString());
        form.AddField("token", m_Token);
        form.AddField("server", m_ServerID.ToString());
        WWW wwwGetQuest = new WWW(m_APIUrl + "/message.php", form);

        yield return wwwGetQuest;

        if (wwwGetQuest.error != null)
        {
            LogManager.Log_Error("login Error: " + wwwGetQuest.error);
            MenuObject.Instance.On_ConnectServerFailed();
        }
        else
        {
            string desc = wwwGetQuest.text;
            Links(desc);

        }
    }

    /// <summary>
    /// The literal Timeout counts as failure. Otherwise the text must split on ':' into exactly two
    /// parts; for example, host:7000 stores host and port 7000 on ChargeManager, then connects.
    /// Text with no colon or several colons fails. The port text must parse as a short.
    /// </summary>
    void Links(string a_ipandprot)
    {
        LogManager.Log_Info("Ip and port: " + a_ipandprot);
        if (a_ipandprot == "Timeout")
        {

            MenuObject.Instance.On_ConnectServerFailed();
        }
        else
        {
            string[] str_Sep = a_ipandprot.Split(':');

            if (str_Sep.Length == 2)
            {
                LogManager.Log_Info("ipandport" + str_Sep[0] + ":" + str_Sep[1]);
                ChargeManager.Instance.ServerIP = str_Sep[0];
                ChargeManager.Instance.ServerPort = short.Parse(str_Sep[1]);
                CS_Main.Instance.g_commModule.Connect(ChargeManager.Instance.ServerIP, ChargeManager.Instance.ServerPort);
            }
            else
            {
                MenuObject.Instance.On_ConnectServerFailed();
                LogManager.Log_Error("Could not connect to the server: " + a_ipandprot);
            }
        }


    }

    /// <summary>
    /// Without a token, sends a token request by user name and type. With a token, stores it as
    /// LoginToken and sends the login request.
    /// </summary>
    public override void LoginServer()
    {
        string userId = PlayerInfomation.Instance.UserID.ToString();
        if (m_Token == string.Empty)
        {
            CS_Main.Instance.g_commModule.SendMessage(ProtocolGame_SendRequest.RequestToken(
                            PlayerInfomation.Instance.UserName,
                            PlayerInfomation.Instance.UserType));
        }
        else
        {
            int CheckSum = 0;

            // The checksum flag is 0 on iPhone players and 1 on every other platform.
            if (Application.platform != RuntimePlatform.IPhonePlayer)
            {
                CheckSum = 1;
            }


            PlayerInfomation.Instance.LoginToken = m_Token;
            CS_Main.Instance.g_commModule.SendMessage(ProtocolGame_SendRequest.UserLogin(userId,
                             PlayerInfomation.Instance.UserType,
                             m_Token,
               CheckSum,
                             PlayerInfomation.Instance.IsLoggedIn));

        }
    }

    void onLoginOK()
    {
        InitPost();
    }

    public override void LogOut()
    {
    }

    /// <summary>
    /// Dispatches page JSON by messagetype. A login message copies whichever of token, user, apiurl
    /// and type are present and releases getserverCoroutine. A charge message with close hides the
    /// wait panel. An effects message turns CameraTool on for open and off for close. Other types
    /// are ignored.
    /// </summary>
    public override void WebMessage(string msg)
    {
        LogManager.Log_Debug("webmessage: " + msg);
        var date = JSONConvert.DeserializeObject(msg);
        string type = date["messagetype"].ToString();
        if (type == "login")
        {
            if (date.ContainsKey("token"))
            {
                m_Token = date["token"].ToString();            
            }
            if (date.ContainsKey("user"))
            {
                PlayerInfomation.Instance.UserID = date["user"].ToString();
            }
            if (date.ContainsKey("apiurl"))
            {
                m_APIUrl = date["apiurl"].ToString();            
            }
            if (date.ContainsKey("type"))
            {
                // The type value must be integer text; otherwise int.Parse throws.
                PlayerInfomation.Instance.UserType = int.Parse(date["type"].ToString());
            }
            m_GetMsg = true;
        }
        else if (type == "charge")
        {
            if (date["charge"].ToString() == "close")
            {
                PanelManagerCtrl.HideWait();
            }
        }
        else if (type == "effects")
        {
            if (date["action"].ToString() == "open")
            {
                CameraTool.SetEnable(true);
            }
            else if (date["action"].ToString() == "close")
            {
                CameraTool.SetEnable(false);
            }
        }
    }

    /// <summary>
    /// Records the open_charge analytics event through PostMessage whatever show is.
    /// </summary>
    public override void ShowCharge(bool show)
    {
        PostMessage("open_charge");
    }

    public override void Charge(int id)
    {
        // Leaves fullscreen, then waits one frame before asking the page to open purchase for this
        // item id and the selected server.
        Screen.fullScreen = false;
        ChargeManager.Instance.StartCoroutine(chargeCoroutine (id));
    }

    private IEnumerator chargeCoroutine(int id)
    {
        yield return 0;

        Application.ExternalCall("select_gold", id, m_ServerID);
    }
    public override void ShowCommunity()
    {
        Screen.fullScreen = !Screen.fullScreen;
    }
    public override void UpgradeGuest()
    {
        PanelManagerCtrl.ShowDialog("Register_Dlg");
        // The dialog is shown before its component is fetched and flagged with IsGuest.
        PanelManagerCtrl.GetDialogComponent<Panel_Register>("Register_Dlg").IsGuest = true;
    }

    public override void InitPost()
    {
        // Only with an active FB session: sets the Teak user id, validates the access token and
        // adds a logging handler. Each call adds another handler.
        if (FB.IsLoggedIn)
        {

            Teak.Instance.UserId = FB.UserId;      // If authenticated with Facebook, the uid you normally use with FB
            Teak.Instance.validateUser(FB.AccessToken);
			Teak.AuthenticationStatusChanged += (object sender, Teak.AuthStatus status) => {LogManager.Log_Info(Teak.authStatusString(status));};
        }
    }
    /// <summary>
    /// First maps the event type to an Adjust event or, for charge, to a revenue amount. Then, only
    /// when FB is logged in and the FBCheck preference is absent or 1, it posts evolve, unlock and
    /// passlevel as Teak actions marked explicitly shared. Other types stop after the Adjust step.
    /// </summary>
    public override void PostMessage(string type, params object[] par)
    {
        Dictionary<string, string> pa = null;
        if (type == "guest")
        {
            Adjust.trackEvent("ADJUST_EVENT_TOKEN_GUEST", pa);
        }
        else if (type == "register")
        {
            Adjust.trackEvent("ADJUST_EVENT_TOKEN_REGISTER", pa);
        }
        else if (type == "tutor_start")
        {
            Adjust.trackEvent("ADJUST_EVENT_TOKEN_TUTOR_START", pa);
        }
        else if (type == "tutor_end")
        {
            Adjust.trackEvent("ADJUST_EVENT_TOKEN_TUTOR_END", pa);
        }
        else if (type == "create_username")
        {
            Adjust.trackEvent("ADJUST_EVENT_TOKEN_CREATE_USERNAME", pa);
        }
        else if (type == "charge")
        {
            var rid = "ADJUST_EVENT_TOKEN_REVENUE";
            // par[0] must be a boxed int; for example, 305 reports revenue 299, and any unlisted
            // value reports nothing.
            switch ((int)par[0])
            {
                case 100:
                    Adjust.trackRevenue(99, rid, null);
                    break;
                case 305:
                    Adjust.trackRevenue(299, rid, null);
                    break;
                case 1020:
                    Adjust.trackRevenue(999, rid, null);
                    break;
                case 2060:
                    Adjust.trackRevenue(1999, rid, null);
                    break;
                case 5210:
                    Adjust.trackRevenue(4999, rid, null);
                    break;
                case 10525:
                    Adjust.trackRevenue(9999, rid, null);
                    break;
                case 600:
                    Adjust.trackRevenue(599, rid, null);
                    break;
            }
        }
        else if (type == "open_charge")
        {
            Adjust.trackEvent("ADJUST_EVENT_TOKEN_OPEN_CHARGE", pa);
        }
        else if (type == "level1")
        {
            Adjust.trackEvent("ADJUST_EVENT_TOKEN_LEVEL1", pa);
        }
        else if (type == "level5")
        {
            Adjust.trackEvent("ADJUST_EVENT_TOKEN_LEVEL5", pa);
        }
        else if (type == "add_friend")
        {
            Adjust.trackEvent("ADJUST_EVENT_TOKEN_ADD_FRIEND", pa);
        }
        else if (type == "first_evolve")
        {
            Adjust.trackEvent("ADJUST_EVENT_TOKEN_FIRST_EVOLVE", pa);
        }

        LogManager.Log_Debug("carrot post " + type);
        if (!FB.IsLoggedIn)
        {
            return;
        }

        if (PlayerPrefs.HasKey("FBCheck"))
        {
            LogManager.Log_Debug("fb check: " + PlayerPrefs.GetInt("FBCheck"));
        }

        var props = new Dictionary<string, object>();
        // An absent FBCheck preference is treated like 1; any other stored value stops the Teak
        // post.
        if (!PlayerPrefs.HasKey("FBCheck"))
        {            
            props.Add("fb:explicitly_shared", "true");
        }
        else if (PlayerPrefs.GetInt("FBCheck") == 1)
        {
            props.Add("fb:explicitly_shared", "true");
        }
        else
        {
            return ;
        }

        if (type == "evolve")
        {
            // par[0] indexes CardData, and that card's bundle name is sent with the action.
            Teak.Instance.postAction("evolve", props, DataManager.Instance.CardData[(int)par[0]].BundleName);
        }
        else if (type == "unlock")
        {
            Teak.Instance.postAction("unlock", props, (string)par[0]);
        }
        else if (type == "passlevel")
        {
            if ((int)par[0] > 0)
            {
                // Keeps the hundreds and thousands digits: 10305 / 100 = 103, then 103 % 100 = 3,
                // posted as beat 3. Non-positive values post nothing.
                int levelannotation = (int)par[0] / 100;
                levelannotation %= 100;
                Teak.Instance.postAction("beat", props, levelannotation.ToString());
            }

        }
    }
}
