// Stand-in for the Adjust analytics SDK: events and revenue are accepted and dropped.
using System.Collections.Generic;

public static class Adjust
{
    public static void trackEvent(string eventToken, Dictionary<string, string> parameters) { }
    public static void trackRevenue(double cents, string eventToken, Dictionary<string, string> parameters = null) { }
}
