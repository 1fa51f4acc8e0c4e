/*
 * A dialog that hosts an embedded web view. Start styles the close button with a sprite from the
 * asset bundle and a label from common text. setParam sizes the dialog to its grandparent, records
 * the loading flag, and creates the web view for the given URL. CloseDialog plays a click sound
 * and tears down the web view. If the flag was set it tells Home to end loading, then it closes
 * the window through MC_WindowMng.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WebViewDialog : MC_WinBase
{
	public WebViewObject webViewObjInstance;
	public GameObject backgroundObj;
	public GameObject titleLabelObj;
	public GameObject closeButtonObj;
	private bool bLoadingFlag;
	const string Path_Title = "Title";
	const string Path_CloseButton = "CenterButton";
	const string Path_Label = "Label";
	private const string UIAssetPath = "uiparts";

	public WebViewDialog()
	{
	}

	// Use this for initialization
	private void Awake()
	{
	}

	// Use this for initialization
	private void Start()
	{
		InitWebViewDialog();
	}

	private void OnDestroy()
	{
	}

	// Update is called once per frame
	private void Update()
	{
	}

	private void initWebViewInstance(string webViewUrl)
	{
		// A web view is created only if this field was assigned beforehand. The created one
		// replaces it, so CloseDialog destroys that one.
		if (webViewObjInstance != null)
		{
			MC_WebView mcWebView = new MC_WebView();
			webViewObjInstance = mcWebView.createWebView(webViewUrl, webViewObjInstance.gameObject);
		}
	}

	private void SetCloseButtonEvent()
	{
	}

	void OnClickCloseButton()
	{
		CloseDialog();
	}

	public override void setParam(Dictionary<string, string> dicParam)
	{
		//--スクリーンサイズに合わせて自身のサイズを変更
		this.gameObject.GetComponent<RectTransform>().sizeDelta = transform.parent.parent.GetComponent<RectTransform>().sizeDelta;

		//--外部から設定された情報をDictionaryに格納
		if (dicParam != null) {
			if (dicParam.ContainsKey("LoadingFlag")
				&& dicParam["LoadingFlag"] != null
			) {
				// bool.Parse accepts only "true" or "false" in any letter case, and any other text
				// throws a FormatException.
				this.bLoadingFlag = bool.Parse(dicParam["LoadingFlag"]);
			}
			
			if (dicParam.ContainsKey("WebViewURL")
				&& dicParam["WebViewURL"] != null
			) {
				initWebViewInstance(dicParam["WebViewURL"]);
			}
		}
	}

	public void InitWebViewDialog()
	{
		AssetBundle ab = null;
		// If the bundle is not loaded, the button keeps its prefab sprite.
		ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
		Sprite tex = null;
		if (ab != null)
		{
			tex = ab.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_No"));
			//-- テクスチャ貼り付け
			this.closeButtonObj.transform.Find("Button").gameObject.GetComponent<Image>().sprite = tex;
		}
		tex = null;
		string text = Singleton<MC_CommonText>.getInstance.Get("OkButtonText");
		
		// If the text is missing or empty, the prefab's label stays as it is.
		if( !string.IsNullOrEmpty(text) )
		{
			//-- テキスト貼り付け
			Text lab = closeButtonObj.transform.Find("Text").gameObject.GetComponent<Text>();

			if( lab != null )
			{
				lab.text = text;
			}
		}
	}
	
	public void CloseDialog()
	{
		const string SE_NAME = "ClickSound_OK";
		Singleton<MC_Sound>.getInstance.loadPlaySE(SE_NAME, string.Empty);
		
		if (webViewObjInstance != null)
		{
			webViewObjInstance.SetVisibility(false);
			Destroy(this.webViewObjInstance);
			webViewObjInstance = null;
		}

		// WebViewObjectを破棄
		GameObject destroyWebView = GameObject.Find("WebViewObject");
		// Destroying the field above removes only the component. Here the object named
		// WebViewObject is looked up by name and destroyed.
		Destroy(destroyWebView);

		// WebViewがロードをかけられてたらロード解除
		if (bLoadingFlag)
		{
			// When the flag is set, this needs a GameObject named Home that carries a Home
			// component.
			Home home = GameObject.Find("Home").GetComponent<Home>();
			home._onCloseWebView();
		}

		// These references are cleared so that nothing in this dialog points at the torn-down UI.
		this.backgroundObj = null;
		this.titleLabelObj = null;
		this.closeButtonObj = null;
		
		//-- 再設定しないと次のダイアログ呼び出し時にウィンドウサイズが正しく設定されない（たまに発生）
		var goHome = GameObject.Find("Home");
		
		if (goHome != null) {
			//-- Home表示中はHomeに戻す
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
		} else {
			// Without Home, the previous window id kept by the base class is passed instead of 0.
			Singleton<MC_WindowMng>.getInstance.closeWindow(base.GetComponent<MC_WinBase>().getPrevWindowId());
		}
	}
}
