//******************************************************************
//* 
//* OutputSceneInfoDebug.cs
//* 
//* シーンインフォ出力用(デバッグ)
//* 
//******************************************************************
using UnityEngine;

/// <summary>
/// シーンインフォ出力用(デバッグ)
/// </summary>
public class OutputSceneInfoDebug : MonoBehaviour
{
    /// <summary>
    /// Returns the selected text of the UIPopupList on the given object, or null when the object is
    /// null or has no such component, so callers can skip the switch.
    /// </summary>
    private string getPopupListValue(GameObject obj)
    {
        if (obj != null)
        {
            var popupList = obj.GetComponent<UIPopupList>();
            if (popupList != null)
            {
                // Strips carriage return, then line feed, from both ends so that a label ending in
                // either one still equals a case string.
                return popupList.value.Trim(new char[] { '\r' }).Trim(new char[] { '\n' });
            }
        }
        return null;
    }

    /// <summary>
    /// インフォデバッグの表示・非表示
    /// </summary>
    public void IsShowChange()
    {
        // The value is matched against the exact popup labels for show and hide; null or any other
        // text leaves OutputSceneInfo._show unchanged.
        var value = getPopupListValue(gameObject.SearchChild("ShowInfoPopupList"));
        if (value != null)
        {
            switch (value)
            {
                case "表示":
                    OutputSceneInfo._show = true;        //infoを表示
                    break;
                case "非表示":
                    OutputSceneInfo._show = false;       //infoを非表示
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// インフォデバッグ内のFPSの表示・非表示
    /// </summary>
    public void IsShowFPSChange()
    {
        // Same pattern for the FPS popup, setting the static OutputSceneInfo._showFPS flag that
        // the info display shares.
        var value = getPopupListValue(gameObject.SearchChild("ShowFPSPopupList"));
        if (value != null)
        {
            switch (value)
            {
                case "FPS表示":
                    OutputSceneInfo._showFPS = true;     //FPSを表示
                    break;
                case "FPS非表示":
                    OutputSceneInfo._showFPS = false;    //FPSを非表示
                    break;
                default:
                    break;
            }
        }
    }
}
