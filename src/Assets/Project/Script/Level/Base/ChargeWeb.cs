/*
 * Drives web login, Google Play purchases and analytics for the game. Login first fetches a base
 * URL by posting the client version. It then logs in as a guest, with a saved guest account, or as
 * a Facebook or password user. The reply's uid, token and server list go through parseServerList.
 * Choosing a server posts them to get a host:port, and Links connects the game socket to it.
 * Coroutines run on ChargeManager.Instance, and LOGIN_URL, m_Token and m_ServerID carry state
 * between steps. After the game reports login, owned purchases are queried and verified with the
 * server before being consumed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChargeWeb : ChargeHandler
{
    private const string GETAPI_URL = "https://tg4.jalvavio.example/get_api_address.php";
    /// <summary>
    /// Empty until requestAPICoroutine stores the server's reply. Every later endpoint is this base
    /// plus a page name, and Login and ReConnect fetch it first while it is still empty.
    /// </summary>
    private string LOGIN_URL = string.Empty;
    /// <summary>
    /// Set from a successful parseServerList reply and sent to message.php and in the socket login;
    /// while it is empty, LoginServer asks the socket server for a token instead.
    /// </summary>
    private string m_Token = string.Empty;
    public const string KEY_GuestAccount = "KEY_GuestAccount";
    private string m_APIUrl = string.Empty;
    /// <summary>
    /// -1 means no server chosen. SelectServer sets it, Login resets it, and a new_server reply can
    /// replace it. parseServerList only auto-connects when it is above zero.
    /// </summary>
    private int m_ServerID = -1;
    private int m_ChargeID = 0;
    #region INTERFACE
    public override string DefaultNickName
    {
        get { return string.Empty; }
    }
    public override bool ShowLogin
    {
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
    #endregion

    #region INITIAl

    // Use this for initialization
    public override void Init()
    {
        // Subscribing onLoginOK and the two Google Play handlers is what lets owned or new
        // purchases reach chargeGoogleCoroutine.
        PlayerInfomation.Instance.UserType = (int)GameEnum.LoginType.Web;
        MenuObject.Instance.onUserLoginOK += onLoginOK;
        string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        GoogleIAB.init(key);
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        // FB init
        FB.Init(() =>
        {
            FB.ActivateApp();
        });
        // init rate
        iRate.Init();
    }

    /// <summary>
    /// Takes the same route as Login but keeps m_ServerID. After the relogin, parseServerList finds
    /// the previously chosen server in the new list and starts loginCoroutine without user input.
    /// If LOGIN_URL is still empty, the fetch ends by calling Login, which resets the server id
    /// after all.
    /// </summary>
    public override void ReConnect()
    {
        if (false == ShowLogin)
        {
            if (string.Empty == LOGIN_URL)     // request login url
            {
                ChargeManager.Instance.StartCoroutine(requestAPICoroutine());
            }
            else
            {
                // Guests with no saved account register first, and the register coroutine then
                // runs the guest login itself.
                if (PlayerInfomation.Instance.IsGuest)
                {
                    if (false == PlayerPrefs.HasKey(KEY_GuestAccount))
                    {
                        ChargeManager.Instance.StartCoroutine(guestRegisterCoroutine());
                    }
                    else
                    {
                        ChargeManager.Instance.StartCoroutine(guestLoginCoroutine());
                    }
                }
                else
                {
                    ChargeManager.Instance.StartCoroutine(normalLoginCoroutine());
                }
            }
        }
        else
        {
            CS_Main.Instance.g_commModule.Connect(ChargeManager.Instance.ServerIP, ChargeManager.Instance.ServerPort);
        }
    }
    #endregion

    public override void Login()
    {
        // With the id cleared, the next parseServerList only reports the server list instead of
        // connecting automatically.
        m_ServerID = -1;      // reset request server status
        // ShowLogin returns false in this class, so the web login path below is the one taken.
        if (false == ShowLogin)
        {
            if (string.Empty == LOGIN_URL)     // request login url
            {
                ChargeManager.Instance.StartCoroutine(requestAPICoroutine());
            }
            else
            {
                if (PlayerInfomation.Instance.IsGuest)
                {
                    if (false == PlayerPrefs.HasKey(KEY_GuestAccount))
                    {
                        ChargeManager.Instance.StartCoroutine(guestRegisterCoroutine());
                    }
                    else
                    {
                        ChargeManager.Instance.StartCoroutine(guestLoginCoroutine());
                    }
                }
                else
                {
                    ChargeManager.Instance.StartCoroutine(normalLoginCoroutine());
                }
            }
        }
        else//direct connect
        {
            CS_Main.Instance.g_commModule.Connect(ChargeManager.Instance.ServerIP, ChargeManager.Instance.ServerPort);
        }
    }

    //If res is INVALID_VERSION , Then show "There's new version , please go to app store to update it "
    //Else res is the login address, then do login

    IEnumerator requestAPICoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("version", CheckDataResPack.VERSION_CODE);
        WWW wwwPostQuest = new WWW(GETAPI_URL, form);
        yield return wwwPostQuest;
        if (null != wwwPostQuest.error)
        {
            LogManager.Log_Error("error:" + wwwPostQuest.error);
            MenuObject.Instance.On_ConnectServerFailed();
        }
        else
        {
            LogManager.Log_Info("request api:"+wwwPostQuest.text);
            if (wwwPostQuest.text == "INVALID_VERSION")
            {
                PanelManagerCtrl.HideWait();
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tLoginVersionFail"));
            }
            else
            {
                // Login now sees a non-empty LOGIN_URL and picks the guest or normal login; it
                // also clears m_ServerID.
                LOGIN_URL = wwwPostQuest.text;
                Login();
            }
        }
    }

    IEnumerator normalLoginCoroutine()
    {
        // login with Facebook
        //
        // POST game_login.php
        // {
        //     plat: "facebook"
        //     uid: facebook id
        //     access_token: access_token from facebook
        // }
        //
        // or
        // POST game_login.php
        // {
        //     plat: "lornerio"
        //     account: account from lornerio 
        //     password: password from lornerio
        // }
        WWWForm form = new WWWForm();
        // Any UserType other than Facebook, including the Web type set by Init, is sent as account
        // and password.
        if (PlayerInfomation.Instance.UserType == (int)GameEnum.LoginType.Facebook)
        {
            form.AddField("plat", "facebook");
            form.AddField("uid", PlayerInfomation.Instance.UserName);
            form.AddField("access_token", PlayerInfomation.Instance.Password);
        }
        else
        {
            form.AddField("plat", "lornerio");
            form.AddField("account", PlayerInfomation.Instance.UserName);
            form.AddField("password", PlayerInfomation.Instance.Password);
        }

        WWW wwwGetQuest = new WWW(LOGIN_URL+"/game_login.php", form);
        yield return wwwGetQuest;
        if (null != wwwGetQuest.error)
        {
            LogManager.Log_Error("server list Error: " + wwwGetQuest.error);
            MenuObject.Instance.On_ConnectServerFailed();
        }
        else
        {
            // Normal and guest logins both end in parseServerList, which checks the state and
            // stores uid and token.
            parseServerList(wwwGetQuest.text);
        }
    }

    IEnumerator guestRegisterCoroutine()
    {
        // POST game_guest_create.php
        // {
        //     plat: "lornerio"
        // }
        WWWForm form = new WWWForm();
        form.AddField("plat", "lornerio");

        WWW wwwGetQuest = new WWW(LOGIN_URL+"/game_guest_create.php", form);
        yield return wwwGetQuest;
        if (null != wwwGetQuest.error)
        {
            LogManager.Log_Error("server list Error: " + wwwGetQuest.error);
            MenuObject.Instance.On_ConnectServerFailed();
        }
        else
        {
            LogManager.Log_Debug("guest account created");
            // An empty reply ends the chain here: no account is saved, no login follows and no
            // failure callback is made.
            if (wwwGetQuest.text != string.Empty)
            {
                // Once the account is saved, later Login or ReConnect calls skip registration and
                // go straight to guestLoginCoroutine.
                PlayerPrefs.SetString(KEY_GuestAccount, wwwGetQuest.text); // save account
                PlayerPrefs.Save();
                ChargeManager.Instance.StartCoroutine(guestLoginCoroutine());
            }
        }
    }

    IEnumerator guestLoginCoroutine()
    {
        // POST game_guest_login.php
        // {
        //     plat: "lornerio"
        //     account: account from guest
        // }
        PlayerInfomation.Instance.UserName = PlayerPrefs.GetString(KEY_GuestAccount);
        // UserName was just set to the saved guest account, so the same value is sent here and
        // reused later by LoginServer's token request.
        WWWForm form = new WWWForm();
        form.AddField("plat", "lornerio");
        form.AddField("account", PlayerInfomation.Instance.UserName);

        WWW wwwGetQuest = new WWW(LOGIN_URL+"/game_guest_login.php", form);
        yield return wwwGetQuest;
        if (null != wwwGetQuest.error)
        {
            LogManager.Log_Error("server list Error: " + wwwGetQuest.error);
            MenuObject.Instance.On_ConnectServerFailed();
        }
        else
        {
            parseServerList(wwwGetQuest.text);
        }
    }

    private void parseServerList(string desc)
    {
        // A reply that fails to parse or lacks a key that is read throws into the catch and is
        // reported as a failed connection.
        try
        {
            JSONObject json = JSONConvert.DeserializeObject(desc);
            if (json["state"].ToString() == "success")
            {
                PlayerInfomation.Instance.UserID = json["uid"].ToString();
                m_Token = json["token"].ToString(); // save token
                // if logined , check server
                if (m_ServerID > 0)
                {
                    // Runs only when a server id was kept. For example, with m_ServerID 2 and a
                    // list entry whose id is "2", loginCoroutine starts. Ids are compared as
                    // strings.
                    JSONArray ar = JSONConvert.DeserializeArray(json["server"].ToString());

                    foreach (JSONObject ss in ar)
                    {
                        if (ss["id"].ToString() == m_ServerID.ToString())
                        {
                            // login
                            ChargeManager.Instance.StartCoroutine(loginCoroutine());
                            break;
                        }
                    }
                }

                // The server list is passed to the menu even when a matching server was found and
                // login has already started.
                MenuObject.Instance.On_GetServerList(json["server"].ToString());
            }
            else if (json["state"].ToString() == "no_account")
            {
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailAccount"));
            }
            else if (json["state"].ToString() == "password_error")
            {
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailPwd"));
            }
            else if (json["state"].ToString() == "block_user")
            {
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailBlock"));
            }
            else if (json["state"].ToString() == "validate_failed")
            {
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailAccount"));
            }
            else
            {
                // Any other state, including one not listed above, is shown as maintenance.
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginMaintenance"));
            }
        }
        catch
        {
            MenuObject.Instance.On_ConnectServerFailed();
        }
    }

    public override void SelectServer(int id)
    {
        // Stored before the request, so loginCoroutine sends it and a later ReConnect can find it
        // in the new list.
        m_ServerID = id;
        //request login
        ChargeManager.Instance.StartCoroutine(loginCoroutine());
    }

    IEnumerator loginCoroutine()
    {
        // POST message.php
        // {
        //     uid:   uid from game_login.php  
        //     type:  same as game_login.php input plat, lornerio: 0  , facebook : 1
        //     token: same as game_login ,  res(token)
        //     server: 2, which user select
        // }

        WWWForm form = new WWWForm();
        form.AddField("uid", PlayerInfomation.Instance.UserID.ToString());
        form.AddField("type", PlayerInfomation.Instance.UserType.ToString()); // web , facebook
        form.AddField("token", m_Token);
        form.AddField("server", m_ServerID.ToString());

        WWW wwwGetQuest = new WWW(LOGIN_URL+"/message.php", form);
        yield return wwwGetQuest;
        string desc;
        if (null != wwwGetQuest.error)
        {
            desc = "SystemError";
            LogManager.Log_Error("login Error: " + wwwGetQuest.error);
            MenuObject.Instance.On_ConnectServerFailed();
        }
        else
        {
            desc = wwwGetQuest.text;
            LogManager.Log_Debug("login json: " + wwwGetQuest.text);

            try
            {
                JSONObject json = JSONConvert.DeserializeObject(desc);

                // new_server overrides the chosen server. Selecting 2 with new_server 5 makes
                // later charges (sid) and relogins use server 5.
                if (json.ContainsKey("new_server"))
                {
                    m_ServerID = int.Parse(json["new_server"].ToString());
                    PlayerInfomation.Instance.ServerID = m_ServerID.ToString();
                }

                // When merge is "1", no connection is made; the menu gets the account to merge
                // instead.
                if (json["merge"].ToString() == "1") // need to merge account
                {
                    MenuObject.Instance.On_ServerMergeNotify(json["account"].ToString());
                }
                else
                {
                    // Links runs inside this try, so an exception from parsing the port is
                    // reported as a failed connection.
                    Links(json["server_info"].ToString());
                }
            }
            catch
            {
                MenuObject.Instance.On_ConnectServerFailed();
            }
        }
    }
    private void Links(string a_ipandprot)
    {
        LogManager.Log_Info("Ip and port: " + a_ipandprot);
        // "Timeout" is the one text reply treated as a failure before splitting.
        if (a_ipandprot == "Timeout")
        {
            MenuObject.Instance.On_ConnectServerFailed();
        }
        else
        {
            string[] ips_ports = a_ipandprot.Split(':');
            if (ips_ports.Length == 2)
            {
                LogManager.Log_Info("ipandport" + ips_ports[0] + ":" + ips_ports[1]);
                ChargeManager.Instance.ServerIP = ips_ports[0];
                // A short holds at most 32767, so a larger port makes short.Parse throw into
                // loginCoroutine's catch.
                ChargeManager.Instance.ServerPort = short.Parse(ips_ports[1]);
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
    /// Without a web token it asks the game socket for one; otherwise it logs in over the socket
    /// with the token.
    /// </summary>
    public override void LoginServer()
    {
        string uid = PlayerInfomation.Instance.UserID.ToString();
        if(m_Token == string.Empty)
        {
            CS_Main.Instance.g_commModule.SendMessage(
                ProtocolGame_SendRequest.RequestToken(PlayerInfomation.Instance.UserName
                    , PlayerInfomation.Instance.UserType)
            );          // request token
        }
        else
        {
            // Platform is 0 on iPhone and 1 on every other runtime.
            int platform = 0;
            if (Application.platform != RuntimePlatform.IPhonePlayer)
            {
                platform = 1;
            }

            // The token is also kept on PlayerInfomation before the login message is sent.
            PlayerInfomation.Instance.LoginToken = m_Token;
            CS_Main.Instance.g_commModule.SendMessage(
                ProtocolGame_SendRequest.UserLogin(uid, PlayerInfomation.Instance.UserType,
                m_Token, platform, PlayerInfomation.Instance.IsLoggedIn)
            );
        }
    }

    /// <summary>
    /// Runs through MenuObject.onUserLoginOK, subscribed in Init. The inventory query makes
    /// queryInventorySucceededEvent replay every purchase still owned, so unconsumed purchases are
    /// sent to the server again after each login.
    /// </summary>
    private void onLoginOK()
    {
        // request product info
        string[] skus = new string[]{
            "com.jalvavio.ca.gold100",
            "com.jalvavio.ca.gold305",
            "com.jalvavio.ca.gold1020",
            "com.jalvavio.ca.gold2060",
            "com.jalvavio.ca.gold5210",
            "com.jalvavio.ca.gold10525",
            "com.jalvavio.ca.gold1024",
            "com.jalvavio.ca.gold1025",
            "com.jalvavio.ca.gold1026",
        };
        GoogleIAB.queryInventory(skus);
        InitPost();
    }

    public override void LogOut()
    {
    }

    public override void WebMessage( string msg)
    {
    }

    public override void ShowCharge( bool show)
    {
        PostMessage("open_charge");
    }

    public override void Charge(int id)
    {
        m_ChargeID = id;
        // The SKU is the fixed prefix plus the id, so Charge(305) buys the gold305 product. The
        // result arrives through purchaseSucceededEvent.
        GoogleIAB.purchaseProduct("com.jalvavio.ca.gold"+id);
    }

    IEnumerator chargeCoroutine(int id)
    {
        yield return null;
        Application.ExternalCall("select_gold", id);
    }

    private string getTransactionID()
    {
        return PlayerInfomation.Instance.UserName + "_" + SyncTime.UtcNow.Ticks;
    }
    #region googleplay

    private void queryInventorySucceededEvent(System.Collections.Generic.List<GooglePurchase> purchases, System.Collections.Generic.List<GoogleSkuInfo> skus)
    {
        // Each owned purchase is handled as if just bought; a product drops out of later queries
        // only once it is consumed.
        foreach (GooglePurchase p in purchases)
        {
            purchaseSucceededEvent(p);
        }
    }

    private void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("purchaseSucceededEvent: " + purchase);
        // Only purchases in the Purchased state are verified; any other state is ignored.
        if (purchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
        {
            ChargeManager.Instance.StartCoroutine(chargeGoogleCoroutine(purchase));
        }
    }

    IEnumerator chargeGoogleCoroutine(GooglePurchase purchase)
    {
        // The wait panel covers the verification request and is hidden whether the request
        // succeeds or fails.
        PanelManagerCtrl.ShowWait();
        WWWForm form = new WWWForm();
        form.AddField("uid",PlayerInfomation.Instance.UserID.ToString());
        // The raw purchase JSON and its signature let the server check the receipt, and sid ties
        // the gold to the current m_ServerID.
        form.AddField("data",purchase.originalJson);
        form.AddField("signature", purchase.signature);
        form.AddField("sid", m_ServerID.ToString());
        form.AddField("type", PlayerInfomation.Instance.UserType.ToString());

        WWW wwwPostQuest = new WWW(LOGIN_URL+"/charge_googleplay.php", form);
        yield return wwwPostQuest;
        PanelManagerCtrl.HideWait();
        string desc;
        if (null != wwwPostQuest.error)
        {
            desc = "SystemError";
            LogManager.Log_Error("charge Error: " + wwwPostQuest.error);
        }
        else
        {
            desc = wwwPostQuest.text;
            LogManager.Log_Debug("charge result: " + desc);
            // "success" and "charged" both consume the product, so it can be bought again and is
            // not replayed. Any other reply, or a network error, leaves it owned, and the next
            // inventory query after login sends it again.
            if (desc == "success")
            {
                GoogleIAB.consumeProduct(purchase.productId);
            }
            else if (desc == "charged")
            {
                GoogleIAB.consumeProduct(purchase.productId);
            }
            else if (desc == "fail")
            {

            }
        }
    }
    #endregion

    public override void ShowCommunity()
    {
        // In this handler ShowCommunity only toggles full-screen mode.
        Screen.fullScreen = !Screen.fullScreen;
    }

    public override void UpgradeGuest()
    {
        PanelManagerCtrl.ShowDialog("Register_Dlg");
        // The guest flag is set on the Register_Dlg instance that was just shown.
        PanelManagerCtrl.GetDialogComponent<Panel_Register>("Register_Dlg").IsGuest = true;
    }

    public override void InitPost()
    {
        // facebook 
        if (FB.IsLoggedIn)
        {
            // Teak gets a user only when Facebook is logged in, and the status handler only logs
            // changes.
            Teak.Instance.UserId = FB.UserId;
            Teak.Instance.validateUser(FB.AccessToken);

            Teak.AuthenticationStatusChanged += (object sender, Teak.AuthStatus status) => {
                LogManager.Log_Info(Teak.authStatusString(status));
            };
        }

    }

    public override void PostMessage( string type , params object[] par)
    {
        // adjust tracking
        Dictionary<string, string> par_ad = null;
        // Adjust events go out with a null parameter dictionary. Types not listed send nothing to
        // Adjust but still reach the Facebook and Teak part below.
        if (type == "guest")
        {
            Adjust.trackEvent("ADJUST_TOKEN_GUEST", par_ad);
        }
        else if (type == "register")
        {
            Adjust.trackEvent("ADJUST_TOKEN_REGISTER", par_ad);
        }
        else if (type == "tutor_start")
        {
            Adjust.trackEvent("ADJUST_TOKEN_TUTOR_START", par_ad);
        }
        else if (type == "tutor_end")
        {
            Adjust.trackEvent("ADJUST_TOKEN_TUTOR_END", par_ad);
        }
        else if (type == "create_username")
        {
            Adjust.trackEvent("ADJUST_TOKEN_CREATE_USERNAME", par_ad);
        }
        else if (type == "charge")
        {
            string event_token = "ADJUST_TOKEN_CHARGE";

            // par[0] must be a boxed int, or the cast throws. It picks a revenue amount from a
            // fixed table: 305 tracks 299, and values not listed track nothing.
            switch ((int)par[0])
            {
                case 100: Adjust.trackRevenue(99, event_token);
                    break;
                case 305: Adjust.trackRevenue(299, event_token);
                    break;
                case 1020: Adjust.trackRevenue(999, event_token);
                    break;
                case 2060: Adjust.trackRevenue(1999, event_token);
                    break;
                case 5210: Adjust.trackRevenue(4999, event_token);
                    break;
                case 10525: Adjust.trackRevenue(9999, event_token);
                    break;
                case 600: Adjust.trackRevenue(599, event_token);
                    break;
            }
        }
        else if (type == "open_charge")
        {
            Adjust.trackEvent("ADJUST_TOKEN_OPEN_CHARGE", par_ad);
        }
        else if (type == "level1")
        {
            Adjust.trackEvent("ADJUST_TOKEN_LEVEL1", par_ad);
        }
        else if (type == "level5")
        {
            Adjust.trackEvent("ADJUST_TOKEN_LEVEL5", par_ad);
        }
        else if (type == "add_friend")
        {
            Adjust.trackEvent("ADJUST_TOKEN_ADD_FRIEND", par_ad);
        }
        else if (type == "first_evolve")
        {
            Adjust.trackEvent("ADJUST_TOKEN_FIRST_EVOLVE", par_ad);
        }

        // teak tracking
        LogManager.Log_Debug("carrot post " + type);
        // facebook
        if (false == FB.IsLoggedIn)
        {
            // Without a Facebook login, nothing is posted to Teak.
            return;
        }
        if (PlayerPrefs.HasKey("FBCheck"))
        {
            LogManager.Log_Debug("fb check: " + PlayerPrefs.GetInt("FBCheck"));
        }

        // set extra parameters
        Dictionary<string, object> a_params = new Dictionary<string, object>();
        // A missing FBCheck key or a value of 1 marks the action as explicitly shared; any other
        // value stops here with no post.
        if (false == PlayerPrefs.HasKey("FBCheck"))
        {
            a_params.Add("fb:explicitly_shared", "true");
        }
        else if (1 == PlayerPrefs.GetInt("FBCheck"))
        {
            a_params.Add("fb:explicitly_shared", "true");
        }
        else
        {
            return;
        }
        if (type == "evolve")
        {
            // par[0] indexes DataManager.CardData, and that card's BundleName is the posted
            // object.
            Teak.Instance.postAction("evolve", a_params, DataManager.Instance.CardData[(int)par[0]].BundleName);
        }
        else if (type == "unlock")
        {
            Teak.Instance.postAction("unlock", a_params, (string)par[0]);  
        }
        else if (type == "passlevel")
        {
            int level = (int)par[0];

            // Integer arithmetic trims the level: 30512 / 100 = 305, then 305 % 100 = 5, so "5" is
            // posted. Zero or negative levels post nothing.
            if (level > 0)
            {
                level = level / 100;
                level = (level % 100);
                Teak.Instance.postAction("beat", a_params, level.ToString());
            }
        }
    }
}
