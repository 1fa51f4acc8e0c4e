/// <summary>
/// マスタデータ同期モデルクラス
/// 　マスタデータテーブルの同期に関する処理を記述するクラス
/// </summary>
using System;


using BrireFen;
using BrireFen.WebApi;
using BrireFen.Dialog;

/// <summary>
/// Decides, from network state and the last stored check time, whether master data needs a version
/// check. If so, it asks LoadDataSyncController to run it and offers a dialog that reloads the
/// Title scene.
/// </summary>
public class MasterModel
{
	/// <summary>
	/// マスタテーブルを示す　L_LAST_UPDATEテーブルの識別名
	/// </summary>
	private const string Const_MASTER_TABLES = "MASTER_TABLES";

	/// <summary>
	/// マスタデータベースの更新を促す旨のダイアログのOKボタン押下時の処理
	/// </summary>
	static EventDelegate.Callback _OnClickMustMasterUpdateOKButtonMethod;
	/// <summary>
	/// マスタデータベースの更新を促す旨のダイアログのキャンセルボタン押下時の処理
	/// </summary>
	static EventDelegate.Callback _OnClickMustMasterUpdateCancelButtonMethod;

	/// <summary>
	/// イニシャルデータのバージョン情報取得要求
	/// </summary>
	public void CheckMasterVersionUp(){
		//インターネット接続がないなら処理を行わない
		if (!NeedMasterVersionCheck()) {
			// This branch is also reached with no network connection, because
			// NeedMasterVersionCheck returns false in that case too.
			Log4u.Log("マスター同期チェックをスキップします.(チェックを行う時間間隔が経過していない為)");
			return;
		}

		//インスタンス存在チェック
		if(WebApiController.Instance == null){
			UnityEngine.Debug.LogError("WebApiController.Instanceがnullです.");
			return;
		}

		//同期コントローラーを取得
		LoadDataSyncController loadDataSync = WebApiController.Instance.gameObject.GetComponent<LoadDataSyncController>();
		if(loadDataSync == null){
			UnityEngine.Debug.LogError("LoadDataSyncControllerがnullです.");
			return;
		}

		//成功した場合、マスター更新可能ならアプリの立ち上げを促すダイアログを表示
		loadDataSync.InductionMasterVersionUpdate( () => {
			CommonDialogs.CreateOneButtonDialogMedium
			(CommonText.Get("MasterVersionUpRequest_Dialog_Title"),
			 CommonText.Get("MasterVersionUpRequest_Dialog_Message"),
			 CommonText.Get("OK"),
			 () => {
				//タイトルのシーンを呼び出す.
				SingletonMonoBehaviour<FadeSceneLoad>.Instance.LoadLevel("Title", 5f);
			}
			);
		});
	}
	/// <summary>
	/// マスター同期チェックを行う必要があるかを調べる
	/// </summary>
	/// <returns><c>true</c> マスター同期チェックを行う 必要が<c>false</c> ない</returns>
	private bool NeedMasterVersionCheck()
	{
		//インターネット接続がない場合は、何もしない。
		if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable) {
			return false;
		}

		//現状は、最後の接続時刻から n分(仮60分)は、同期チェックをスキップ
		
		//最後のマスターテーブル同期チェック時刻（の文字列）を取得
		SqlCondition sqlCond = new SqlCondition();
		// The last check time is stored as an L_LAST_UPDATE row whose LOCAL_TABLE_NAME is
		// MASTER_TABLES, and at most one row is read.
		sqlCond.Where("LOCAL_TABLE_NAME", Const_MASTER_TABLES);
		sqlCond.Limit(1);
		var resLastUpdate = LocalDataController.GetData<L_LAST_UPDATE>(sqlCond);
		
		DateTime nowDateTime = DateTime.Now;
		DateTime lastMasterVersioDateTime;
		//マスター同期チェック情報が取得できた場合
		if (resLastUpdate.Count > 0) {
			//日付型に変換できなかった場合は、無条件に同期チェックを行う
			if (!DateTime.TryParse (resLastUpdate[0].LASTUPDDATE, out lastMasterVersioDateTime)) {
				// Every path that returns true first stores the current time, so the next call
				// within the span returns false even if CheckMasterVersionUp stops early
				// afterwards.
				UpdateLocalMasterTablesLastCheckDate (nowDateTime.ToString ());
				return true;
			}
		}
		//マスター同期チェック情報が取得できない場合は、無条件に同期チェックを行う
		else {
			UpdateLocalMasterTablesLastCheckDate (nowDateTime.ToString ());
			return true;
		}


		//最終確認時刻 + 時間差異数値（min）よりも、現在時刻が後の場合は、
		//最終確認時刻を現在時刻に更新して、trueを返す。
		string checkUpdateMinutesSpan = CommonSetting.Get("CheckMasterUpdateMinutesSpan");
		if ( string.IsNullOrEmpty(checkUpdateMinutesSpan) ){
			checkUpdateMinutesSpan = "60";
		}
		// The span defaults to 60 minutes when the setting is empty, and a non-numeric value makes
		// double.Parse throw FormatException. Example: last check 10:00, span 60, now 11:05; 10:00
		// is before 10:05, so it returns true, while at 10:59 it returns false.
		double checkMasterUpdateMinutesSpan = double.Parse(checkUpdateMinutesSpan);
		if (lastMasterVersioDateTime < nowDateTime.AddMinutes (-checkMasterUpdateMinutesSpan)) {
			UpdateLocalMasterTablesLastCheckDate (nowDateTime.ToString ());
			return true;

		}


		return false;

	}

	/// <summary>
	/// ローカルのマスターデータベースの最終確認時刻を更新する
	/// </summary>
	/// <param name="lastCheckDate">Last check date.</param>
	private void UpdateLocalMasterTablesLastCheckDate(string lastCheckDate){
		//上記を満たした場合は、マスターデータベースの同期が必要ということで、Lastupdateテーブルのnullをリプレースする（デフォ値はnull)
		L_LAST_UPDATE wk = new L_LAST_UPDATE();
		wk.LOCALTABLENAME = Const_MASTER_TABLES;
		wk.LASTUPDDATE = lastCheckDate == null ? string.Empty : lastCheckDate;
		LocalDataController.SetData<L_LAST_UPDATE>(wk);
	}

}
