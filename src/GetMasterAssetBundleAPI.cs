/*
 * Fetches the asset bundle master list. The request carries the caller's platform and download
 * type next to the user id, UUID and transaction id taken from MC_Config and MC_ApiMng. On a
 * response that isError accepts, the list is stored in MC_GameData as a dictionary rather than a
 * list and then saved to MC_LocalData. After that the callback fires and the state is set to
 * COMPLETE.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// マスター情報(AssetBundle)を取得する
/// </summary>
public class GetMasterAssetBundleAPI : MC_ApiBase
{
    private int nUserId;
    private int nPlatform;
    private int nDownloadType;
    private string sUuid = string.Empty;

    public GetMasterAssetBundleAPI(int platform, int downloadtype, OnSuccess onSuccess)
    {
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;

        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID((int)nUserId, sUuid);
        this.nPlatform = platform;
        // Both arguments are kept in fields and sent unchanged, so their valid ranges are whatever
        // the server accepts.
        this.nDownloadType = downloadtype;

        wwwUnit.addParam("USER_ID",       (int)nUserId);
        wwwUnit.addParam("UUID",          sUuid);
        // In this request the transaction id is sent under the key "TRANSACTION", not
        // "TRANSACTIONID".
        wwwUnit.addParam("TRANSACTION",   sTransactionId);
        wwwUnit.addParam("PLATFORM",      this.nPlatform);
        wwwUnit.addParam("DOWNLOAD_TYPE", this.nDownloadType);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + phpName;
    }

    /// <summary>
    /// 正常時の処理
    /// </summary>
    public override void onCompleted(WWW www)
    {
        if (isError(www, true)) {
            this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        //dicJson["L_ASSET_BUNDLE_LIST_2"]を Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2に保存する
        Singleton<MC_GameData>.getInstance.setParamDic<M_ASSET_BUNDLE_LIST_2>((Dictionary<string, object>)dicJson["L_ASSET_BUNDLE_LIST_2"], "ASSET_BUNDLE_NAME");
 
        Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2);

        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
            this.onConnected(true);
        }
        else {
            this.onConnected(false);
        }

        this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }
}
