// Stand-in for the Facebook Unity SDK (FB, FBResult, Facebook.FacebookDelegate, Facebook.MiniJSON): it initialises, but nobody is ever logged in; a login answers with an error.
using System;

namespace Facebook
{
    public delegate void FacebookDelegate(FBResult result);
}

namespace Facebook.MiniJSON
{
}

public static class FB
{
    public static bool IsInitialized { get; private set; }
    public static bool IsLoggedIn { get { return false; } }
    public static string UserId { get { return string.Empty; } }
    public static string AccessToken { get { return string.Empty; } }

    public static void Init(Action onInitComplete)
    {
        IsInitialized = true;
        if (onInitComplete != null) onInitComplete();
    }

    public static void ActivateApp() { }

    public static void Login(string scope, Facebook.FacebookDelegate callback)
    {
        if (callback != null) callback(new FBResult { Error = "Facebook login is not available" });
    }
}

public class FBResult
{
    public string Error;
    public string Text = string.Empty;
}
