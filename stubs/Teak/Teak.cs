// Stand-in for the Teak social SDK: the user, validation and actions are accepted and dropped; the status never changes.
using System;
using System.Collections.Generic;

public class Teak
{
    public enum AuthStatus { NotAuthenticated }

    public static Teak Instance { get; } = new Teak();
    public static event EventHandler<AuthStatus> AuthenticationStatusChanged;

    public string UserId { get; set; }

    public void validateUser(string accessToken) { }
    public void postAction(string actionId, Dictionary<string, object> properties, string objectInstanceId) { }

    public static string authStatusString(AuthStatus status) { return status.ToString(); }
}
