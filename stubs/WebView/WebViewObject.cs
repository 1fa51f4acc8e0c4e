// Stand-in for unity-webview's WebViewObject: records what it is asked (URL, margins, visibility, scripts) and shows nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    public string Url;
    public bool Visible;
    public int[] Margins;
    public readonly List<string> EvaluatedJS = new List<string>();

    /// <summary>
    /// Empty here, so none of the callbacks is ever called; unity-webview's Init creates the native
    /// view and keeps the handlers.
    /// </summary>
    public void Init(Action<string> cb = null, bool transparent = false, string ua = "", Action<string> err = null, Action<string> ld = null, bool enableWKWebView = false)
    {
    }

    public void LoadURL(string url)
    {
        Url = url;
    }

    public void SetMargins(int left, int top, int right, int bottom)
    {
        Margins = new[] { left, top, right, bottom };
    }

    public void SetVisibility(bool v)
    {
        Visible = v;
    }

    public void EvaluateJS(string js)
    {
        EvaluatedJS.Add(js);
    }
}
