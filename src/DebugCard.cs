/*
 * A debug scene run as a phase machine from Update. CONNECTING sends a domain-server request and
 * parks in WAIT. Each success callback starts the next request: domain server, then the asset
 * bundle master, then the M_CARD master table, which switches to SETUP and starts a fade-in. SETUP
 * builds a black backdrop, a card prefab instance and three text buttons under "UI_Canvas", and
 * FADE_IN waits for the fade to end before PLAY. Separate coroutines fetch asset bundles through
 * the download cache by hash and CRC, and the card variant's bundle ends up in assetBundleCache.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DebugCard : SceneBase
{
	/// <summary>
	/// Assigned in Awake, so it refers to the DebugCard whose Awake ran last.
	/// </summary>
	public static DebugCard instance;

	/// <summary>
	/// MAX has no case in Update, so a scene left in it would do nothing per frame.
	/// </summary>
	enum E_PHASE
	{
		CONNECTING,
		WAIT,
		SETUP,
		FADE_IN,
		PLAY,
		FADE_OUT,
		MAX
	}
	/// <summary>
	/// Read by Update and _onClick. It is written by the phase handlers and by _onGetMasterTable,
	/// which is how a finished request chain moves the scene into SETUP.
	/// </summary>
	E_PHASE		ePhase;
	/// <summary>
	/// Index into _cardInfo whose sName labels the "anim_name" text; starts at 0.
	/// </summary>
	int			nCardIdx;
	/// <summary>
	/// Card prefab instance created in _updateSetup; OnDestroy destroys it.
	/// </summary>
	GameObject	goCard;

	List<M_CARD> listM_Card;						//! CARDのマスタデータ
	List<M_ASSET_BUNDLE_LIST> listM_AssetBundleList2;	//! AssetBundleListの端末のデータ

	/// <summary>
	/// Indexed by card id in LoadAssetBundleCard; an id that is not present throws
	/// KeyNotFoundException.
	/// </summary>
	private Dictionary<string, M_CARD> dicM_Card; //! CARDのマスタデータ
	/// <summary>
	/// Keys are looked up with lowercased bundle names, so entries must be stored under lowercase
	/// keys to be found.
	/// </summary>
	private Dictionary<string, M_ASSET_BUNDLE_LIST_2> dicM_AssetBundleList2;//! AssetBundleList2のマスタデータ

	/// <summary>
	/// Overwritten by each LoadAssetBundleCard callback with the bundle it loaded.
	/// </summary>
	public AssetBundle assetBundleCache; //! 読み込みAssetBundle

	/// <summary>
	/// Indexed by nCardIdx; the shown code reads only sName.
	/// </summary>
	private CardInfo[] _cardInfo;
	//-------------------------------------------------.
	//! @brief 初期設定.
	void Awake()
	{
		Debug.Log("--- DebugSound Awake -----");
		setup();

		// Starting in CONNECTING makes the first Update start the request chain.
		ePhase = E_PHASE.CONNECTING;
		nCardIdx = 0;

		instance = this;
	}
	//-------------------------------------------------.
	//! @brief スタート関数.
	void Start()
	{
	}
	//-------------------------------------------------.
	//! @brief シーン破棄.
	void OnDestroy()
	{
		// 全てのAudioを停止
		Singleton<AudioMng>.getInstance.stop();
		// シーン毎に必要なデータのロード
		Singleton<AudioMng>.getInstance.unloadAudioClip(false);
		// goCard exists only once SETUP has run, so leaving the scene earlier skips this.
		if (null != goCard) {
			Destroy(goCard);
			goCard = null;
		}
	}
	//-------------------------------------------------.
	//! @brief 更新.
	void Update()
	{
		// Runs one handler per frame. WAIT and PLAY do no work per frame; progress out of WAIT
		// comes from the API callbacks.
		switch (ePhase)
		{
			case E_PHASE.CONNECTING:
				_updateConnecting();
				break;
			case E_PHASE.WAIT:
				_updateWait();
				break;
			case E_PHASE.SETUP:
				_updateSetup();
				break;
			case E_PHASE.FADE_IN:
				_updateFadeIn();
				break;
			case E_PHASE.PLAY:
				_updatePlay();
				break;
			case E_PHASE.FADE_OUT:
				_updateFadeOut();
				break;
		}
	}
	//-------------------------------------------------.
	//! @brief 接続待ち
	void _updateConnecting()
	{
		// Switching to WAIT before sending means the next Update will not create and send the
		// request a second time.
		ePhase = E_PHASE.WAIT;

		GetDomainServerAPI apiObj = new GetDomainServerAPI("0.0.60", _onGetDomainServerAPI);
		// createApi registers the object under a name and request sends it by that same name, so
		// the two strings must match.
		Singleton<MC_ApiMng>.getInstance.createApi("GetDomainServerAPI", apiObj);
		Singleton<MC_ApiMng>.getInstance.request("GetDomainServerAPI");

	}
	//-------------------------------------------------.
	void _updateWait()
	{
	}
	//-------------------------------------------------.
	void _updateSetup()
	{
		// Reused for each UI element created below.
		GameObject obj;

		//! フォント
		Font font = Resources.Load<Font>("Font/FOT-SeuratProN-B");
		
		// 黒板
		obj = GX_ugUtility.createImage("bg", GameObject.Find("UI_Canvas"), Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Common", "_Blank_Black"));
		// Zero anchorMin, one anchorMax and zero sizeDelta together stretch the image to fill the
		// canvas.
		obj.GetComponent<RectTransform>().localPosition = Vector3.zero;
		obj.GetComponent<RectTransform>().anchorMin = Vector2.zero;
		obj.GetComponent<RectTransform>().anchorMax = Vector2.one;
		obj.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
		obj.GetComponent<Image>().color = new Color(0f, 0.0f, 0.0f, 1f);
		// Every button created here shares _onClick, which ignores clicks outside PLAY.
		GX_ugUtility.addButton_None(obj, _onClick);

		//! カード
		goCard = (GameObject)Instantiate(SingletonMono<ResourceMng>.getInstance.load("CardUnit", "Graphics/Common/Prefab/CardUnit"));
		Debug.Log(goCard);
		// SetParent keeps the world transform by default, which can change the local scale, so the
		// scale is reset to one afterwards.
		goCard.transform.SetParent(GameObject.Find("UI_Canvas").transform);
		goCard.GetComponent<RectTransform>().localScale = Vector3.one;

		// アニメーションを切り替える
		obj = GX_ugUtility.createText("anim_name", GameObject.Find("UI_Canvas"), font, "0", 32, Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter, null, true);
		obj.GetComponent<RectTransform>().localPosition = new Vector3(-300f, 500f, 0);
		GX_ugUtility.addContentSizeFitter(obj, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);
		GX_ugUtility.addButton_None(obj, _onClick);
		// The "0" passed to createText is replaced here by the name of the card at nCardIdx.
		obj.GetComponent<Text>().text = _cardInfo[nCardIdx].sName;

		// アニメーションの再生
		obj = GX_ugUtility.createText("anim_play", GameObject.Find("UI_Canvas"), font, "Load", 32, Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter, null, true);
		obj.GetComponent<RectTransform>().localPosition = new Vector3(300f, 500f, 0);
		GX_ugUtility.addContentSizeFitter(obj, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);
		GX_ugUtility.addButton_None(obj, _onClick);

		obj = GX_ugUtility.createText("exit", GameObject.Find("UI_Canvas"), font, "Exit", 64, Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter, null, true);
		GX_ugUtility.addContentSizeFitter(obj, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);
		GX_ugUtility.addButton_None(obj, _onClick);
		obj.GetComponent<RectTransform>().localPosition = new Vector3(0f, -500f, 0);

		// Moving on in the same frame makes this build step run only once.
		ePhase = E_PHASE.FADE_IN;
	}
	//-------------------------------------------------.
	//! @brief フェードイン終了を待つ.
	void _updateFadeIn()
	{
		// True while the fade started in _onGetMasterTable is still running.
		if (Singleton<MC_Loading>.getInstance.isFade()) {
			return;
		}

		ePhase = E_PHASE.PLAY;
	}
	//-------------------------------------------------.
	void _updatePlay()
	{
		

	}
	//-------------------------------------------------.
	//! @brief フェードアウト終了を待つ.
	void _updateFadeOut()
	{
		// Scene change waits until the fade-out has finished.
		if (Singleton<MC_Loading>.getInstance.isFade()) {
			return;
		}

		// シーン遷移.
		Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.DEBUG_MENU);
	}
	//-------------------------------------------------.
	void _onClick(GameObject go)
	{
		// Clicks are ignored unless the scene is in PLAY.
		if (ePhase != E_PHASE.PLAY) {
			return;
		}
	}

	/// <summary>
	/// Walks listM_AssetBundleList2 and downloads, one after another, each entry whose path
	/// contains "Android/" and whose IS_DOWNLOAD is 0. The bundle passed to the callback is
	/// discarded.
	/// </summary>
	public IEnumerator LoadAssetBundleList()
	{
		string AssetBundleDLUrl = null;

		string ASSETBUNDLEPATH = null;
		string ASSETBUNDLENAME = null;
		List<M_ASSET_BUNDLE_LIST> sqlite_list = listM_AssetBundleList2;
		M_ASSET_BUNDLE_LIST targetList = null;
		// Each entry whose path contains "Android/" is the target of its own pass, and the download
		// branch below fetches it when it is not downloaded yet.
		foreach (M_ASSET_BUNDLE_LIST List in sqlite_list) {
			string fileDlPath = List.ASSET_BUNDLE_PATH;
			string fileName = List.ASSET_BUNDLE_NAME;
			// Cleared on each pass so a later entry without "Android/" is not downloaded with the
			// previous entry's values.
			targetList = null;
			if (fileDlPath.IndexOf("Android/") != -1) {
				ASSETBUNDLENAME = fileName;
				ASSETBUNDLEPATH = fileDlPath;
				targetList = List;
			}

			// 未ダウンロードのもののみ
			if (targetList != null && targetList.IS_DOWNLOAD == 0)
			{

				if (AssetBundleDLUrl == null)
				{
					// Built once per run from the config base plus a slash; a path of Android/p
					// then yields base/Android/p.
					AssetBundleDLUrl = Singleton<MC_Config>.getInstance.sAssetBundleUrl + "/";
				}

				if (AssetBundleDLUrl != null && ASSETBUNDLEPATH != null)
				{
					// Yielding on the nested coroutine waits for this download to finish before
					// the next entry is examined.
					yield return StartCoroutine(LoadAssetBundle(
						AssetBundleDLUrl + ASSETBUNDLEPATH,
						ASSETBUNDLENAME,
						targetList.HASH,
						targetList.CRC,
						delegate (AssetBundle r) {
						}
					));
				}
			}
		}
	}

	/// <summary>
	/// type picks the name suffix: 0 gives "_CutIn", 1 "_M", 2 "_S", and other values throw
	/// IndexOutOfRangeException. For an ASSET_PATH of c001 and type 1, the name is c001_M and the
	/// lookup key is c001_m.
	/// </summary>
	public IEnumerator LoadAssetBundleCard(string card_id, int type)
	{
		string AssetBundleDLUrl = null;

		string[] assetPathTail = { "_CutIn", "_M", "_S" };
		
		string ASSETBUNDLENAME = dicM_Card[card_id].ASSET_PATH + assetPathTail[type];
		// The lowercased name is the key for path, hash and CRC; a missing key throws before any
		// download starts.
		string ASSETBUNDLEPATH = dicM_AssetBundleList2[ASSETBUNDLENAME.ToLower()].ASSET_BUNDLE_PATH;
		string hash = dicM_AssetBundleList2[ASSETBUNDLENAME.ToLower()].HASH;
		string crc = dicM_AssetBundleList2[ASSETBUNDLENAME.ToLower()].CRC;
		Debug.Log(ASSETBUNDLEPATH);
		Debug.Log(ASSETBUNDLENAME);
		Debug.Log(hash);
		Debug.Log(crc);

		if (AssetBundleDLUrl == null)
		{
			// AssetBundleDLUrl is always null at this point, so the URL always comes from the
			// config.
			AssetBundleDLUrl = Singleton<MC_Config>.getInstance.sAssetBundleUrl + "/";
		}
		
		if (AssetBundleDLUrl != null && ASSETBUNDLEPATH != null)
		{
			yield return StartCoroutine(LoadAssetBundle(
				AssetBundleDLUrl + ASSETBUNDLEPATH,
				ASSETBUNDLENAME.ToLower(),
				hash,
				crc,
				delegate (AssetBundle r) {
					// Result is kept in assetBundleCache for later use by the caller.
					assetBundleCache = r;
				}
			));
		}
	}

	// AssetBundleでファイル読み込み
	public IEnumerator LoadAssetBundle(string assetPath, string assetName, string hash, string crc, System.Action<AssetBundle> callback)
	{
		// AssetBundleのpath
		string url = assetPath;
		// assetPath is already the full URL. Convert.ToUInt32 on the CRC throws if it is not a
		// decimal number that fits in 32 bits.
		Debug.Log(url);
		// AssetBundleの読み込み
		var www = WWW.LoadFromCacheOrDownload(url, Hash128.Parse(hash), System.Convert.ToUInt32(crc));
		// Yielding the WWW suspends the coroutine until the request completes; with an unchanged
		// hash the cached copy is used instead of downloading.
		yield return www;
		// Polls once per frame while the request is still running, logging its error text.
		while (!www.isDone)
		{
			Debug.Log(www.error);
			yield return null;
		}
		// The bundle is taken before Dispose releases the request.
		AssetBundle bundle = www.assetBundle;
		// 後始末
		www.Dispose();

		// Invoked once, after the request has finished.
		callback(bundle);
	}

	public void GetAssetBundleList2()
	{
		int id = 0;	// assetbundle_listにあるidを指定
		// _onGetAssetBundleList2 continues the chain with GetCard.
		GetMasterAssetBundleAPI apiObj = new GetMasterAssetBundleAPI(id, 0, _onGetAssetBundleList2);
		Singleton<MC_ApiMng>.getInstance.createApi("GetMasterAssetBundleAPI", apiObj);
		Singleton<MC_ApiMng>.getInstance.request("GetMasterAssetBundleAPI");
	}

	public void GetCard()
	{
		// Requests the "M_CARD" table; _onGetMasterTable then moves the scene to SETUP.
		GetMasterTableAPI apiObj = new GetMasterTableAPI("M_CARD", _onGetMasterTable);
		Singleton<MC_ApiMng>.getInstance.createApi("GetMasterTableAPI", apiObj);
		Singleton<MC_ApiMng>.getInstance.request("GetMasterTableAPI");
	}

	void _onGetAssetBundleList2(bool bConnect)
	{
		// On failure the scene stays in WAIT, since no later request is sent.
		if (!bConnect)
		{
			Debug.Log("_onGetAssetBundleList2 Error");
			return;
		}
		Debug.Log("_onGetAssetBundleList2 Success" + Singleton<MC_GameData>.getInstance.cResult.CODE);

		GetCard();
	}

	void _onGetDomainServerAPI(bool bConnect)
	{
		if (!bConnect) {
			Debug.Log("_onGetDomainServerAPI Error");
			return;
		}
		Debug.Log("_onGetDomainServerAPI Success" + Singleton<MC_GameData>.getInstance.cResult.CODE);
		// Second step of the chain started in _updateConnecting.
		GetAssetBundleList2(); // アセットバンドル情報を取得する
	}

	void _onGetMasterTable(bool bConnect)
	{
		if (!bConnect)
		{
			Debug.Log("_onGetMasterTable Error");
			return;
		}
		Debug.Log("_onGetMasterTable Success" + Singleton<MC_GameData>.getInstance.cResult.CODE);
		// The next Update builds the UI in _updateSetup while the fade-in started below runs.
		ePhase = E_PHASE.SETUP;

		// フェードイン開始
		Singleton<MC_Loading>.getInstance.startFadeIn();
	}

	/// <summary>
	/// Holds a button label, a prefab path and a sprite name; the sprite name defaults to empty.
	/// </summary>
	class CardInfo
	{
		public string sName;			//! キャラクター名（ボタン用）
		public string sPath;			//! Prefab用パス
		public string sSpName;          //! スプライト名

		// コンストラクタ
		public CardInfo(string sName, string sPath, string sSpName = "")
		{
			this.sName = sName;
			this.sPath = sPath;
			this.sSpName = sSpName;
		}
	}
}
