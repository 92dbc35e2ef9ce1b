// Stand-in for the local notification plugin: accepted and dropped.
public static class NotificationManager
{
    public static void ResetLocalNotifications() { }
}
