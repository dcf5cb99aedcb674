// Stands in for Google Analytics V4 for Unity: events are written to the log, not sent.
using UnityEngine;

public class GoogleAnalyticsV4
{
    public static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Debug.Log("GoogleAnalytics event: " + eventCategory + ", " + eventAction + ", " + eventLabel + ", " + value);
    }
}
