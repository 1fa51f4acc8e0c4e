/*
 * Runs the tutorial's step-by-step navigation dialogs and a rotating tips dialog, both shown
 * through the NavigationDialog component on this object. NavigateSceneForFirst reads a scene's
 * navi rows from local master data and drops tutorials already recorded as done. It then shows the
 * rows one at a time in NAVIORDER, and the NaviEnd coroutine advances when SetIsNaviEnd reports a
 * dismissal. After the last row, SetIsTutorialON stores completion records and usually syncs them
 * through the web API. ShowTips and RandTips show tip rows in order or at random, and TipsEnd
 * rotates them every WaitForRandom seconds. The isNaviEnd and isTipsEnd flags are shared by both
 * flows and decide which flow a SetIsNaviEnd signal reaches.
 */
using UnityEngine;
using BrireFen.WebApi;
using System.Collections;
using System;
using System.Collections.Generic;
using BrireFen.AssetBundleSystem;

public class NavigationController : SingletonMonoBehaviour<NavigationController>
{
	//チュートリアルを即終了させるIDを入れてください
	public const int IS_TUTORIAL_QUEST_END = 0;

    /// <summary>
    /// Seconds TipsEnd waits before showing the next tip or running the tips callback.
    /// </summary>
    public float WaitForRandom = 5f;

    // オリジナルパラメータ
    BrireFen.WebApi.U_STATUS userStatus;
    /// <summary>
    /// Read from the local user status the first time it is needed while still 0; it is stamped on
    /// every completion record.
    /// </summary>
    private int userId;
    // 受信するデータ
    private List<int> isTutorialId = new List<int>();
    /// <summary>
    /// Positive RELATIONID values seen while querying; SetIsTutorialON also marks every tutorial
    /// sharing one of them. Only ClearUTutorialData empties this list, so it builds up across
    /// navigations until a sync request completes.
    /// </summary>
    private List<int> relationIds = new List<int>();
    private List<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST> mNaviData = new List<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST>();
    /// <summary>
    /// Completion records waiting to be synced; SetIsTutorialON appends to it and
    /// ClearUTutorialData empties it when the sync request calls back.
    /// </summary>
    public List<BrireFen.WebApi.U_TUTORIAL> uTutorial = new List<BrireFen.WebApi.U_TUTORIAL>();
    
    // 制御系
    private int NowNaviCnt;
    private System.Action OnReturn;
    /// <summary>
    /// Set through SetIsNaviEnd when the shown step is dismissed; NaviEnd polls it every frame.
    /// </summary>
    private bool isNaviEnd;
    /// <summary>
    /// When true, SetIsTutorialON saves records on the device only and skips the API.
    /// </summary>
    private bool isSyncDataSum;

    private UserModel uModel = new UserModel();

	void Awake()
	{
		SetInstance(this);
	}
	
	void Start()
	{
	
	}

    //トリップス
    private List<int> TipsIds = new List<int>();
    private List<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST> mTipsData = new List<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST>();
    private bool isTipsEnd = false;
    /// <summary>
    /// True while tips are stopped or were never started; GetActiveTips returns it, and TipsEnd
    /// runs the tips callback when it is set.
    /// </summary>
    private bool isEndTips = true;
    private bool isHideTips = false;
    private bool isOrder = false;
    private System.Action OnReturnTips;

    /// <summary>
    /// When true, RandTips starts the TipsEnd coroutine so that tips rotate by themselves.
    /// </summary>
    public bool isTimer = false;
    private float StartTime;

    /// <summary>
    /// Clears navigation state only after a navigation has finished (isNaviEnd true), and tips
    /// state only when isTipsEnd is set. A call made while a flow is still running therefore keeps
    /// its lists.
    /// </summary>
    private void InitDatas()
    {
		if(isNaviEnd==true)
        {
			isNaviEnd = false;

			NowNaviCnt = 0;

			isTutorialId.Clear();
			mNaviData.Clear();
		}

        if(isTipsEnd==true)
        {
            isTipsEnd = false;
            TipsIds.Clear();
            mTipsData.Clear();
            isEndTips = false;
        }
    }

    /// <summary>
    /// チュートリアルをナビゲートする
    /// </summary>
    /// <param name="NaviScene">StartTrigger</param>
    public void NavigateSceneForFirst(string NaviScene, System.Action callback)
    {
        NavigateSceneForFirst(NaviScene, string.Empty, callback);
    }

    public void NavigateSceneForFirst(string NaviScene, string TriggerType, System.Action callback)
    {
        // For these two scenes the method returns without showing anything and without invoking
        // callback.
        if (
            NaviScene == "FriendList" ||
            NaviScene == "CardList"
            )
        {
            return;
        }

        // Stops a running tips rotation so that it cannot replace the dialog during navigation.
        StopCoroutine("TipsEnd");

        // 初期化
        InitDatas();

        OnReturn = callback;
        if(userId == 0)
        {
            userStatus = uModel.GetLocalUserStatus();
            userId = userStatus.USERID;
        }

        // 指定画面に紐付くマスタデータを取得
        mNaviData = GetNaviDataForTutorial(NaviScene, TriggerType);
        // There are no pending steps for this scene, so the caller continues at once.
        if (mNaviData == null || mNaviData.Count <= 0)
        {
            //データ無し
            callback();
            return;
        }

        //チュートリアルフラグをを立てているものは同期ではなくローカルに当たり判定を保存するだけ
        if( NaviScene == "Tutorial01"
        || NaviScene == "TutorialSecond01"
        || NaviScene == "UserNameEdit" 
        || NaviScene == "Quest" 
        || NaviScene == "EventQuest"
        || NaviScene == "BattleStage")
        {
            // Steps in these scenes are saved on the device only. The flag is cleared again once
            // this navigation records its completion.
            isSyncDataSum = true;
        }

        NowNaviCnt = 0;
        // Only the first step passes true for expansion; NaviEnd shows each later step with false.
        NaviDialogView(true);
    }

    /// <summary>
    /// ナビゲーションコントローラーを起動させて、選択先を通知
    /// </summary>
    /// <param name="isExpanding"></param>
    private void NaviDialogView(bool isExpanding)
    {
        isNaviEnd = false;
        isTipsEnd = true;
        DontDestroyOnLoad(gameObject);
        NavigationDialog nd = gameObject.GetComponent<NavigationDialog>();
        nd.ShowTalkingDialog(mNaviData[NowNaviCnt], isTapButton: true, isMask: true, isExpanding: isExpanding);
        nd.OnCamera();
        StartCoroutine(NaviEnd());
    }

    /// <summary>
    /// ナヴィゲーションが終わったのをコントローラーから通知を受けて
    /// </summary>
    /// <returns></returns>
    private IEnumerator NaviEnd()
    {
        while (isNaviEnd == false) yield return 0;

        // Example with 3 rows: the counts 1 and 2 show the next rows, and count 3 equals Count, so
        // completion is recorded and OnReturn runs once.
        NowNaviCnt++;
        if (NowNaviCnt < mNaviData.Count)
        {
            NaviDialogView(false);
        }
        else if (NowNaviCnt == mNaviData.Count)
        {
            //終ったら全てのTutorialIdをチュートリアル済み設定に変更
            SetIsTutorialON();
            OnReturn();
        }
    }

    /// <summary>
    /// チュートリアルを終わったことを記録する
    /// </summary>
    private void SetIsTutorialON()
    {
        // The navigation has no pending IDs, so nothing is written or synced.
        if(isTutorialId.Count <= 0)
        {
            return;
        }
        // Adds each tutorial that shares a relation ID with a shown row, with no duplicates.
        // Example: if rows 10 and 11 both have RELATIONID 4 and only 10 was shown, 11 is marked
        // done as well.
        if (relationIds != null && relationIds.Count > 0)
        {
            SqlCondition sqlCondition = new SqlCondition();
            sqlCondition.Where("RELATION_ID", relationIds.ToArray());
            List<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST> listRelationTurorial = LocalDataController.GetData<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST>(sqlCondition);

            if (listRelationTurorial != null && listRelationTurorial.Count > 0)
            {
                foreach (var tutorialData in listRelationTurorial)
                {
                    if (isTutorialId.Contains(tutorialData.TUTORIALID) == false)
                    {
                        isTutorialId.Add(tutorialData.TUTORIALID);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        // uTutorial may still hold earlier records that were not synced, so the whole list is
        // saved and sent together.
        foreach (int tutorialId in isTutorialId)
        {
            BrireFen.WebApi.U_TUTORIAL uData = new BrireFen.WebApi.U_TUTORIAL();
            uData.USERID = userId;
            uData.TUTORIALID = tutorialId;
            uTutorial.Add(uData);
        }

        //端末に保存
        LocalDataController.SetData(uTutorial);

		if(isSyncDataSum == false)
		{
	        //webAPIに渡して同期を取る
	        SetUserTutorialApi(uTutorial);
		}
		// Reset so that the next navigation syncs unless its scene sets the flag again.
		isSyncDataSum = false;
    }

    /// <summary>
    /// Sends the pending records held in uTutorial.
    /// </summary>
    public void SetUserTutorialApi()
    {
        SetUserTutorialApi(uTutorial);
    }

    /// <summary>
    /// Sends every completion row stored on the device, not only the pending ones.
    /// </summary>
    public void SetAllUserTutorialApi()
    {
        List<BrireFen.WebApi.U_TUTORIAL> datas = LocalDataController.GetData<BrireFen.WebApi.U_TUTORIAL>();
        SetUserTutorialApi (datas);
    }

    /// <summary>
    /// チュートリアル関連のデータを同期処理を取る
    /// </summary>
    /// <param name="datas">指定したテーブルのデータ</param>
    private void SetUserTutorialApi(List<BrireFen.WebApi.U_TUTORIAL> datas)
    {
        // Empty lists are not sent. A request also needs a user status on WebApiController. When
        // the request calls back, ClearUTutorialData empties the pending lists.
        if(datas.Count <= 0)
        {
            return;
        }
        if (WebApiController.Instance.uSTATUS == null)
        {
            TutorialLogError("WebApiController.Instance.uSTATUSがnullです.");
            return;
        }

        SetUserTutorialAPIController sutac = new SetUserTutorialAPIController(datas);
        sutac.RequestMethod = ClearUTutorialData;
        WebApiController.Instance.StartApi<SetUserTutorialAPIResponse>(sutac);
    }

    /// <summary>
    /// ナヴィゲーションが終了した場合の終了受け渡し
    /// </summary>
    /// <param name="isNavigationEnd"></param>
    public void SetIsNaviEnd(bool isNavigationEnd)
    {
		if(isNaviEnd == false)
        {
			isNaviEnd = isNavigationEnd;
		}
        else
        {
            isTipsEnd = isNavigationEnd;
        }
    }

    /// <summary>
    /// ナヴィゲーション先で特定の抽選を行い
    /// 特定のIDに紐付く全ての情報が取れるようにする
    /// </summary>
    private List<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST> GetNaviDataForTutorial(string NaviScene)
    {
        return GetNaviDataForTutorial(NaviScene, string.Empty);
    }
    /// <summary>
    /// Queries by scene, and by trigger type when one is given; the loop checks the trigger again
    /// in memory. It collects the distinct tutorial IDs and relation IDs, removes rows whose
    /// tutorial has a completion row, and records the kept IDs in isTutorialId. Example: rows for
    /// IDs 5, 5 and 6, with 5 already done, return only the row for 6.
    /// </summary>
    private List<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST> GetNaviDataForTutorial(string NaviScene, string trigger_type)
    {
        List<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST> returnDatas = new List<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST>();

        SqlCondition scenario = new SqlCondition();
        scenario.Where("TUTORIAL_SCENE", NaviScene);

        if (trigger_type != string.Empty)
        {
            scenario.Where("TRIGGER_TYPE", trigger_type);
        }

        List<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST> mData = LocalDataController.GetData<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST>(scenario);

        List<int> tutorialIds = new List<int>();
        // Returns an empty list rather than null, so the caller's Count check runs its callback.
        if (mData == null || mData.Count <= 0)
            return returnDatas;

        foreach (BrireFen.WebApi.M_TUTORIAL_NAVI_LIST md in mData)
        {
            if (trigger_type != string.Empty && trigger_type != md.TRIGGERTYPE)
                continue;

            if (tutorialIds.Contains(md.TUTORIALID))
                continue;

            tutorialIds.Add(md.TUTORIALID);

            //TutorialIdはRelationIdとも1対1の関係にあるため、他にも紐づいているチュートリアルIDがあるか、チェック
            if(md.RELATIONID > 0)
            {
                if (!relationIds.Contains(md.RELATIONID))
                {
                    relationIds.Add(md.RELATIONID);
                }
            }
        }

        //端末内の完了済みチュートリアルテーブルと比較精査
        SqlCondition tutorialEndCheck = new SqlCondition();
        tutorialEndCheck.Where("TUTORIAL_ID", tutorialIds.ToArray());
        List<BrireFen.WebApi.U_TUTORIAL> uData = LocalDataController.GetData<BrireFen.WebApi.U_TUTORIAL>(tutorialEndCheck);

        // Sorts by ascending NAVIORDER before filtering, so both branches below return ordered
        // rows.
        mData.Sort(delegate (BrireFen.WebApi.M_TUTORIAL_NAVI_LIST mca1, BrireFen.WebApi.M_TUTORIAL_NAVI_LIST mca2) { return mca1.NAVIORDER - mca2.NAVIORDER; });;

        if (uData !=null && uData.Count > 0)
        {
            List<int> usedTutorialIds = new List<int>();
            foreach (BrireFen.WebApi.U_TUTORIAL ut in uData)
            {
                if (usedTutorialIds.Contains(ut.TUTORIALID))
                    continue;

                usedTutorialIds.Add(ut.TUTORIALID);
            }

            //照合
            foreach (BrireFen.WebApi.M_TUTORIAL_NAVI_LIST md in mData)
            {
                if (usedTutorialIds.Contains(md.TUTORIALID))
                    continue;

                if (isTutorialId.Contains(md.TUTORIALID) == false)
                {
                    isTutorialId.Add(md.TUTORIALID);
                }
                returnDatas.Add(md);
            }
        }
        else
        {
            //当てはまるデータが無かった
            foreach(BrireFen.WebApi.M_TUTORIAL_NAVI_LIST md in mData)
            {
                if(isTutorialId.Contains(md.TUTORIALID) != true)
                {
                    isTutorialId.Add(md.TUTORIALID);
                }
            }
            returnDatas = mData;
        }
        return returnDatas;
    }

    /// <summary>
    /// 非同期用の渡し対象メソッド、データだけ取得（条件は無し）
    /// </summary>
    /// <returns></returns>
    public List<BrireFen.WebApi.U_TUTORIAL> GetUTutorialData()
    {
        return GetUTutorialData("Quest");
    }

    public List<BrireFen.WebApi.U_TUTORIAL> GetUTutorialData(string fromScene)
    {
        if(userId == 0)
        {
            userStatus = uModel.GetLocalUserStatus();
            userId = userStatus.USERID;
        }
		
        // For any other scene, or once ISTUTORIALDONE equals IS_TUTORIAL_QUEST_END, an empty list
        // is returned.
        if (fromScene == "Quest" && 
			userStatus.ISTUTORIALDONE != IS_TUTORIAL_QUEST_END)
        {
            return LocalDataController.GetData<BrireFen.WebApi.U_TUTORIAL>();
        }

        return new List<BrireFen.WebApi.U_TUTORIAL>();
    }

    /// <summary>
    /// Used as the sync request's callback; empties the pending records and the relation IDs.
    /// </summary>
    public void ClearUTutorialData()
    {
        uTutorial.Clear();
        relationIds.Clear();
    }

    /// <summary>
    /// navigationcontroller.showtips
    /// JsonData(TutorialScenario)から条件が合った場合のみ、ランダムに
    /// mNaviDataの中からランダムで値を取る
    /// </summary>
    /// <param name="NaviScene"></param>
    /// <param name="callback"></param>
    public void ShowTips(string NaviScene, Action callback)
    {
        ShowTips(NaviScene, false, false, callback);
    }

    public void ShowTips(string NaviScene, bool isTimerFlg, Action callback)
    {
        ShowTips(NaviScene, false, false, callback);
    }

    /// <summary>
    /// Replaces the tips callback and data. When the scene has no tip rows it returns without
    /// invoking callback. isOrderBy true shows the tips in the order the query returns them.
    /// </summary>
    public void ShowTips(string NaviScene, bool isOrderBy, bool isTimerFlg, Action callback)
    {
        InitDatas();

        isTimer = isTimerFlg;
        OnReturnTips = callback;

        //JsonMasterDataSetの中からNAVISCENEで取得でしたものをローカルのmNaviDataに渡す
        mTipsData = GetNaviDataForTips(NaviScene);
        if (mTipsData == null || mTipsData.Count <= 0)
        {
            return;
        }

        isEndTips = false;
        isHideTips = false;
        isOrder = isOrderBy;
        RandTips();
    }

    /// <summary>
    /// ナヴィゲーション先のデータを抽選する
    /// </summary>
    private List<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST> GetNaviDataForTips(string NaviScene)
    {
        SqlCondition scenario = new SqlCondition();
        scenario.Where("TUTORIAL_SCENE", NaviScene);

        List<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST> mData = LocalDataController.GetData<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST>(scenario);
        return mData;
    }
    
    /// <summary>
    /// Tipsのサンプル展開メソッド
    /// </summary>
    public void RandTips()
    {
        if (isHideTips)
        {
            StopCoroutine("TipsEnd");
            return;
        }
        isNaviEnd = true;
        isTipsEnd = false;

        bool isIdRandFlg = false;
        int randValue = 0;

        // Every tip has been shown, so a new cycle starts.
        if(TipsIds.Count == mTipsData.Count)
        {
            TipsIds.Clear();
        }

        if (mTipsData.Count > 0)
        {
            if (isOrder)
            {
                // Ordered mode uses the number already shown as the index. With 3 tips this gives
                // 0, 1, 2 and then wraps after the clear.
                randValue = TipsIds.Count;
            }
            else
            {
                int tipsCnt = mTipsData.Count;
                // Draws again until the index has not yet been shown in this cycle. The clear
                // above leaves at least one such index, so the loop ends.
                while (isIdRandFlg == false)
                {
                    randValue = UnityEngine.Random.Range(0, tipsCnt);
                    if(TipsIds.Contains(randValue))
                    {
                        continue;
                    }
                    isIdRandFlg = true;
                }
            }
            TipsIds.Add(randValue);

            DontDestroyOnLoad(gameObject);
            NavigationDialog nd = gameObject.GetComponent<NavigationDialog>();
            nd.isClose = false;
            nd.ShowTalkingDialog(mTipsData[(int)randValue], isTapButton: false, isMask: false);
            nd.OnCamera();

            StartTime = Time.realtimeSinceStartup;

            // Set at once, so TipsEnd waits only for WaitForRandom and not for a dismissal.
            isTipsEnd = true;

            if (isTimer)
            {
                // Started by name so that the StopCoroutine("TipsEnd") calls can stop it.
                StartCoroutine("TipsEnd");
            }
        }
        else
        {
            StopCoroutine("TipsEnd");
        }
    }

    /// <summary>
    /// After the delay, runs the tips callback if tips were ended; otherwise shows the next tip,
    /// which starts a new TipsEnd while the timer stays on.
    /// </summary>
    private IEnumerator TipsEnd()
    {
        while (isTipsEnd == false) yield return 0;

        yield return new WaitForSeconds(WaitForRandom);

        if (isEndTips)
        {
            OnReturnTips();
        }
        else
        {
            RandTips();
        }
    }

    /// <summary>
    /// Stops the rotation. The dialog is closed, and isEndTips and isTimer are updated, only when
    /// the talking or explanation child is active in the hierarchy.
    /// </summary>
    public void HideTips()
    {
        isHideTips = true;
        isOrder = false;
        StopCoroutine("TipsEnd");

        GameObject TalkingDialog      = GameObjectExtensions.SearchChild(this.gameObject, "TalkingDialog");
        GameObject ExplanationDialog  = GameObjectExtensions.SearchChild(this.gameObject, "ExplanationDialog");

        if (TalkingDialog.activeInHierarchy || ExplanationDialog.activeInHierarchy)
        {
            NavigationDialog nd = gameObject.GetComponent<NavigationDialog>();
            nd.isClose = true;
            nd.OffCamera();
            isEndTips = true;
            isTimer = false;
        }
    }
    /// <summary>
    /// Stores a completion row with TUTORIALID 0. Tutorial00SceneController.checkQuestClear reads
    /// this row to skip the opening.
    /// </summary>
    public void SetTutorialQuestEnd()
    {
        LocalDataController.SetData<BrireFen.WebApi.U_TUTORIAL>(new BrireFen.WebApi.U_TUTORIAL()
        {
            USERID = userId,
            TUTORIALID = 0
        });
    }

    public bool GetActiveTips()
    {
        return isEndTips;
    }

    public void TutorialLogError(string message)
    {
    }

    public void TutorialLog(string message)
    {
    }
}
