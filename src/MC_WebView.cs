/*
 * Opens an in-app web view sized to a UI area. createWebView puts a new WebViewObject component on
 * a fresh GameObject, initializes it with callbacks, applies pixel margins from
 * getAppropriateMargins, makes it visible and loads the URL. The margins come from the area's
 * RectTransform anchors and the viewport x offset of the camera found as "Front_Camera".
 */
using UnityEngine;

public class MC_WebView : MonoBehaviour {

    struct WebViewMargins {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
        
    static System.Action < string > LoadStartedCallback;
    static System.Action < string > LoadFinishedCallback;
        
	void Awake() {
	}

	// Use this for initialization
	void Start () {
	}

	void OnDestroy () {
	}
    void Update () {
    }
    
    
    /// <summary>
    /// Anchors are fractions of the screen. With Screen.height 1000, anchorMax.y 0.75 and
    /// anchorMin.y 0.25, top and bottom are both 250 pixels after the int cast. Right reuses the
    /// camera's rect.x, so left and right always come out equal.
    /// </summary>
    private void getAppropriateMargins(GameObject goViewArea, out WebViewMargins webViewMargins )
    {

        webViewMargins.top = (int)(Screen.height * ( 1.0f - goViewArea.GetComponent<RectTransform>().anchorMax.y));
        webViewMargins.bottom = (int)(Screen.height * (goViewArea.GetComponent<RectTransform>().anchorMin.y));
        webViewMargins.left = (int)(Screen.width * (GameObject.Find("Front_Camera").GetComponent<Camera>().rect.x));
        webViewMargins.right = (int)(Screen.width * (GameObject.Find("Front_Camera").GetComponent<Camera>().rect.x));
	}

    public WebViewObject createWebView(string webViewUrl , GameObject goViewArea)
    {
        GameObject webViewObjectGo = new GameObject("WebViewObject");
        WebViewObject webViewObject = webViewObjectGo.AddComponent<WebViewObject>();

        webViewObject.Init((msg) => {
        }, true, string.Empty, (msg) => {
        }, (msg) => {
            // Runs JavaScript in the page that passes the browser's user agent back through
            // Unity.call, prefixed with "ua=".
            webViewObject.EvaluateJS("Unity.call('ua=' + navigator.userAgent)");
        }, true);


        WebViewMargins	webViewMargins;
        webViewMargins = new WebViewMargins();
        getAppropriateMargins(goViewArea, out webViewMargins );
        webViewObject.SetMargins(webViewMargins.left, webViewMargins.top, webViewMargins.right, webViewMargins.bottom);
        webViewObject.SetVisibility(true);

        webViewObject.LoadURL(webViewUrl);
            
        return webViewObject;
    }
}
