/*
 * Base class for the game's server requests. The constructor creates a Net_wwwUnit and points both
 * its done and fail callbacks at onCompleted, so each subclass handles success and failure in one
 * method. setUserRequest stores the caller's callback, adds the shared parameters and builds the
 * URL. In onCompleted a subclass calls isError or isFailed, which decrypt and parse the reply into
 * dicJson and store RESULT. It then copies rows with saveRows or mergeRows and calls complete to
 * notify the caller; the error-dialog button handlers retry, return to the title, wipe data or
 * close the dialog.
 */
using System;
using System.Collections.Generic;
using EncryptDecrypt;
using UnityEngine;

/// <summary>
/// APIの基底クラス. 派生クラスが wwwUnit にパラメータとURLを設定し, MC_ApiMng(アセットは MC_ApiAssetMng) が
/// 送信する. 通信が終わると(失敗でも) onCompleted が呼ばれ, isError で応答を dicJson に読む.
/// </summary>
public abstract class MC_ApiBase
{
	public delegate void OnSuccess(bool bConnect);
	public delegate void OnAssetSuccess(string sKey, AssetBundle assetBundle);
	public delegate void OnAssetSuccess_inKeyword(string sKey, AssetBundle assetBundle, object objKeyword);

	public Net_wwwUnit wwwUnit;
	/// <summary> 応答(復号したJSON) </summary>
	public Dictionary<string, object> dicJson;
	/// <summary>
	/// Starts as NONE, becomes ERROR in isFailed, and becomes COMPLETE in complete or
	/// onGameCenterClose.
	/// </summary>
	public MC_ApiMng.E_API_STATE eApiState;
	public string sTransactionId;
	/// <summary> アセットバンドル名 (アセットのAPI) </summary>
	public string sKey;
	public object objKeyword;

	public OnSuccess onConnected;
	public OnAssetSuccess onAssetConnected;
	public OnAssetSuccess_inKeyword onAssetConnected_inKeyword;

	/// <summary> API名 (クラス名) </summary>
	public string keyName { get { return GetType().Name; } }

	/// <summary> サーバーのスクリプト名: "/XxxAPI.php" </summary>
	protected string phpName { get { return "/" + keyName + ".php"; } }

	protected MC_ApiBase()
	{
		wwwUnit = new Net_wwwUnit(SingletonMono<Net_wwwMng>.getInstance);
		wwwUnit.onDone = onCompleted;
		wwwUnit.onFail = onCompleted;
		eApiState = MC_ApiMng.E_API_STATE.NONE;
	}

	/// <summary>
	/// ユーザーのリクエスト: 共通パラメータ (USER_ID, UUID, TRANSACTIONID) と, sDir ("/talk" など) の下のこのAPIのURL
	/// </summary>
	protected void setUserRequest(string sDir, OnSuccess onSuccess)
	{
		// int.Parse throws if the stored user id is empty or not numeric, so a user request cannot
		// be built before a user id is saved.
		int nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		string sUuid = Singleton<MC_Config>.getInstance.sUuId;
		onConnected = onSuccess;
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId);
		// For GetUserAvatarAPI with sDir "/avatar", the URL is sApiUrl +
		// "/avatar/GetUserAvatarAPI.php".
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + sDir + phpName;
	}

	/// <summary>
	/// 応答を読み終えた: 通信の結果を呼び出し元に伝えて完了にする
	/// </summary>
	protected void complete()
	{
		// The caller gets true only when the transfer state is DONE, and its callback runs before
		// eApiState becomes COMPLETE.
		onConnected(wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE);
		eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}

	/// <summary>
	/// 応答の一覧 (キーは行の型名) で MC_GameData の一覧を置き換え, ローカルデータに保存する
	/// </summary>
	protected void saveRows<T>() where T : new()
	{
		// The reply must hold an object under the row type's name, for example "L_USER_AVATAR".
		// setParams replaces the whole list, and that list is then written to local data.
		Singleton<MC_GameData>.getInstance.setParams<T>((Dictionary<string, object>)dicJson[typeof(T).Name]);
		Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.getParams<T>());
	}

	/// <summary>
	/// 応答の行 (キーは行の型名) をローカルデータの一覧に入れる: 同じIDの行は置き換え, 無い行は足して保存する.
	/// 一覧は MC_GameData にも置く.
	/// </summary>
	protected void mergeRows<T>(Func<T, int> getId) where T : new()
	{
		// Integer ids are compared through the string overload as their decimal text.
		mergeRows<T>(row => getId(row).ToString());
	}

	/// <summary>
	/// 同じキー (いくつかの列を合わせたもの) の行を置き換える
	/// </summary>
	protected void mergeRows<T>(Func<T, string> getKey) where T : new()
	{
		List<T> listRows = MC_Master.convartClass_fromDics<T>((Dictionary<string, object>)dicJson[typeof(T).Name]);
		// If nothing is saved yet, the list starts empty, so the first merge stores exactly the
		// reply rows.
		List<T> listLocal = Singleton<MC_LocalData>.getInstance.loadData<T>() ?? new List<T>();
		// With local keys 1, 2, 3 and reply keys 2, 4, local 2 is removed. AddRange then gives 1,
		// 3, 2, 4: reply rows go to the end, and duplicates inside the reply are all kept.
		listLocal.RemoveAll(local => listRows.Exists(row => getKey(row) == getKey(local)));
		listLocal.AddRange(listRows);
		Singleton<MC_GameData>.getInstance.copyParams(listLocal);
		Singleton<MC_LocalData>.getInstance.saveData(listLocal);
	}

	/// <summary>
	/// 通信完了 (失敗時も呼ばれる)
	/// </summary>
	public abstract void onCompleted(WWW www);

	/// <summary>
	/// 通信エラー(エラーダイアログを出す)なら true. 応答を復号して dicJson に, RESULT を MC_GameData.cResult に置く.
	/// bServerCheck が true のときは RESULT のコードが成功(200)以外もエラーにする.
	/// </summary>
	public bool isError(WWW www, bool bServerCheck = false)
	{
		// If MC_ApiMng judges the transfer itself failed, this returns before the body is
		// decrypted.
		if (Singleton<MC_ApiMng>.getInstance.isClientError(this, www))
		{
			return true;
		}

		// JSON that is not an object becomes null through the as cast and is handled by the check
		// below.
		dicJson = MiniJSON_2.Json.Deserialize(new EncryptDecrypt256().DecryptRJ256(www.text)) as Dictionary<string, object>;
		if (dicJson == null || !(dicJson.ContainsKey("RESULT") && dicJson["RESULT"] is Dictionary<string, object>))
		{
			// 読めない応答はクライアントエラーとして扱う
			return Singleton<MC_ApiMng>.getInstance.isClientError(this, null);
		}

		RESULT cResult = MC_Master.convartClass_fromDic<RESULT>((Dictionary<string, object>)dicJson["RESULT"]);
		// The RESULT is stored even when bServerCheck is false, so callers can still read its
		// code.
		Singleton<MC_GameData>.getInstance.cResult = cResult;
		// Without bServerCheck, any readable reply counts as success here.
		return bServerCheck && Singleton<MC_ApiMng>.getInstance.isServerError(this, cResult);
	}

	/// <summary>
	/// isError (既定ではサーバーの結果コードも見る) でエラーなら, このAPIをエラーの状態にして true
	/// </summary>
	protected bool isFailed(WWW www, bool bServerCheck = true)
	{
		if (!isError(www, bServerCheck))
		{
			return false;
		}
		// Only the failure path sets the state here; on success the state is left for complete to
		// set.
		eApiState = MC_ApiMng.E_API_STATE.ERROR;
		return true;
	}

	#region エラーダイアログのボタン

	/// <summary>
	/// 再接続: エラーの前のウィンドウに戻して同じリクエストをもう一度送る
	/// </summary>
	public void onRetry(GameObject go = null, MC_WindowMng.E_BTN_TYPE eBtnType = MC_WindowMng.E_BTN_TYPE.ONE)
	{
		Singleton<MC_WindowMng>.getInstance.closeWindow(_getPrevWindowId(Singleton<MC_ApiMng>.getInstance.listPrevErrorWindowId));
		// The dialog is closed before the resend, so the earlier window is shown again while the
		// request repeats.
		Singleton<MC_ApiMng>.getInstance.reConnect();
	}

	public void onRetry_asset(GameObject go = null, MC_WindowMng.E_BTN_TYPE eBtnType = MC_WindowMng.E_BTN_TYPE.ONE)
	{
		Singleton<MC_WindowMng>.getInstance.closeWindow(_getPrevWindowId(Singleton<MC_ApiAssetMng>.getInstance.listPrevErrorWindowId));
		Singleton<MC_ApiAssetMng>.getInstance.reConnect();
	}

	/// <summary>
	/// タイトルへ: 通信を全て取りやめてタイトルに戻る
	/// </summary>
	public void onTitle(GameObject go = null, MC_WindowMng.E_BTN_TYPE eBtnType = MC_WindowMng.E_BTN_TYPE.ONE)
	{
		Singleton<MC_WindowMng>.getInstance.closeWindow(0);
		// Both managers' queues are cancelled before the scene change, so no pending reply runs
		// against the title scene.
		Singleton<MC_ApiMng>.getInstance.cancelConnect_all();
		Singleton<MC_ApiAssetMng>.getInstance.cancelConnect_all();
		Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
	}

	public void onTitle_asset(GameObject go = null, MC_WindowMng.E_BTN_TYPE eBtnType = MC_WindowMng.E_BTN_TYPE.ONE)
	{
		onTitle(go, eBtnType);
	}

	/// <summary>
	/// 引き継ぎ: 引き継ぎメニューのあるタイトルに戻る
	/// </summary>
	public void onTransfer(GameObject go = null, MC_WindowMng.E_BTN_TYPE eBtnType = MC_WindowMng.E_BTN_TYPE.ONE)
	{
		onTitle(go, eBtnType);
	}

	/// <summary>
	/// お問い合わせ: 問い合わせページを開く (ダイアログは残す)
	/// </summary>
	public void onInquiry(GameObject go = null, MC_WindowMng.E_BTN_TYPE eBtnType = MC_WindowMng.E_BTN_TYPE.ONE)
	{
		Application.OpenURL(MC_Master.getInquiryUrl());
	}

	/// <summary>
	/// データ削除: 端末のデータを全て消してタイトルに戻る
	/// </summary>
	public void onDataReset(GameObject go = null, MC_WindowMng.E_BTN_TYPE eBtnType = MC_WindowMng.E_BTN_TYPE.ONE)
	{
		// Local files, in-memory game data and player prefs are all cleared before going back to
		// the title.
		Singleton<MC_LocalData>.getInstance.removeDataAll(true);
		Singleton<MC_GameData>.getInstance.resetAll();
		Singleton<MC_PlayerPrefs>.getInstance.deleteAll();
		onTitle(go, eBtnType);
	}

	/// <summary>
	/// ID連携なし: ダイアログを閉じ, このリクエストは終える
	/// </summary>
	public void onGameCenterClose(GameObject go = null, MC_WindowMng.E_BTN_TYPE eBtnType = MC_WindowMng.E_BTN_TYPE.ONE)
	{
		Singleton<MC_WindowMng>.getInstance.closeWindow(_getPrevWindowId(Singleton<MC_ApiMng>.getInstance.listPrevErrorWindowId));
		// The state is set to COMPLETE without calling onConnected, so the caller's callback never
		// runs for this request.
		eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}

	/// <summary>
	/// エラーの直前に出ていたウィンドウ (無ければ 0)
	/// </summary>
	private static int _getPrevWindowId(List<int> listPrevErrorWindowId)
	{
		// For a list [3, 7] this returns 7; for an empty list it returns 0.
		return listPrevErrorWindowId.Count == 0 ? 0 : listPrevErrorWindowId[listPrevErrorWindowId.Count - 1];
	}

	#endregion
}
