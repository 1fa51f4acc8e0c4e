// Stand-in for the Google Analytics for apps helper: records the hits it is asked to send and sends nothing.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsForApps
{
    public static readonly List<string> Hits = new List<string>();

    public readonly string TrackingId, BundleId, Version;

    public GoogleAnalyticsForApps(string trackingId, string bundleId, string version, MonoBehaviour owner)
    {
        TrackingId = trackingId;
        BundleId = bundleId;
        Version = version;
    }

    public void TrackSession(bool start)
    {
        Hits.Add("session " + (start ? "start" : "end"));
    }

    public void TrackAppview(string screenName)
    {
        Hits.Add("appview " + screenName);
    }

    public void TrackEvent(string category, string action, string label, int value)
    {
        Hits.Add("event " + category + " " + action + " " + label + " " + value);
    }
}
