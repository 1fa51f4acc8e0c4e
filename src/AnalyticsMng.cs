/*
 * Sends a Unity Analytics custom event named by sCustomName, carrying one key taken from
 * sEventName with the value nNum, but only on devices whose "isTutorialUser" PlayerPrefs flag is
 * nonzero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class AnalyticsMng : Singleton<AnalyticsMng>
{
    private string sCustomName = "Tutorial";

    /// <summary>
    /// Indexed by the integer value of eEventName, so this order must match the enum; for example
    /// eEventName.Master is 9 and picks "Master".
    /// </summary>
    private string[] sEventName = { "TopPage", "Create", "StartApp", "Payment", "Title", "Contract", "OpMovie", "SetUserName", "SetUserNameEnd", "Master", "Check", "AssetBundleDL", "DataLoad",
                                   "TutorialStart", "TutorialResult", "HomeBeginnerLoginBonus", "HomeLoginBonus", "HomeNotice", "HomeMypage" };
    int nNum = 1;

    public enum eEventName
    {
        TopPage,
        Create,
        StartApp,
        Payment,
        Title,
        Contract,
        OpMovie,
        SetUserName,
        SetUserNameEnd,
        Master,
        Check,
        AssetBundleDL,
        DataLoad,
        TutorialStart,
        TutorialResult,
        HomeBeginnerLoginBonus,
        HomeLoginBonus,
        HomeNotice,
        HomeMypage,
    }

    public void SendAnalytics( eEventName Id )
    {
        int nIsTutorialUser = PlayerPrefs.GetInt("isTutorialUser", 0);
        // A missing flag reads as 0, so nothing is sent until a nonzero value has been stored.
        if (nIsTutorialUser == 0) { return; }

        string sCustomEventName = sCustomName;

        var dic = new Dictionary<string, object>();
        dic.Add(sEventName[(int)Id], nNum );
        Analytics.CustomEvent(sCustomEventName, dic);
        Debug.Log ("SendAnalytics " + sEventName [(int)Id] + ": Done.");
    }
}
