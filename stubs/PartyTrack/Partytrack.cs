// Stand-in for the PartyTrack install/payment tracking SDK: records what it is asked and sends nothing.
using System.Collections.Generic;

public static class Partytrack
{
    public static readonly List<string> Calls = new List<string>();

    public static void start(int appId, string appKey)
    {
        Calls.Add("start " + appId);
    }

    public static void openDebugInfo()
    {
        Calls.Add("openDebugInfo");
    }

    public static void sendPayment(string itemName, int itemNum, string currency, double price)
    {
        Calls.Add("payment " + itemName + " " + itemNum + " " + currency + " " + price);
    }

    public static void sendEvent(int eventId)
    {
        Calls.Add("event " + eventId);
    }
}
