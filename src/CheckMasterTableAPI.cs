/*
 * Checks whether the locally stored master tables match the server's master management table. The
 * constructor sets the user parameters, a platform value and a URL with no sub-path. onCompleted
 * stores the M_MASTER_MANAGEMENT rows, reads them back from local storage, and for each row calls
 * CheckDifferent through reflection, using the row's TABLE_ID as the generic type. The callback
 * gets true only if every table matches and the request is DONE.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;

public class CheckMasterTableAPI : MC_ApiBase {

	/// <summary>
	/// フィールド
	/// </summary>
	private int nUserId;
	private string sUuid = string.Empty;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public CheckMasterTableAPI( MC_ApiBase.OnSuccess onSuccess )
	{
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;

		onConnected = onSuccess;
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId );
		wwwUnit.addParam("PLATFORM", 2);
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + phpName;
	}

	/// <summary>
	/// レスポンスの差分が存在するか確認
	/// </summary>
	public bool CheckDifferent<T>(M_MASTER_MANAGEMENT mData) where T : new()
	{
		// Loads every stored row of type T, since the null condition is used. The result is true
		// only when the list exists and its count equals CNT. For example, CNT 12 with 12 local
		// rows gives true, and 11 rows gives false.
		List<T> listMaster = Singleton<MC_LocalData>.getInstance.loadData<T>(null, MC_LocalData.E_CONDITION.AND);
		if(null != listMaster && mData.CNT == listMaster.Count)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 通信完了時の処理
	/// </summary>
	public override void onCompleted (WWW www )
	{
		// エラー
		if ( isError(www, true) )
		{
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

		// マスタ管理テーブルからDB更新
		Singleton<MC_GameData>.getInstance.setParams<M_MASTER_MANAGEMENT>((System.Collections.Generic.Dictionary<string, object>)dicJson["M_MASTER_MANAGEMENT"]);
		Singleton<MC_LocalData>.getInstance.saveData<M_MASTER_MANAGEMENT>(Singleton<MC_GameData>.getInstance.listM_MasterManagement);
		// The rows are read back from local storage instead of from MC_GameData, so the loop
		// checks what saveData actually persisted.
		List<M_MASTER_MANAGEMENT> LocalData = Singleton<MC_LocalData>.getInstance.loadData<M_MASTER_MANAGEMENT>(null, MC_LocalData.E_CONDITION.AND);
		bool bFlg = true;
		for(int i=0; i<LocalData.Count; i++)
		{
			M_MASTER_MANAGEMENT mData = LocalData.Find(ret => ret.TABLE_ID == LocalData[i].TABLE_ID);
			MethodInfo methodInfo = typeof( CheckMasterTableAPI ).GetMethod("CheckDifferent");
			//※CheckDifferentジェネリック情報取得
			MethodInfo genericMethod = methodInfo.MakeGenericMethod(System.Type.GetType(mData.TABLE_ID));
		    //※Generic処理を起動
			if(!(bool)genericMethod.Invoke(this,new M_MASTER_MANAGEMENT[]{mData}))
			{
				// One mismatch is enough to set the flag to false. The loop still goes on through
				// the remaining rows.
				bFlg = false;
			}
		}

		if(bFlg && wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
		{
			onConnected.Invoke(true);
		}
		else
		{
			onConnected.Invoke(false);
		}

		// 成功時処理終了
		eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
		return;
	}

}
