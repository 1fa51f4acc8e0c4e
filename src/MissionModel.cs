/// <summary>
/// ミッションモデルクラス
/// </summary>
using System;
using UnityEngine;
using System.Collections.Generic;
using BrireFen;
using BrireFen.WebApi;

/// <summary>
/// Wraps the mission web APIs and the local L_MISSION, L_REWARD and L_LAST_UPDATE tables. Each API
/// method keeps its controller in a field so the completion lambda can read the result, and
/// SetLocalMission keeps the mission last-update date in step with the saved rows.
/// </summary>
public class MissionModel
{
	/// <summary>
	/// ミッションリスト取得API
	/// </summary>
	private GetMissionListAPIController getMissionListApi;
	/// <summary>
	/// ミッション報酬受取API
	/// </summary>
	private ReceiveMissionRewardAPIController receiveMissionRewardApi;
	/// <summary>
	/// ミッション達成API
	/// </summary>
	private ClearMissionAPIController clearMissionApi;

	/// <summary>
	/// 報酬受け取り完了ステータス
	/// </summary>
	public int receiveRewardStatus = 1;

	/// <summary>
	/// ミッションを取得
	/// </summary>
	/// <param name="onResultAction">取得完了時の処理</param>
	public void GetMissionListApi(Action onResultAction){
        //ローカルに保存したミッションIDの最終値を取得
		int lastMissionId = GetLastMissionId();
		//最終更新日を指定して作成する場合
		string lastLocalMissionUpdateDate = GetLastLocalMissionUpdateDate();
		// The request carries the highest local mission ID and the stored L_MISSION update date;
		// these are 0 and null when no mission rows or last-update row exist locally.
		getMissionListApi = new GetMissionListAPIController(lastMissionId, lastLocalMissionUpdateDate);

		//コールバック設定
		getMissionListApi.RequestMethod = ()=>{
			// The callback only invokes onResultAction; this method stores nothing from the
			// response itself.
			onResultAction.Invoke();
		};
		//API呼び出し
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<GetMissionListAPIResponse>(getMissionListApi);

	}

	/// <summary>
	/// ミッション報酬受け取りをAPIで行う
	/// </summary>
	/// <param name="missionId">ミッションID</param>
	public void ReceiveMissionRewardApi(int missionId, Action completeReceiveAction, Action notReceiveAction){
		// The lambda reads the field, not a local copy, so a second call made before the first
		// completes replaces the controller, and the earlier callback then reads the newer one.
		receiveMissionRewardApi = new ReceiveMissionRewardAPIController(missionId);

		//コールバック設定
		receiveMissionRewardApi.RequestMethod = ()=>{
			// receiveRewardStatus changes only on success, so after a failure it still holds the
			// last successful STATUS or its initial 1.
			if( receiveMissionRewardApi.ISSUCCESS ){
				//報酬受け取りが完了したタイミングのステータスを保存
				receiveRewardStatus = receiveMissionRewardApi.STATUS;
				//報酬受け取り成功
				completeReceiveAction.Invoke();
			}else{
				//報酬を受け取れなかった場合
				notReceiveAction.Invoke();
			}
		};
		//API呼び出し
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ReceiveMissionRewardAPIResponse>(receiveMissionRewardApi);
	}

	/// <summary>
	/// ミッション達成をAPIで行う
	/// </summary>
	/// <param name="missionId">ミッションID</param>
	/// <param name="missionType">ミッションタイプ</param>
	public void ClearMissionApi(int missionId, int missionType, Action clearAction, Action errorAction){
		//デフォはアクティブ
		int clearStatus = 1;

		//手動でクリアする場合
		{
			clearStatus = 2;
		}
		clearMissionApi = new ClearMissionAPIController(missionId, missionType, clearStatus);

		//コールバック設定
		clearMissionApi.RequestMethod = ()=>{
			//クリア成功した場合
			if(clearMissionApi.ISCLEAR == 1){
				//移動先情報が存在する場合、画面を移動を促す
				if( clearMissionApi.MOVEURL != string.Empty ){
					//指定ページへ画面遷移
					Application.OpenURL(clearMissionApi.MOVEURL);
				}

				//クリアアクションを起動
				clearAction.Invoke();

			}
			//クリア失敗した場合
			else{
				//エラーアクションを起動
				errorAction.Invoke();
			}
		};
		//API呼び出し
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ClearMissionAPIResponse>(clearMissionApi);
	}


	/// <summary>
	/// ミッションを保存する
	/// </summary>
	public void SetLocalMission(List<BrireFen.WebApi.L_MISSION> missionList)
	{
		// The rows must be written before UpdateLocalMissionUpdateDate runs, since it reads the
		// newest UPD_DATE back from L_MISSION.
		LocalDataController.SetData<BrireFen.WebApi.L_MISSION>(missionList);
		//更新チェック用の最終更新日付を更新
		UpdateLocalMissionUpdateDate();
	}
	/// <summary>
	/// ミッション報酬を保存する
	/// </summary>
	public void SetLocalMissionReward(List<BrireFen.WebApi.L_REWARD> missionRewardList)
	{
		LocalDataController.SetData<BrireFen.WebApi.L_REWARD>(missionRewardList);
	}

	/// <summary>
	/// ミッション報酬の情報をローカルで受け取りにする
	/// </summary>
	public void ReceiveLocalMissionReward(BrireFen.WebApi.U_STATUS uStatus, int lMissionID){
		//ローカルデータの送られてきた情報をアプリ側のデータに更新する
		if( uStatus != null ){
			// A non-null status overwrites the local user status through UserModel before the
			// mission row is marked.
			UserModel userModel = new UserModel();
			userModel.SetLocalUserStatus(uStatus);
		}

		//対象のミッションデータを取得
		SqlCondition sql = new SqlCondition();
		sql.Where("MISSION_ID", lMissionID);
		List<BrireFen.WebApi.L_MISSION> missionList = LocalDataController.GetData<BrireFen.WebApi.L_MISSION>(sql);
		//受取情報をしてに更新
		if(missionList.Count > 0){
			// Only the first matching row is marked received; when no row has that ID, nothing is
			// written.
			missionList[0].ISRECEIVED = 1;
			LocalDataController.SetData<BrireFen.WebApi.L_MISSION>(missionList);
		}
	}

	/// <summary>
	/// ミッション報酬の情報をローカルでクリアにする
	/// </summary>
	public void ClearLocalMissionReward(int lMissionID){
		//対象のミッションデータを取得
		SqlCondition sql = new SqlCondition();
		// Uses the same lookup as ReceiveLocalMissionReward; the clear time is written in local
		// time as yyyy/MM/dd HH:mm:ss, and ISRECEIVED is left unchanged.
		sql.Where("MISSION_ID", lMissionID);
		List<BrireFen.WebApi.L_MISSION> missionList = LocalDataController.GetData<BrireFen.WebApi.L_MISSION>(sql);
		//受取情報をしてに更新
		if(missionList.Count > 0){
			//クリア日時を更新
			missionList[0].CLEAREDDATE = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
			//DBに保存
			LocalDataController.SetData<BrireFen.WebApi.L_MISSION>(missionList);
		}
	}


	/// <summary>
	/// ローカルに保存したミッションリストを取得する
	/// </summary>
	public List<BrireFen.WebApi.L_MISSION> GetLocalMissionList(){
		List<BrireFen.WebApi.L_MISSION> missionList = LocalDataController.GetData<BrireFen.WebApi.L_MISSION>();
		return missionList;
	}

	/// <summary>
	/// ローカルに保存したミッション報酬リストを取得する
	/// </summary>
	/// <returns></returns>
	public List<BrireFen.WebApi.L_REWARD> GetLocalMissionRewardList()
	{
		List<BrireFen.WebApi.L_REWARD> rewardList = LocalDataController.GetData<BrireFen.WebApi.L_REWARD>();
		return rewardList;
	}

	/// <summary>
	/// 取得済みの報酬リストから指定したIDの報酬情報のみを絞り込む
	/// </summary>
	/// <returns>ヒットするならその情報、1つもなければnull</returns>
	public BrireFen.WebApi.L_REWARD GetRewardInfo(int rewardId, List<BrireFen.WebApi.L_REWARD> lMissionRewardList){
		// Scans the list in order and returns the first entry whose REWARDID matches, or null; the
		// list must be non-null.
		BrireFen.WebApi.L_REWARD returnReward = null;
		for(int i = 0, max = lMissionRewardList.Count; i < max; i++){
			if(lMissionRewardList[i].REWARDID == rewardId){
				returnReward = lMissionRewardList[i];
				break;
			}
		}
		return returnReward;
	}

	/// <summary>
	/// ミッションのIDの最終値を取得する
	/// </summary>
	public int GetLastMissionId()
	{
		int lastMissionId = 0;
		//ミッションIDでデータ取得を降順で取得
		SqlCondition sql = new SqlCondition();
		// Sorting by MISSION_ID in descending order with a limit of 1 makes the first row the
		// maximum; the loop keeps the largest ID seen, and an empty table gives 0.
		sql.OrderBy("MISSION_ID", Order.Desc);
		sql.Limit(1);
		List<BrireFen.WebApi.L_MISSION> missionList = LocalDataController.GetData<BrireFen.WebApi.L_MISSION>(sql);
		if( missionList.Count > 0){
			for( int i=0, Max=missionList.Count; i<Max; i++){
				if( lastMissionId < missionList[i].MISSIONID){
					lastMissionId = missionList[i].MISSIONID;
				}
			}
		}
		return lastMissionId;
	}

	/// <summary>
	/// ローカルのミッションの最終更新日を取得
	/// </summary>
	public string GetLastLocalMissionUpdateDate(){

		string returnDateStr = null;
		//最終更新データを取得
		SqlCondition sql = new SqlCondition();
		sql.Where("LOCAL_TABLE_NAME", "L_MISSION");
		sql.Limit(1);
		List<L_LAST_UPDATE> lastUpdMissionList = LocalDataController.GetData<L_LAST_UPDATE>(sql);
		// With no L_MISSION last-update row the result is null, and a stored empty string is
		// returned as it is.
		if( lastUpdMissionList.Count > 0){
			returnDateStr = lastUpdMissionList[0].LASTUPDDATE;
		}
		return returnDateStr;
	}


	/// <summary>
	/// ローカルのミッションの最終更新日を更新
	/// データがDBに流し込まれてる前提で実行
	/// </summary>
	public void UpdateLocalMissionUpdateDate()
	{
		//ミッションデータの更新日時を降順で取得
		SqlCondition sql = new SqlCondition();
		// The newest UPD_DATE among the saved missions becomes the L_MISSION last-update date that
		// GetLastLocalMissionUpdateDate reads; a null UPD_DATE is stored as an empty string.
		sql.OrderBy("UPD_DATE", Order.Desc);
		sql.Limit(1);
		List<BrireFen.WebApi.L_MISSION> missionList = LocalDataController.GetData<BrireFen.WebApi.L_MISSION>(sql);
		if(missionList != null && missionList.Count > 0){
			L_LAST_UPDATE la = new L_LAST_UPDATE();
			la.LOCALTABLENAME = "L_MISSION";
			la.LASTUPDDATE = (missionList[0].UPDDATE == null) ? string.Empty : missionList[0].UPDDATE;

			//ローカルDBをアップデートする
			List<L_LAST_UPDATE> upList = new List<L_LAST_UPDATE>(); upList.Add(la);
			// Nothing is written when the mission table is empty, so any earlier last-update row
			// stays.
			LocalDataController.SetData<L_LAST_UPDATE>(upList);

		}
	}

}
