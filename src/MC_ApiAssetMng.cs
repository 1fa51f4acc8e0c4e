/*
 * Queues asset-bundle download requests by key and moves each one through the states NONE, ENTRY,
 * CONNECT and COMPLETE from a per-frame update. createApi registers a request and request marks it
 * ENTRY. update then either serves an already loaded bundle, loads a stored local pack, or starts
 * a network download, and it removes COMPLETE entries one per call. sConectKey tracks the entry
 * most recently sent to connect, for progress and reconnect. nErrorWindowId makes the error checks
 * keep reporting failure until reConnect or disponeAllConnect clears it. init must run first,
 * since the constructor leaves the dictionary null.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class MC_ApiAssetMng : Singleton<MC_ApiAssetMng> {
	/// <summary>
	/// Key of the entry that most recently entered CONNECT; cleared to empty when an entry
	/// completes.
	/// </summary>
	private string sConectKey;
	
	private Dictionary<string, MC_ApiBase> dicApi;
	
	/// <summary>
	/// Id of the error window currently shown; zero means none, and any other value makes both
	/// error checks return true at once.
	/// </summary>
	private int nErrorWindowId;
	
	public List<int> listPrevErrorWindowId;				// エラーウィンドウIDを保持していこうと思います
	
	public MC_ApiAssetMng(){ }
	
	// 一時保存機能
	private void _saveLocalTransaction(string sTransactionId, string sApiName) {
		APITRANSACTION apitransaction = new APITRANSACTION();
		apitransaction.TRANSACTIONID = sTransactionId;
		apitransaction.API = sApiName;
		apitransaction.DODATE = createDate();
		
		Singleton<MC_LocalData>.getInstance.saveData(apitransaction);
	}
	private void _deleteLocalTransaction() {
		// Empties every stored APITRANSACTION record, not only the one for the finished key.
		Singleton<MC_LocalData>.getInstance.emptyData<APITRANSACTION>();
	}
	
	/**
	 * @brief		: 初期化処理
	 * @param[in]	: なし
	 * @return		: なし
	 */
	public void init() {
		dicApi = new Dictionary<string, MC_ApiBase>();
		listPrevErrorWindowId = new List<int>();
		nErrorWindowId = 0;
	}
	
	/**
	 * @brief		: 廃棄処理
	 * @param[in]	: なし
	 * @return		: なし
	 */
	public void remove() {}
	
	/**
	 * @brief		: 更新処理
	 * @param[in]	: なし
	 * @return		: なし
	 */
	public void update() {
		
		int count = 0;
		// count grows for every entry visited whatever its state, so at most
		// MULTIPLE_API_CONNECT_NUM entries are looked at per call.
		foreach(var key in dicApi)
		{
			// 同時に通信できる量を制限
			if(MC_Def.MULTIPLE_API_CONNECT_NUM <= count)
				break;
			
			switch(key.Value.eApiState) {
				case MC_ApiMng.E_API_STATE.NONE:
					break;
				case MC_ApiMng.E_API_STATE.ENTRY:
				{
					// ウインドウがなくなったら コールバック メッセージバルーン表示
					if(Singleton<MC_WindowMng>.getInstance.isBackWindow() == true)
						return;
					
					// 読込済み
					if(Singleton<AssetBundleMng>.getInstance.isAssetBundle(key.Value.sKey) == true) {
						if(key.Value.onAssetConnected != null) {
							key.Value.onAssetConnected(key.Value.sKey, Singleton<AssetBundleMng>.getInstance.getAssetBundle(key.Value.sKey));
						}else{
							key.Value.onAssetConnected_inKeyword(key.Value.sKey, Singleton<AssetBundleMng>.getInstance.getAssetBundle(key.Value.sKey), key.Value.objKeyword);
						}
						// The callback has already run, so the entry is marked COMPLETE and
						// removed by a later update.
						key.Value.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
						
						return;
					}
					
					sConectKey = key.Key;
					key.Value.eApiState = MC_ApiMng.E_API_STATE.CONNECT;
					
					// ローカルパック情報取得
					string data = Singleton<MC_PlayerPrefs>.getInstance.getData(key.Value.wwwUnit.sPath);
					if(string.IsNullOrEmpty(data) == false &&	// nullではない
					   key.Value.wwwUnit.nVersion <= int.Parse(Regex.Replace(data, @"[^0-9]", ""))) // 版数上 or 同一版数で最新
					{
						// Deletes the stored version entry before loading, so the local pack is
						// used once and later requests go to the network.
						Singleton<MC_PlayerPrefs>.getInstance.delete(key.Value.wwwUnit.sPath);
						
						string sPath = MC_Def.LOCAL_ASSETBUNDLE_DIR + key.Value.wwwUnit.sPath + ".pack";
						SingletonMono<Net_wwwMng>.getInstance.StartCoroutine(Singleton<AssetBundleMng>.getInstance.load(sPath, key.Value.wwwUnit));
					}else{
						SingletonMono<Net_wwwMng>.getInstance.request(key.Key, key.Value.wwwUnit);
					}
					
					// 一時保存機能
					_saveLocalTransaction(key.Value.sTransactionId, key.Value.keyName);
					
					break;
				}
				case MC_ApiMng.E_API_STATE.CONNECT:
					break;
				case MC_ApiMng.E_API_STATE.COMPLETE:
					
					// Dictionary変更を取り消すため
					dicApi.Remove(key.Key);
					
					// 接続完了なのでリセット
					sConectKey = string.Empty;
					
					// 一時保存機能
					_deleteLocalTransaction();
					
					// The download balloon is hidden only once the last queued entry has finished.
					if(dicApi.Count == 0)
						Singleton<MC_Loading>.getInstance.hideDLBalloon();
					
					return;
				case MC_ApiMng.E_API_STATE.ERROR:
					break;
			}
			
			count++;
		}
	}
	
	/**
	 * @brief		: 接続情報設定
	 * @param[in]	: キー
	 * @param[in]	: API共通
	 * @return		: なし
	 */
	public void createApi(string sKey, MC_ApiBase apiBase) {
		
		// 待機時以外は通信しない
		if(apiBase.eApiState != MC_ApiMng.E_API_STATE.NONE)
			return;
		
		// 既に同じキーがあった場合は上書き保存
		if(dicApi.ContainsKey(sKey) == true) {
			// For a duplicate key, only the new unit's settings are copied into the stored entry
			// and the passed apiBase itself is not kept.
			dicApi[sKey].wwwUnit.setSameUnit(apiBase.wwwUnit);
			return;
		}
		
		dicApi.Add(sKey, apiBase);
	}
	
	/**
	 * @brief		: 通信状態を「リクエスト」に指定
	 * @param[in]	: キー
	 * @return		: なし
	 */
	public void request(string sKey) {
		
		if(dicApi.ContainsKey(sKey) == false)
			return;
		
		// iosではA-Bテストで同じアセットをリクエスト呼出しして、AssetBundleCreateRequestでキャストエラーが発生する場合があった
		if(string.Empty == dicApi[sKey].wwwUnit.sUrl || MC_ApiMng.E_API_STATE.ENTRY <= dicApi[sKey].eApiState)
			return;
		
		dicApi[sKey].eApiState = MC_ApiMng.E_API_STATE.ENTRY;
		dicApi[sKey].wwwUnit.setBinary();
	}
	
	/**
	 * @brief		: 通信キーの有無
	 * @param[in]	: 通信キー
	 * @return		: 有 or 無
	 */
	public bool isContainsKey(string sKey) {
		return dicApi.ContainsKey(sKey);
	}
	
	/**
	 * @brief		: 再接続
	 * @param[in]	: なし
	 * @return		: なし
	 */
	public void reConnect() {
		// While the current entry is still at or before ENTRY, nothing is reset, including the
		// error window id.
		if(string.IsNullOrEmpty(sConectKey) == false && dicApi[sConectKey].eApiState <= MC_ApiMng.E_API_STATE.ENTRY)
			return;
		
		if(string.IsNullOrEmpty(sConectKey) == false) {
			dicApi[sConectKey].eApiState = MC_ApiMng.E_API_STATE.ENTRY;
		}
        nErrorWindowId = 0;
	}
	
	/**
	 * @brief		: 解放処理
	 * @param[in]	: なし
	 * @return		: なし
	 */
	public void disponeAllConnect() {
        nErrorWindowId = 0;
		if(dicApi.Count == 0)
			return;
		
		// Disposes each unit but keeps the entries in the dictionary.
		foreach(var unit in dicApi) {
			unit.Value.wwwUnit.dispone();
		}
	}
	
	/**
	 * @brief		: 接続キャンセル
	 * @param[in]	: なし
	 * @return		: なし
	 */
	public void cancelConnect_all() {
		// Drops every unit reference before clearing, so entries still held elsewhere no longer
		// point at their units.
		foreach(var key in dicApi.Keys) {
            dicApi[key].wwwUnit = null;
		}

        dicApi.Clear();
	}
	
	/**
	 * @brief		: 通信中にエラーが発生か
	 * @param[in]	: APIクラス
	 * @param[in]	: WWWクラス
	 * @return		: 有 or 無
	 */
	public bool isAssetError(MC_ApiBase apiBase, WWW www) {
		
        // エラー表示しましたが、画面戻るを選択しなかったら（接続中画面で）またエラーを表示するから
        if(nErrorWindowId != 0)
            return true;
			
		// A WWW with no error counts as success and clears the retry window history; an error adds
		// the current window id before showing the error dialog.
		if(null != www) {
			// エラーコード回避[ERROR 404 : File not found]
			if(string.IsNullOrEmpty(www.error) == true) {
				// リトライ確認用の保持エラーウィンドウをクリアします
				listPrevErrorWindowId.Clear();
				
				return false;
			}
			
			Debug.Log(apiBase.wwwUnit.sUrl + " : " + www.error);
			
			// リトライ確認用の保持エラーウィンドウを追加します
			listPrevErrorWindowId.Add(Singleton<MC_WindowMng>.getInstance.getCurrentWindowId());
			
			Dictionary<string, string> dicString = new Dictionary<string, string>();
			dicString.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_Error"));
			// Error code suffix uses the key name with "API" removed, e.g. "AssetAPI" gives
			// "Asset".
			dicString.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Mess_DownloadError") + MC_Master.getErrorCode(20, 0, apiBase.keyName.Replace("API", "")));
			dicString.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_Reconnect"));
			dicString.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_Title"));
			nErrorWindowId = Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.ADD, "Win_Error", dicString, 
				MC_WindowMng.E_BTN_TYPE.TWO, 0, apiBase.onRetry_asset, apiBase.onTitle_asset);
		}else{
			Dictionary<string, string> dicString = new Dictionary<string, string>();
			dicString.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_Error"));
			dicString.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Mess_ClientError") + MC_Master.getErrorCode(20, 0, apiBase.keyName.Replace("API", "")));
			dicString.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_Reconnect"));
			dicString.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_Title"));
			nErrorWindowId = Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.ADD, "Win_Error", dicString, 
				MC_WindowMng.E_BTN_TYPE.TWO, 0, apiBase.onRetry_asset, apiBase.onTitle_asset);
		}
		
		// Both error branches end here, releasing navigation and hiding the connecting icon before
		// reporting failure.
		Singleton<MC_Navigation>.getInstance.releaseForced();
		Singleton<MC_IconConnect>.getInstance.hide(false);
		
		return true;
	}
	
	/**
	 * @brief		: クライアント内でエラーが発生か(アセットバンドル)
	 * @param[in]	: APIクラス
	 * @param[in]	: AssetBundleCreateRequestクラス
	 * @return		: 有 or 無
	 */
	public bool isClientError_asset(MC_ApiBase apiBase, AssetBundleCreateRequest asset) {
		
        // エラー表示しましたが、画面戻るを選択しなかったら（接続中画面で）またエラーを表示するから
        if(nErrorWindowId != 0)
            return true;
        
		// A null request or a finished request with no bundle counts as an error; only a loaded
		// bundle returns false.
		if(null != asset) {
			if(null != asset.assetBundle)
				return false;
			
			Debug.Log(apiBase.wwwUnit.sUrl + " : " + asset.progress);
		}
		
		return true;
	}
	
	/**
	 * @brief		: トランザクションIDの作成
	 * @param[in]	: ユーザーID
	 * @param[in]	: UUID
	 * @return		: 作成したトランザクションID
	 */
	public string createTransactionID(int nUserId, string sUuid) {
		// ミリセカンドまで対応(ミリセコンドの桁数はサーバー側で制御)
		System.DateTime dt = System.DateTime.Now;
		
		// Milliseconds are appended unpadded, so 5 ms adds one digit and 123 ms adds three.
		return sUuid + dt.ToString("yyyyMMddHHmmss") + dt.Millisecond;
	}
	
	/**
	 * @brief		: 現在時刻を文字列で取得
	 * @param[in]	: なし
	 * @return		: 現時刻
	 */
	public string createDate() {
		return System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
	}
	
	/**
	 * @brief		: 通信中か
	 * @param[in]	: なし
	 * @return		: 通信中か
	 */
	public bool isConnect() {
		return 0 < dicApi.Count;
	}
	
	/**
	 * @brief		: 通信数取得
	 * @param[in]	: なし
	 * @return		: 通信中の数
	 */
	public int getConnectCount() {
		return dicApi.Count;
	}
	
	/**
	 * @brief		: 現在の通信中のプログレスバー値を取得
	 * @param[in]	: なし
	 * @return		: 0 ~ 1
	 */
	public float getProgressValue() {
		// Returns 0 when idle, when no key is current (an empty key is not found), or when the
		// unit was cleared by cancelConnect_all.
		if(!isConnect() || null == sConectKey || false == dicApi.ContainsKey(sConectKey) || null == dicApi[sConectKey].wwwUnit)
			return 0f;
		
		return dicApi[sConectKey].wwwUnit.getProgress();
	}
}
