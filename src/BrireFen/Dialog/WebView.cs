using UnityEngine;

namespace BrireFen.Web
{
    /// <summary>
    /// Makes a full-screen web view that shows the given page.
    /// </summary>
    public class WebView
    {
        public WebViewObject createWebView(string webViewUrl)
        {
            WebViewObject webViewObject = new GameObject("WebViewObject").AddComponent<WebViewObject>();
            webViewObject.Init((msg) => {
            }, true, string.Empty, (msg) => {
            }, (msg) => {
            }, true);
            webViewObject.SetVisibility(true);
            webViewObject.LoadURL(webViewUrl);
            return webViewObject;
        }
    }
}
