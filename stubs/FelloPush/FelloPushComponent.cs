// Stand-in for the FelloPush notification component: keeps the local notifications it is asked to schedule (by tag) and shows none.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FelloPushComponent : MonoBehaviour
{
    public readonly Dictionary<string, KeyValuePair<string, DateTime>> Scheduled = new Dictionary<string, KeyValuePair<string, DateTime>>();

    public void setLocalPushNotification(string message, DateTime time, string tag)
    {
        Scheduled[tag] = new KeyValuePair<string, DateTime>(message, time);
    }

    public void cancelLocalPushNotification(string tag)
    {
        Scheduled.Remove(tag);
    }
}
