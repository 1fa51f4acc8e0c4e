/*
 * Drives the data-loading phase in four steps, each continued from an API completion callback.
 * Load fetches the server's master-management list. masterSyncData queues one table download per
 * entry, and SaveData records each table's version as it completes. LoadExtra downloads the rows
 * listed in L_SYNC_TABLE, and CheckData then compares local row counts against the server's CNT
 * values. Progress moves on by setting LoadController.LoadStatus when a counter reaches its
 * target, so the fields targetTable, masterData, cnt and targetCnt carry state between callbacks.
 * TransactionSync also replays queued offline actions through SaveData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.Dialog;
using BrireFen.WebApi;

/// <summary>
/// Lives on a scene object and reaches the LoadController on the GameObject named "Load"; nearly
/// every step changes LoadController.LoadStatus, and only when that controller was found.
/// </summary>
public class LoadDataSyncController : ArcMonoBehaviour {
	/// <summary>
	/// Set by changeLevel as soon as a non-null scene name arrives, even for "Main", where no scene
	/// load follows.
	/// </summary>
	public bool isEnd = false;
	public int totalTable;
	/// <summary>
	/// Checked only by checkMasterData: a value below 1 skips the server consistency check and goes
	/// straight to asset_bundle.
	/// </summary>
	public int targetTotalTable;
	/// <summary>
	/// Countdown of outstanding completions. masterSyncData sets it to the table count,
	/// TransactionSync adds one per replayed request, and SaveData subtracts one per callback.
	/// </summary>
	public int targetTable;
	
	public string targetSceneName;
	/// <summary>
	/// While true, finishing a step clears this flag and leaves LoadStatus unchanged; it is also
	/// forwarded to the WebApiController calls.
	/// </summary>
	public bool isTutorial = false;
	
	/// <summary>
	/// Kept as a field because masterSync and masterSyncData read its MMASTERMANAGEMENT response
	/// after the request finishes.
	/// </summary>
	private GetMasterManagementAPIController masterController;
	/// <summary>
	/// Read by finalCheckMasterData once the check request completes.
	/// </summary>
	private CheckMasterTableAPIController checkMasterTable;
    /// <summary>
    /// FIFO of tables whose downloads are queued. SaveData always consumes index 0, so entries must
    /// be added in the same order the requests are stacked.
    /// </summary>
    private List<BrireFen.WebApi.M_MASTER_MANAGEMENT> masterData;
	/// <summary>
	/// Stays null when no "Load" object exists; every LoadStatus change is guarded against that.
	/// </summary>
	private LoadController loadController;
	/// <summary>
	/// start is set in Load; end is set when the last master table completes, and the difference is
	/// logged in seconds.
	/// </summary>
	private DateTime start;
	private DateTime end;
	private string api;
	/// <summary>
	/// api and downLoadCnt are overwritten on each loop pass in setMasterDataSync, so afterwards
	/// they hold only the last queued L_SYNC_TABLE row.
	/// </summary>
	private string downLoadCnt;
	/// <summary>
	/// Counts SaveSyncData callbacks; compared against targetCnt, the number of L_SYNC_TABLE
	/// downloads queued.
	/// </summary>
	private int cnt = 0;
	private int targetCnt;
	/// <summary>
	/// Short code appended to the error dialog text; set by checkDifferent and
	/// finalCheckMasterData.
	/// </summary>
	private string resultError = string.Empty;
	
	/// <summary>
	/// Entry point of the master sync. The server list arrives asynchronously, and masterSync
	/// continues from there.
	/// </summary>
	public void Load() {
		// Finds the object twice; when it is absent, loadController keeps its previous value.
		if(GameObject.Find("Load") != null) {
			this.loadController = GameObject.Find("Load").GetComponent<LoadController>();       
		}
		
		// Start time for the elapsed-time log written by SaveData when the last table completes.
		start = DateTime.Now;
		
	    // Only exceptions thrown while building or starting the request land here; they are logged
	    // and nothing further happens, so the load does not advance.
	    try {
           	this.masterController = new GetMasterManagementAPIController();
            // Callback assigned before StartApi, so the response is handled by masterSync.
            this.masterController.RequestMethod = masterSync;
            SingletonMonoBehaviour<WebApiController>.Instance.StartApi<GetMasterManagementAPIResponse>(this.masterController, true);
		}
		catch (Exception ex)
		{
			Log4u.Log(ex.ToString(), LogErrorLevel.ERROR);
		}
	}

	/// <summary>
	/// Second stage, started as a coroutine by the caller. It waits only until setMasterDataSync
	/// has queued and dispatched its requests, not until they complete.
	/// </summary>
	public IEnumerator LoadExtra() {
		yield return StartCoroutine(setMasterDataSync());
	}

	/// <summary>
	/// Third stage. The check result is handled later in finalCheckMasterData, not when this
	/// coroutine ends.
	/// </summary>
	public IEnumerator CheckData() {
		yield return StartCoroutine(checkMasterData());
	}
	
	/// <summary>
	/// Routes a scene name. "Title" reloads through Application.LoadLevel, "Main" changes nothing,
	/// and any other name goes through MainSceneController.ChangeScene.
	/// </summary>
	private void changeLevel(string sceneName)
	{
		// A null name returns before isEnd is set.
		if ( sceneName == null ) return;
		isEnd = true;
		
		switch( sceneName )
		{
		case "Main":
			break;
		case "Title":
			Application.LoadLevel(sceneName);
			break;
		default:
			SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene( sceneName );
			
			
			break;
		}
	}

	/// <summary>
	/// Public entry point that replays locally queued API transactions.
	/// </summary>
	public void TransactionSync() {
		TransactionSync(true);
	}

	
	/// <summary>
	/// Each APITRANSACTION row names an API. Known names get a controller built from the stored
	/// TRANSACTIONID plus zero/null placeholder arguments and are started immediately; unknown
	/// names are deleted from the local queue. Example: rows "SellCardAPI" and "Foo" start one
	/// request, raising targetTable by 1, and delete the "Foo" row.
	/// </summary>
	private void TransactionSync(bool doApi) {
		List<BrireFen.WebApi.APITRANSACTION> trandata = LocalDataController.GetData<BrireFen.WebApi.APITRANSACTION>();
		
		// A null result means there is nothing to replay; targetTable is left unchanged.
		if ( trandata == null )
			return;
		
		// Requests are started inside the loop, so their SaveData callbacks may arrive in any
		// order relative to one another.
		foreach ( BrireFen.WebApi.APITRANSACTION data in trandata )
		{
			switch ( data.API )
			{
			case "ChangeCharacterAPI":
				ChangeCharacterAPIController changeCharacterAPIController 
					= new ChangeCharacterAPIController(data.TRANSACTIONID, null);
				changeCharacterAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ChangeCharacterAPIResponse>(changeCharacterAPIController, true);
				// One increment per started request keeps the countdown in step with the SaveData
				// calls that will follow.
				this.targetTable++;
				break;
				
			case "ChangeCostumeAPI":
				ChangeCostumeAPIController changeCostumeAPIController 
					= new ChangeCostumeAPIController(data.TRANSACTIONID, null, null);
				changeCostumeAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ChangeCostumeAPIResponse>(changeCostumeAPIController, true);
				this.targetTable++;
				break;
				
			case "ExpandCostumeBoxAPI":
				ExpandCostumeBoxAPIController expandCostumeBoxAPIController
					= new ExpandCostumeBoxAPIController(data.TRANSACTIONID, 0, 0, 0);
				expandCostumeBoxAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ExpandCostumeBoxAPIResponse>(expandCostumeBoxAPIController, true);
				this.targetTable++;
				break;
				
			case "RankUpAvatarItemAPI":
				RankUpAvatarItemAPIController rankUpAvatarItemAPIController 
					= new RankUpAvatarItemAPIController(data.TRANSACTIONID, 0, 0);
				rankUpAvatarItemAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<RankUpAvatarItemAPIResponse>(rankUpAvatarItemAPIController, true);
				this.targetTable++;
				break;
				
			case "RecycleAvatarItemAPI":
				RecycleAvatarItemAPIController recycleAvatarItemAPIController 
					= new RecycleAvatarItemAPIController(data.TRANSACTIONID, null);
				recycleAvatarItemAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<RecycleAvatarItemAPIResponse>(recycleAvatarItemAPIController, true);
				this.targetTable++;
				break;
				
			case "SetUserTutorialAPI":
				SetUserTutorialAPIController setUserTutorialAPIController 
					= new SetUserTutorialAPIController(data.TRANSACTIONID, null);
				setUserTutorialAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<SetUserTutorialAPIResponse>(setUserTutorialAPIController, true);
				this.targetTable++;
				break;
				
			case "ExecGachaAPI":
				ExecGachaAPIController execGachaAPIController 
					= new ExecGachaAPIController(data.TRANSACTIONID, 0, 0, 0, 0);
				execGachaAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ExecGachaAPIResponse>(execGachaAPIController, true);
				this.targetTable++;
				break;
				
			case "ClearUserQuestAPI":
				ClearUserQuestAPIController clearUserQuestAPIController 
					= new ClearUserQuestAPIController(data.TRANSACTIONID, 0, 0, 0, 0, 0, 0, 0, 0, 0, null, null, null, null, null);
				clearUserQuestAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ClearUserQuestAPIResponse>(clearUserQuestAPIController, true);
				this.targetTable++;
				break;
				
			case "ClearUserEventQuestAPI":
				ClearUserEventQuestAPIController clearUserEventQuestAPIController
					= new ClearUserEventQuestAPIController(data.TRANSACTIONID,0, 0, 0, 0, 0, 0, 0, 0, 0, null, null, null, 0, null, null);
				clearUserEventQuestAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ClearUserEventQuestAPIResponse>(clearUserEventQuestAPIController, true);
				this.targetTable++;
				break;
				
			case "SellCardAPI":
				SellCardAPIController sellCardAPIController
					= new SellCardAPIController(data.TRANSACTIONID, null);
				sellCardAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<SellCardAPIResponse>(sellCardAPIController, true);
				this.targetTable++;
				break;
				
			case "MixUserCardAPI":
				MixUserCardAPIController mixUserCardAPIController
					= new MixUserCardAPIController(data.TRANSACTIONID, 0, null);
				mixUserCardAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<MixUserCardAPIResponse>(mixUserCardAPIController, true);
				this.targetTable++;
				break;
				
			case "LimitBreakUserCardAPI":
				LimitBreakUserCardAPIController limitBreakUserCardAPIController
					= new LimitBreakUserCardAPIController(data.TRANSACTIONID, 0, null);
				limitBreakUserCardAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<LimitBreakUserCardAPIResponse>(limitBreakUserCardAPIController, true);
				this.targetTable++;
				break;
				
			case "AcceptInvitationAPI":
				AcceptInvitationAPIController acceptInvitationAPIController
					= new AcceptInvitationAPIController(data.TRANSACTIONID, null);
				acceptInvitationAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<AcceptInvitationAPIResponse>(acceptInvitationAPIController, true);
				this.targetTable++;
				break;
				
			case "ClearMissionAPI":
				ClearMissionAPIController clearMissionAPIController
					= new ClearMissionAPIController(data.TRANSACTIONID, 0, 0, 0);
				clearMissionAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ClearMissionAPIResponse>(clearMissionAPIController, true);
				this.targetTable++;
				break;
				
			case "ReceiveMissionRewardAPI":
				ReceiveMissionRewardAPIController receiveMissionRewardAPIController
					= new ReceiveMissionRewardAPIController(data.TRANSACTIONID, 0);
				receiveMissionRewardAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ReceiveMissionRewardAPIResponse>(receiveMissionRewardAPIController, true);
				this.targetTable++;
				break;
				
			case "ReceivePresentAPI":
				ReceivePresentAPIController receivePresentAPIController
					= new ReceivePresentAPIController(data.TRANSACTIONID, null);
				receivePresentAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ReceivePresentAPIResponse>(receivePresentAPIController, true);
				this.targetTable++;
				break;
				
			case "ReceiveCampaignRewardAPI":
				ReceiveCampaignRewardAPIController receiveCampaignRewardAPIController
					= new ReceiveCampaignRewardAPIController(data.TRANSACTIONID, null);
				receiveCampaignRewardAPIController.RequestMethod = SaveData;
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ReceiveCampaignRewardAPIResponse>(receiveCampaignRewardAPIController, true);
				this.targetTable++;
				break;
				
			default:
				// Rows with an API name not listed above are removed by TRANSACTIONID, so they are
				// not met again on the next replay.
				SqlCondition conditions = new SqlCondition();
				conditions.Where( "TRANSACTIONID", data.TRANSACTIONID);
				
				LocalDataController.DeleteData<BrireFen.WebApi.APITRANSACTION>( conditions );
				break;
			}
		}
	}

	/// <summary>
	/// Asks the server for the master-management list and invokes callback once if any table is
	/// missing locally or has a different VERSION; when every table matches, only a log line is
	/// written.
	/// </summary>
	public void InductionMasterVersionUpdate( EventDelegate.Callback callback )
	{
		var apiController = new BrireFen.WebApi.GetMasterManagementAPIController();
		// Runs after the response arrives, so apiController.MMASTERMANAGEMENT is filled by then.
		apiController.RequestMethod = () =>
		{
			var localTables = LocalDataController.GetData<BrireFen.WebApi.M_MASTER_MANAGEMENT>();
			
			foreach(var remoteTable in apiController.MMASTERMANAGEMENT)
			{
				var data = remoteTable;
				// Copying into data before the lambda keeps the Find predicate bound to the
				// current remote entry.
				var localTable = localTables.Find( master => master.TABLEID == data.TABLEID );
				
				// Example: server has A v2 and B v1, local has A v2 only. A matches, B is missing,
				// so callback fires and the loop returns without checking further tables.
				if( localTable == null || data.VERSION != localTable.VERSION)
				{
					Log4u.Log("マスターテーブルのバージョンで最新でないものが存在します.");
					callback();
					return;
				}
			}
			Log4u.Log("マスターテーブルのバージョンは全て最新です.");
		};

		Log4u.Log("InductionMasterVersionUpdateでGetMasterManagementAPIを実行しました.");
		// Unlike the other calls here, this uses the single-argument StartApi overload.
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi( apiController );
	}



	/// <summary>
	/// Callback of the master-management request started in Load.
	/// </summary>
	private void masterSync() {
		// When CheckLatestAppVersion returns false, the sync stops here and no table is
		// downloaded.
		if(!SingletonMonoBehaviour<WebApiController>.Instance.CheckLatestAppVersion())
			return;
		
		// Runs as a coroutine so the queue can be dispatched a frame later.
		StartCoroutine(masterSyncData());
	}
	
	private IEnumerator masterSyncData() {
		// SaveData records each table's version as its download ends, in the order they are queued.
		this.masterData = new List<BrireFen.WebApi.M_MASTER_MANAGEMENT>(masterController.MMASTERMANAGEMENT);
		// Every listed table is queued regardless of its local version, so the countdown starts at
		// the full list size.
		this.targetTable = this.masterData.Count;
		//マスター差分チェック->取り込み
		foreach(var masterData in masterController.MMASTERMANAGEMENT) {
			var serverMaster = masterData;
			// masterRecord is looked up per table but does not affect what is queued.
			var masterRecord = LocalDataController.GetData<BrireFen.WebApi.M_MASTER_MANAGEMENT>().Find(master => master.TABLEID == serverMaster.TABLEID);
			
			Log4u.Log("GetMasterTableAPIController call, api=" + masterData.TABLEID);
			// The arguments after the table id are passed through to the request as given.
			GetMasterTableAPIController masterApiController = new GetMasterTableAPIController(null, masterData.TABLEID, 1, 0);

			masterApiController.RequestMethod = SaveData;
			// StackApi only queues; nothing is sent until DoApi below.
			SingletonMonoBehaviour<WebApiController>.Instance.StackApi<GetMasterTableAPIResponse>(masterApiController);
		}
		// Yields one frame between queuing and dispatch.
		yield return null;

		// Sends every stacked request; each completion calls SaveData.
		SingletonMonoBehaviour<WebApiController>.Instance.DoApi(true, true);
	}

	public void SaveData() {
        // SaveData is the single completion callback for both replayed offline actions and master
        // table downloads; masterData being null means no table download list was built by
        // masterSyncData or SetMasterData, so only the targetTable counter decides when loading moves on.
        if (this.masterData == null && this.targetTable < 1 )
		{
            Log4u.Log("saveData() masterData == null && this.targetTable < 1 ---masterData" + masterData + "targetTable" + targetTable , LogErrorLevel.DEBUG);
			if(this.loadController != null) {
				if(isTutorial) {
					isTutorial = false;
				}
				else {
					this.loadController.LoadStatus = LoadController.LoadStep.load_data_extra;
				}
			}
            return;
        }
        else if (this.masterData == null && 0 < this.targetTable )
		{
            Log4u.Log("saveData() masterData == null && 0 < this.targetTable ---masterData" + masterData + "targetTable" + targetTable , LogErrorLevel.DEBUG);
			// Replay branch: each completed transaction request only decrements the counter.
			this.targetTable--;
            return;
        }
		else if (this.masterData == null && this.targetTable == 0 )
		{
            Log4u.Log("saveData() masterData == null && this.targetTable == 0 ---masterData" + masterData + "targetTable" + targetTable , LogErrorLevel.DEBUG);
			if(this.loadController != null) {
				if(isTutorial) {
					isTutorial = false;
				}
				else {
					this.loadController.LoadStatus = LoadController.LoadStep.load_data_extra;
				}
			}
            return;
        }
        
        // Stores the head entry of masterData as the local version record for that table. This
        // relies on completions arriving in the order the requests were stacked.
        var data = new BrireFen.WebApi.M_MASTER_MANAGEMENT( masterData[0].TABLEID, masterData[0].VERSION, masterData[0].CNT );
        LocalDataController.SetData<BrireFen.WebApi.M_MASTER_MANAGEMENT>( data );
        
        // Example: three tables queued gives targetTable 3; successive calls bring it to 2, 1 and
        // 0, and only the call reaching 0 advances LoadStatus.
        targetTable--;
		Log4u.Log("\n残り取り込みマスター---------" + targetTable +"\n---------" + masterData[0].TABLEID + "\nVERSION" + masterData[0].VERSION , false, LogErrorLevel.TIME);
		// Removing the head lines up the next callback with the next queued table.
		masterData.RemoveAt(0);
		
		// End of master import: log the elapsed time, then move to load_data_extra unless this is
		// a tutorial run.
		if(this.targetTable == 0) {
			end = DateTime.Now;
			Log4u.Log("取り込み経過時間---" + (end-start).TotalSeconds, false, LogErrorLevel.TIME);
			if(this.loadController != null) {
				if(isTutorial) {
					isTutorial = false;
				}
				else {
					this.loadController.LoadStatus = LoadController.LoadStep.load_data_extra;
				}
			}
		}
		else if(this.targetTable < 1) {
			if(this.loadController != null) {
				if(isTutorial) {
					isTutorial = false;
				}
				else {
					this.loadController.LoadStatus = LoadController.LoadStep.load_data_extra;
				}
			}
		}
	}

	/// <summary>
	/// Completion callback for each L_SYNC_TABLE download. When the count reaches targetCnt it
	/// advances to load_data_check; both branches below set the same step.
	/// </summary>
	public void SaveSyncData() {
		cnt++;
		
		// Exact equality means the advance happens once, on the callback that matches the number
		// queued. Example: targetCnt 4 advances on the fourth call only.
		if (targetCnt == cnt) {
			var syncTableData = LocalDataController.GetData<BrireFen.WebApi.L_SYNC_TABLE>();
		
			if(syncTableData == null || syncTableData.Count == 0) {
				if(this.loadController != null && !isTutorial) this.loadController.LoadStatus = LoadController.LoadStep.load_data_check;
			}
			else {
				if(this.loadController != null && !isTutorial)
					this.loadController.LoadStatus = LoadController.LoadStep.load_data_check;
			}
		}
	}

	/// <summary>
	/// Queues one download per given table with PlatformType and a 10-second progress wait, and
	/// rebuilds masterData in the same order so SaveData can pair each completion with its table.
	/// </summary>
	private IEnumerator SetMasterData(List<BrireFen.WebApi.M_MASTER_MANAGEMENT> targetTalbe)
	{
		int platformType = SingletonMonoBehaviour<WebApiController>.Instance.PlatformType;
					
		masterData = new List<BrireFen.WebApi.M_MASTER_MANAGEMENT>();
						
		foreach ( BrireFen.WebApi.M_MASTER_MANAGEMENT data in targetTalbe )
		{
			GetMasterTableAPIController masterApiController 
			 	= new GetMasterTableAPIController(null, data.TABLEID, platformType, 0);
			
			// Added before the request is stacked so the masterData order matches the queue order.
			masterData.Add(data);
			
			masterApiController.RequestMethod = SaveData;
			masterApiController.WaitProgressSec = 10f;
			SingletonMonoBehaviour<WebApiController>.Instance.StackApi<GetMasterTableAPIResponse>(masterApiController);
		}
		
		// One frame passes before the stacked requests are sent.
		yield return null; 
		
		// Dispatches the queue with isTutorial forwarded; each completion calls SaveData.
		SingletonMonoBehaviour<WebApiController>.Instance.DoApi(true, isTutorial, true, 0.5f);
		
		// The flag is cleared right after dispatch, before any SaveData call, so those callbacks
		// see isTutorial as false.
		if(isTutorial) {
			isTutorial = false;
		}
	}

	/// <summary>
	/// Returns true when the local row count of the named table equals the server's CNT, and false
	/// when it differs or the table id is not listed. Example: M_CARD with CNT 120 and 118 local
	/// rows gives false.
	/// </summary>
	private bool checkDifferent(BrireFen.WebApi.M_MASTER_MANAGEMENT mData) {
		// Each case reads the whole local table of the matching type and compares only its row
		// count, not its contents.
		switch (mData.TABLEID) {
		case "L_ASSET_BUNDLE_LIST" :
			var assetBundleData = LocalDataController.GetData<L_ASSET_BUNDLE_LIST>();
			if (mData.CNT == assetBundleData.Count) { return true; }
			else { break; }
			
		case "L_BOOK" :
			var bookData = LocalDataController.GetData<BrireFen.WebApi.L_BOOK>();
			if (mData.CNT == bookData.Count) { return true; }
			else { break; }
			
		case "L_CARD" :
			var cardData = LocalDataController.GetData<BrireFen.WebApi.L_CARD>();
			if (mData.CNT == cardData.Count) { return true; }
			else { break; }
			
		case "L_GACHA_RATE" :
			var gachaRateData = LocalDataController.GetData<BrireFen.WebApi.L_GACHA_RATE>();
			if (mData.CNT == gachaRateData.Count) { return true; }
			else { break; }
			
		case "L_LAST_UPDATE" :
			var lastUpdateData = LocalDataController.GetData<L_LAST_UPDATE>();
			if (mData.CNT == lastUpdateData.Count) { return true; }
			else { break; }
			
		case "L_MISSION" :
			var missionData = LocalDataController.GetData<BrireFen.WebApi.L_MISSION>();
			if (mData.CNT == missionData.Count) { return true; }
			else { break; }
			
		case "L_PAYMENT" :
			var paymentData = LocalDataController.GetData<BrireFen.WebApi.L_PAYMENT>();
			if (mData.CNT == paymentData.Count) { return true; }
			else { break; }
			
		case "L_PAYMENT_ITEM" :
			var paymentItemData = LocalDataController.GetData<BrireFen.WebApi.L_PAYMENT_ITEM>();
			if (mData.CNT == paymentItemData.Count) { return true; }
			else { break; }
			
		case "L_PRESENT" :
			var presentData = LocalDataController.GetData<BrireFen.WebApi.L_PRESENT>();
			if (mData.CNT == presentData.Count) { return true; }
			else { break; }
			
		case "L_REWARD" :
			var rewardData = LocalDataController.GetData<BrireFen.WebApi.L_REWARD>();
			if (mData.CNT == rewardData.Count) { return true; }
			else { break; }
			
		case "L_SYNC_TABLE" :
			var syncTableData = LocalDataController.GetData<BrireFen.WebApi.L_SYNC_TABLE>();
			if (mData.CNT == syncTableData.Count) { return true; }
			else { break; }
			
		case "L_USER_AVATAR" :
			var userAvatarData = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR>();
			if (mData.CNT == userAvatarData.Count) { return true; }
			else { break; }
			
		case "L_USER_AVATAR_BOOK" :
			var userAvatarBookData = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_BOOK>();
			if (mData.CNT == userAvatarBookData.Count) { return true; }
			else { break; }
			
		case "L_USER_AVATAR_ITEM" :
			var userAvatarItemData = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
			if (mData.CNT == userAvatarItemData.Count) { return true; }
			else { break; }
			
		case "L_USER_AVATAR_MATERIAL" :
			var userAvatarMaterialData = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_MATERIAL>();
			if (mData.CNT == userAvatarMaterialData.Count) { return true; }
			else { break; }
			
		case "M_AREA" :
			var m_areaData = LocalDataController.GetData<BrireFen.WebApi.M_AREA>();
			if (mData.CNT == m_areaData.Count) { return true; }
			else { break; }
			
		case "M_ATTRIBUTE" :
			var m_attributeData = LocalDataController.GetData<BrireFen.WebApi.M_ATTRIBUTE>();
			if (mData.CNT == m_attributeData.Count) { return true; }
			else { break; }
			
		case "M_AVATAR" :
			var m_avatarData = LocalDataController.GetData<BrireFen.WebApi.M_AVATAR>();
			if (mData.CNT == m_avatarData.Count) { return true; }
			else { break; }
			
		case "M_AVATAR_ITEM" :
			var m_avatarItemData = LocalDataController.GetData<BrireFen.WebApi.M_AVATAR_ITEM>();
			if (mData.CNT == m_avatarItemData.Count) { return true; }
			else { break; }
			
		case "M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM" :
			var m_avatarItemRankUpMaterialItemData = LocalDataController.GetData<BrireFen.WebApi.M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>();
			if (mData.CNT == m_avatarItemRankUpMaterialItemData.Count) { return true; }
			else { break; }
			
		case "M_BATTLE_SOUND" :
			var battleSoundData = LocalDataController.GetData<BrireFen.WebApi.M_BATTLE_SOUND>();
			if (mData.CNT == battleSoundData.Count) { return true; }
			else { break; }
			
		case "M_CARD" :
			var m_cardData = LocalDataController.GetData<BrireFen.WebApi.M_CARD>();
			if (mData.CNT == m_cardData.Count) { return true; }
			else { break; }
			
		case "M_CHARACTER" :
			var m_characterData = LocalDataController.GetData<BrireFen.WebApi.M_CHARACTER>();
			if (mData.CNT == m_characterData.Count) { return true; }
			else { break; }
			
		case "M_EFFECT" :
			var m_effectData = LocalDataController.GetData<BrireFen.WebApi.M_EFFECT>();
			if (mData.CNT == m_effectData.Count) { return true; }
			else { break; }
			
		case "M_EVENT" :
			var m_eventData = LocalDataController.GetData<BrireFen.WebApi.M_EVENT>();
			if (mData.CNT == m_eventData.Count) { return true; }
			else { break; }
			
		case "M_EVENT_QUEST" :
			var m_eventQuestData = LocalDataController.GetData<BrireFen.WebApi.M_EVENT_QUEST>();
			if (mData.CNT == m_eventQuestData.Count) { return true; }
			else { break; }
			
		case "M_GACHA_LIST" :
			var m_gachaListData = LocalDataController.GetData<BrireFen.WebApi.M_GACHA_LIST>();
			if (mData.CNT == m_gachaListData.Count) { return true; }
			else { break; }
			
		case "M_HOME_BANNER" :
			var m_homeBannerData = LocalDataController.GetData<BrireFen.WebApi.M_HOME_BANNER>();
			if (mData.CNT == m_homeBannerData.Count) { return true; }
			else { break; }
			
		case "M_INFORMATION" :
			var m_information = LocalDataController.GetData<BrireFen.WebApi.M_INFORMATION>();
			if (mData.CNT == m_information.Count) { return true; }
			else { break; }
			
		case "M_MASTER_MANAGEMENT" :
			var m_masterManagementData = LocalDataController.GetData<BrireFen.WebApi.M_MASTER_MANAGEMENT>();
			if (mData.CNT == m_masterManagementData.Count) { return true; }
			else { break; }
			
		case "M_MUSIC" :
			var m_musicData = LocalDataController.GetData<BrireFen.WebApi.M_MUSIC>();
			if (mData.CNT == m_musicData.Count) { return true; }
			else { break; }
			
		case "M_PAYMENT_ANDROID" :
			var m_paymentAndroid = LocalDataController.GetData<M_PAYMENT_ANDROID>();
			if (mData.CNT == m_paymentAndroid.Count) { return true; }
			else { break; }
			
		case "M_PAYMENT_IOS" :
			var m_paymentIos = LocalDataController.GetData<M_PAYMENT_IOS>();
			if (mData.CNT == m_paymentIos.Count) { return true; }
			else { break; }
			
		case "M_QUEST" :
			var m_quest = LocalDataController.GetData<BrireFen.WebApi.M_QUEST>();
			if (mData.CNT == m_quest.Count) { return true; }
			else { break; }
			
		case "M_REWARD" :
			var m_reward = LocalDataController.GetData<M_REWARD>();
			if (mData.CNT == m_reward.Count) { return true; }
			else { break; }
			
		case "M_REWARD_DATE_CHANGE" :
			var m_rewardDateChange = LocalDataController.GetData<M_REWARD_DATE_CHANGE>();
			if (mData.CNT == m_rewardDateChange.Count) { return true; }
			else { break; }
			
		case "M_SETTING" :
			var m_setting = LocalDataController.GetData<BrireFen.WebApi.M_SETTING>();
			if (mData.CNT == m_setting.Count) { return true; }
			else { break; }
			
		case "M_SKILL" :
			var m_skill = LocalDataController.GetData<BrireFen.WebApi.M_SKILL>();
			if (mData.CNT == m_skill.Count) { return true; }
			else { break; }
			
		case "M_SKILL_DETAIL" :
			var m_skillDetail = LocalDataController.GetData<BrireFen.WebApi.M_SKILL_DETAIL>();
			if (mData.CNT == m_skillDetail.Count) { return true; }
			else { break; }
			
		case "M_SKILL_GROWTH" :
			var m_skillGrowth = LocalDataController.GetData<BrireFen.WebApi.M_SKILL_GROWTH>();
			if (mData.CNT == m_skillGrowth.Count) { return true; }
			else { break; }
			
		case "M_SKILL_TARGET" :
			var m_skillTarget = LocalDataController.GetData<BrireFen.WebApi.M_SKILL_TARGET>();
			if (mData.CNT == m_skillTarget.Count) { return true; }
			else { break; }
			
		case "M_SOUND" :
			var m_sound = LocalDataController.GetData<BrireFen.WebApi.M_SOUND>();
			if (mData.CNT == m_sound.Count) { return true; }
			else { break; }
			
		case "M_STAGE" :
			var m_stage = LocalDataController.GetData<BrireFen.WebApi.M_STAGE>();
			if (mData.CNT == m_stage.Count) { return true; }
			else { break; }
			
		case "M_SYSTEM_LIMIT" :
			var m_systemLimit = LocalDataController.GetData<BrireFen.WebApi.M_SYSTEM_LIMIT>();
			if (mData.CNT == m_systemLimit.Count) { return true; }
			else { break; }
			
		case "M_TARGET" :
			var m_target = LocalDataController.GetData<BrireFen.WebApi.M_TARGET>();
			if (mData.CNT == m_target.Count) { return true; }
			else { break; }
			
		case "M_TARGET_CHARACTER" :
			var m_targetCharacter = LocalDataController.GetData<BrireFen.WebApi.M_TARGET_CHARACTER>();
			if (mData.CNT == m_targetCharacter.Count) { return true; }
			else { break; }
			
		case "M_TARGET_SET" :
			var m_targetSet = LocalDataController.GetData<BrireFen.WebApi.M_TARGET_SET>();
			if (mData.CNT == m_targetSet.Count) { return true; }
			else { break; }
			
		case "M_TEXT" :
			var m_text = LocalDataController.GetData<BrireFen.WebApi.M_TEXT>();
			if (mData.CNT == m_text.Count) { return true; }
			else { break; }
			
		case "M_TUTORIAL_NAVI_LIST" :
			var m_tutorialNaviList = LocalDataController.GetData<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST>();
			if (mData.CNT == m_tutorialNaviList.Count) { return true; }
			else { break; }
			
		case "M_USER_MANAGEMENT" :
			var m_userManagement = LocalDataController.GetData<BrireFen.WebApi.M_USER_MANAGEMENT>();
			if (mData.CNT == m_userManagement.Count) { return true; }
			else { break; }
			
		default :
			// Unlisted table ids set this code and then fall through to return false.
			resultError = "[-1003]";
			break;
		}
		return false;
	}

	/// <summary>
	/// Shows a one-button dialog with resultError appended; pressing OK loads the Title scene.
	/// </summary>
	private void errorDialog() {
		var title = "データ再取得中";
		var content = "データの再取得を行うため\nタイトル画面へ遷移します。\n" + resultError;


		CommonDialogs.CreateOneButtonDialogMedium(
			title, content,
			CommonText.Get("OK"),
			()=>{
			Application.LoadLevel("Title");	
	
		});
	}	

	/// <summary>
	/// Callback of the consistency check. It retries when the response list is null; otherwise it
	/// compares every server table against local row counts.
	/// </summary>
	private void finalCheckMasterData() {
		// A null list counts as a failed check. With retryDataCheckCnt starting at 0, three
		// failures raise it to 3 and each returns to load_data_check; the fourth failure shows the
		// dialog.
		if(checkMasterTable.MMASTERMANAGEMENT == null) {
			resultError = "[-1000]";
			Log4u.Log("finalCheckMasterData--retryDataCheckCnt-" + loadController.retryDataCheckCnt,false, LogErrorLevel.TIME);
			if(loadController != null && loadController.retryDataCheckCnt > 2) {
				errorDialog();
				return;
			}
			
			// Setting load_data_check hands control back to LoadController for another attempt.
			if(loadController != null) {
				loadController.retryDataCheckCnt++;
				Log4u.Log("finalCheckMasterData--retryDataCheckCnt-" + loadController.retryDataCheckCnt,false, LogErrorLevel.TIME);
				loadController.LoadStatus = LoadController.LoadStep.load_data_check;
				return;
			}
			
		}
		
		// A response with a list resets the retry budget for later checks.
		if(loadController !=null) {
			loadController.retryDataCheckCnt = 0;
		}
		
		//全テーブルが入ってこなかったら　→　resultErrorに[-1001]をいれ解決
		var allMasterData = LocalDataController.GetData<BrireFen.WebApi.M_MASTER_MANAGEMENT>();
		if(allMasterData == null) {
			resultError = "[-1001]";
			errorDialog();
		}
		resultError = string.Empty;
		//1つでも取得出来てないデータがあった場合→　resultErrorに[-1002]をいれ解決
		var serverMaster = checkMasterTable.MMASTERMANAGEMENT;
        var isAllMatched = true;
		// The loop continues past a mismatch, so every mismatched table has its record deleted
		// before a single dialog is shown.
		for(int i = 0; i < serverMaster.Count; i++) {
			Log4u.Log("マスタ整合チェック---" + serverMaster[i].TABLEID + "Ver:" + serverMaster[i].VERSION, false, LogErrorLevel.TIME);
			var masterData = allMasterData.Find(mData => mData.TABLEID == serverMaster[i].TABLEID);
			//同じかチェック
			if(!checkDifferent(serverMaster[i])) {
				Log4u.Log("マスタ整合チェック---エラー-----" + serverMaster[i].TABLEID + "Ver:" + serverMaster[i].VERSION , false, LogErrorLevel.TIME);
				
				// Deleting the table's local version record makes InductionMasterVersionUpdate
				// report that table as out of date.
				SqlCondition conditions = new SqlCondition();
				conditions.Where( "TABLE_ID", serverMaster[i].TABLEID);
				LocalDataController.DeleteData<BrireFen.WebApi.M_MASTER_MANAGEMENT>( conditions );
				
				// Overwrites any code checkDifferent set for the same table.
				resultError = "[-1002]";
				isAllMatched = false;
			}
		}
		if(!isAllMatched) {
			errorDialog();
			return;
		}
		
		// All tables matched, so loading moves on to asset bundles.
		if(loadController != null) loadController.LoadStatus = LoadController.LoadStep.asset_bundle;
	}

	/// <summary>
	/// Skips the server check when targetTotalTable is below 1; otherwise it starts the check
	/// request and returns, leaving the result to finalCheckMasterData.
	/// </summary>
	private IEnumerator checkMasterData() {
		// When loadController is null this condition fails, and the check request is sent anyway.
		if(this.loadController != null && 1 > targetTotalTable) {
			this.loadController.LoadStatus = LoadController.LoadStep.asset_bundle;
			yield break;
		}
		
		int platformType = SingletonMonoBehaviour<WebApiController>.Instance.PlatformType;
		
		//--このタイミングで整合性確認
		checkMasterTable = new CheckMasterTableAPIController(platformType);
		// The callback is set before starting, so the response always goes to
		// finalCheckMasterData.
		checkMasterTable.RequestMethod = finalCheckMasterData;
		checkMasterTable.WaitProgressSec = 10f;
		// Started directly rather than stacked, with isTutorial forwarded.
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<CheckMasterTableAPIResponse>(checkMasterTable, isTutorial, true);
	}



	/// <summary>
	/// Downloads the tables listed in local L_SYNC_TABLE, each with its own DOWNLOADCNT.
	/// SaveSyncData counts the completions and advances the load once all have finished.
	/// </summary>
	private IEnumerator setMasterDataSync() {
		int platformType = SingletonMonoBehaviour<WebApiController>.Instance.PlatformType;
		
		var lSyncTableData = LocalDataController.GetData<BrireFen.WebApi.L_SYNC_TABLE>();

		// With nothing to sync, it goes straight to load_data_check (outside tutorial runs),
		// because no SaveSyncData call would ever arrive.
		if (lSyncTableData == null || lSyncTableData.Count == 0) {
			if(this.loadController != null && !isTutorial)
				this.loadController.LoadStatus = LoadController.LoadStep.load_data_check;

			yield break;
		}

		// Set before any request is dispatched, so SaveSyncData compares against the full row
		// count. cnt is not reset here.
		targetCnt = lSyncTableData.Count;
					
		foreach ( BrireFen.WebApi.L_SYNC_TABLE data in lSyncTableData )
		{
			GetMasterTableAPIController masterApiController 
			 	= new GetMasterTableAPIController(null, data.API, platformType, data.DOWNLOADCNT);
			
			api = data.API;
			downLoadCnt = data.DOWNLOADCNT.ToString();
			
			// These downloads report to SaveSyncData rather than SaveData, so they neither touch
			// masterData nor the targetTable countdown.
			masterApiController.RequestMethod = SaveSyncData;
			masterApiController.WaitProgressSec = 10f;
			SingletonMonoBehaviour<WebApiController>.Instance.StackApi<GetMasterTableAPIResponse>(masterApiController);
		}

		// Sends all stacked downloads at once, with isTutorial forwarded.
		SingletonMonoBehaviour<WebApiController>.Instance.DoApi(true, isTutorial, true, 1f);
	}
}
