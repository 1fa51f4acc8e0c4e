/*
 * Drives the data-transfer import as a frame-by-frame state machine over TransferLoadStep.
 * InitializeScene requests the user-management data from TransferModel, and its callback
 * resultGetMUserManagement stores how many tables to import before moving to Transfer_Load_Data.
 * In that state Update starts the sync, with SaveData as the per-table callback. SaveData counts
 * the tables down and, once all have succeeded, empties four local tables and moves to End, where
 * Update calls transferEnd to leave the scene. The logOutPut flag is shared by these steps:
 * setting it true alongside a state change makes Update log that state once and, for
 * Transfer_Load_Data and End, run its action only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen;
using BrireFen.Dialog;
using BrireFen.WebApi;
/// <summary>
/// 引き継ぎ-取り込みシーンコントローラー
/// </summary>
public class TransferLoadController : SceneController
{
    /// <summary>
    /// 取り込みプロセスの状態を示すenum
    /// </summary>
    public enum TransferLoadStep
    {
        /// <summary>
        /// 初期画面の準備中
        /// </summary>
        Transfer_Wait = 0,
        /// <summary>
        /// 初期画面のWEB処理を始める
        /// </summary>
        Transfer_Init = 1,
        /// <summary>
        /// 初期画面のWEB処理を終わる
        /// </summary>
        Transfer_Init_Wait = 2,
        /// <summary>
        /// 取り込み処理を始める
        /// </summary>
        Transfer_Load_Data = 3,
        /// <summary>
        /// 取り込み処理を終わる
        /// </summary>
        Transfer_Load_Data_Wait = 4,
        /// <summary>
        /// 取り込み処理を終わる
        /// </summary>
        End = 5,
        /// <summary>
        /// エラー
        /// </summary>
        Error = 99
    }
    /// <summary>
    /// ユーザーの管理ステータス
    /// </summary>
    private BrireFen.WebApi.U_STATUS userStatus;
    /// <summary>
    /// Created in Awake. InitializeScene, Update and SaveData all use this one instance and set
    /// callbacks on it.
    /// </summary>
    private TransferModel transferModel;
    public TransferLoadView transferloadViewInstance;

    public TransferLoadStep TransferLoadStatus { get; set; }

    private int progressValue;
    /// <summary>
    /// Number of tables still awaited from the sync. It is set from the user-management result and
    /// decremented once per SaveData call.
    /// </summary>
    public int targetTableCount;

    GameObject commonDialogGameObj;

    /// <summary>
    /// One-shot gate read by Update. True means the current state has not been handled yet, so its
    /// log line and any action run on the next frame, and the flag is then cleared.
    /// </summary>
    bool logOutPut = false;
    bool isForceDataSyncMode = false;

    #region 初期化
    /// <summary>
    /// シーンを初期化します。
    /// </summary>
    public override void InitializeScene()
    {

        /// <summary>
        /// 強制端末データ同期のモードだったら、フラグをtrueにします。
        /// </summary>
        if (WebApiController.IsForceDataSyncMode)
        {
            isForceDataSyncMode = true;
        }

        logOutPut = true;

        TransferLoadStatus = TransferLoadStep.Transfer_Wait;
        //マスター取得
        transferModel.OnResult = resultGetMUserManagement;
        // The callback is assigned before the request so that the result is routed to
        // resultGetMUserManagement.
        transferModel.GetUserManagement();
        TransferLoadStatus = TransferLoadStep.Transfer_Init;
    }

    /// <summary>
    /// マスターデータの取得が終わったら、動く処理
    /// </summary>
    public void resultGetMUserManagement()
    {
        TransferLoadStatus = TransferLoadStep.Transfer_Init_Wait;
        var result = transferModel.GetMUserManagement();
        // An empty result gives 0 here, and the first SaveData call then drives the count to -1,
        // which leads to Error.
        targetTableCount = result.Count;
        // Must be set together with the state change so that Update's Transfer_Load_Data branch
        // starts the sync exactly once.
        logOutPut = true;
        TransferLoadStatus = TransferLoadStep.Transfer_Load_Data;
    }

    bool checkTransferTable()
    {
        return true;
    }

    BrireFen.WebApi.U_TRANSFER getTransferTable()
    {
        // checkTransferTable always returns true, so this yields a new default U_TRANSFER and the
        // null branch is not reached.
        if(checkTransferTable()){
            return new BrireFen.WebApi.U_TRANSFER();
        }
        return null;
    }


    void setTargetTableCount()
    {
    }
    #endregion


    #region 取り込み処理

    /// <summary>
    /// 1つの取り込みしたり、対象のテーブルの件数を減らしります。
    /// </summary>
    void SaveData()
    {
        //対象のテーブル：件数
        targetTableCount--;
        // Each call accounts for one table. With a count of 3, the calls leave 2, 1 and 0, and
        // only the third can reach End. A false isSuccessSaveData on any call sends the state to
        // Error instead.
        Log4u.CheckRapTime("残り取り込み残件数---------" + targetTableCount);
        //取り込み完了　＋　取り込み処理は成功していたら
        if (targetTableCount == 0 && transferModel.isSuccessSaveData)
        {
            //取り込み完了
            Log4u.CheckRapTime("取り込み完了");
            /// <summary>
            /// フレンドと冒険状態を削除します。
            /// </summary>
            refreshLocalUserData<BrireFen.WebApi.L_FRIEND>();
            refreshLocalUserData<BrireFen.WebApi.L_MISSION>();

            /// <summary>
            /// プレゼントボックスを削除します。
            /// </summary>
            refreshLocalUserData<BrireFen.WebApi.L_REWARD>();
            refreshLocalUserData<L_LAST_UPDATE>();

            // Re-arms the gate so that Update calls transferEnd once in the End state.
            logOutPut = true;
            TransferLoadStatus = TransferLoadStep.End;
        }
        else if (targetTableCount < 0 || !transferModel.isSuccessSaveData)
        {
            TransferLoadStatus = TransferLoadStep.Error;
        }

    }

    /// <summary>
    /// Dropping and then recreating the table leaves it empty with its schema intact, so the
    /// imported account starts without this local data.
    /// </summary>
    private void refreshLocalUserData<T>()
    {
        LocalDataController.DropTable<T>();
        LocalDataController.CreateTable<T>();
    }

    #endregion


    #region  取り込みEnd処理
    /// <summary>
    /// Assetbundleローディング表示の処理を行う
    /// </summary>
    void transferEnd()
    {
        // 強制端末データ同期だったら、WebApiControllerをDestoryしないと、ログインの時動かなくなります。
        if (WebApiController.userDataMode == WebApiController.UserDataMode.forceSync)
        {
            Destroy(SingletonMonoBehaviour<WebApiController>.Instance);
            // Marks the forced sync as finished before returning to the Title scene with a
            // 0.3-second fade.
            WebApiController.userDataMode = WebApiController.UserDataMode.forceSyncComplete;
            SingletonMonoBehaviour<FadeSceneLoad>.Instance.LoadLevel("Title", 0.3f);
        }
        else
        {
            transferModel.TransferEnd();
            // StartCoroutine runs changeMainScene up to its first yield before returning, so the
            // asset bundle loader already exists when PlayerPrefs are cleared on the next line.
            StartCoroutine(changeMainScene());
            PlayerPrefs.DeleteAll();
        }
    }

    IEnumerator changeMainScene()
    {
        // The loader prefab is loaded from Resources and given the asset bundle URL held by the
        // WebApiController singleton. isTutorial is set to 1 on it.
        GameObject AssetBundleLoad = (GameObject)Instantiate(Resources.Load("Common/Prefabs/AssetBundle/AssetBundleLoad"));
        AssetBundleLoad.GetComponent<AssetBundleLoading>().AssetBundleUrl = SingletonMonoBehaviour<WebApiController>.Instance.GetComponent<WebApiController>().AssetBundleUrl;
        AssetBundleLoad.GetComponent<AssetBundleLoading>().isTutorial = 1;

        // Unity's overloaded null check becomes true once the loader object is destroyed, so this
        // waits one frame at a time until then.
        while (AssetBundleLoad != null)
        {
            yield return 0;
        }

        CommonDialogs.CreateOneButtonDialogMedium(string.Empty, "引継ぎが完了しました。", "閉じる", delegate
        {
            // Closing the dialog destroys the WebApiController singleton and fades back to Title.
            Destroy(SingletonMonoBehaviour<WebApiController>.Instance);
            SingletonMonoBehaviour<FadeSceneLoad>.Instance.LoadLevel("Title", 0.3f);
        });
    }
    #endregion


    /// <summary>
    /// シーンを終了します。次のシーンがLoadされた後に呼ばれます。
    /// </summary>
    public override void FinalizeScene()
    {

    }

    void Awake()
    {
        // Created here so the model exists as soon as the object is instantiated.
        transferModel = new TransferModel();
    }

    void Update()
    {
        switch (TransferLoadStatus)
        {
            case TransferLoadStep.Transfer_Wait:
                if (logOutPut)
                {
                    Log4u.Log("Transfer_Wait---開始---", LogErrorLevel.TIME);
                    logOutPut = false;
                }
                break;

            case TransferLoadStep.Transfer_Init:
                if (logOutPut)
                {
                    Log4u.Log("Transfer_Init---開始---", LogErrorLevel.TIME);
                    logOutPut = false;
                }
                break;

            case TransferLoadStep.Transfer_Init_Wait:
                if (logOutPut)
                {
                    Log4u.Log("Transfer_Init_Wait---開始---", LogErrorLevel.TIME);
                    logOutPut = false;
                }
                break;

            case TransferLoadStep.Transfer_Load_Data:
                if (logOutPut)
                {
                    Log4u.Log("Transfer_Load_Data---開始---", LogErrorLevel.TIME);
                    logOutPut = false;

                    // The success flag is reset so that SaveData judges only this run. OnSaveData
                    // is assigned before UserDataSync so that per-table results reach SaveData.
                    transferModel.isSuccessSaveData = true;
                    transferModel.OnSaveData = SaveData;
                    transferModel.UserDataSync();
                }
                break;

            case TransferLoadStep.Transfer_Load_Data_Wait:
                if (logOutPut)
                {
                    Log4u.Log("Transfer_Load_Data_Wait---開始---", LogErrorLevel.TIME);
                    logOutPut = false;
                }
                break;

            case TransferLoadStep.End:
                if (logOutPut)
                {
                    Log4u.Log("End---開始---", LogErrorLevel.TIME);
                    logOutPut = false;

                    // Runs once, because logOutPut was cleared just above.
                    transferEnd();
                }
                break;

            case TransferLoadStep.Error:
                if (logOutPut)
                {
                    Log4u.Log("Error---開始---", LogErrorLevel.TIME);
                    logOutPut = false;
                }
                break;
        default:
                if (logOutPut)
                {
                    Log4u.Log("default---開始---", LogErrorLevel.TIME);
                    logOutPut = false;
                }
                break;
        }
    }

    /// <summary>
    /// Androidの戻るボタンの処理をします。
    /// </summary>
    public override void OnBackButtonClick()
    { 
    }
}
