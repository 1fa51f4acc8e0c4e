/*
 * Runs the first tutorial screen. It creates a user through the API when none is stored locally,
 * syncs master and user data, and downloads asset bundles. It then jumps to "TutorialSecond" when
 * a TUTORIAL_ID 0 record exists, or clears all tutorial records and plays the opening animation.
 * InitLoad is a coroutine that polls flags and controller state between steps; resultApi sets
 * isCreateNewUser to release it once the new user is stored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.AssetBundleSystem;
using BrireFen.Dialog;
using BrireFen.WebApi;
using BrireFen.Sound;

public class Tutorial00SceneController : ArcMonoBehaviour
{
    private const int IS_TUTORIAL_QUEST_END = 0;

    public TutorialView tutorialView;

	BrireFen.WebApi.U_STATUS				userStatusList;
    CreateUserAPIController             createUser;
    public bool isCreateNewUser = false;

    public bool isLoadDataInit = false;
    public GameObject openingMovie;
    public GameObject skipButton;
    private GameObject connectObj;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(InitLoad());
    }
    private IEnumerator InitLoad()
    {
		isCreateNewUser = false;
        //ユーザー作成
        //ユーザー作成時に作成される固有のユーザーIDを保存する必要がある
        userStatusList = new UserModel().GetLocalUserStatus();
        // With no local user status, a user is created first and the coroutine waits for resultApi
        // to set the flag.
        if (userStatusList == null)
        {
            WebApiController.Instance.GetComponent<LoadDataSyncController>().targetSceneName = null;
			createNewUser();

			while(isCreateNewUser == false) yield return 0;
        }

        //通信中アナウンス出してよし
        connectObj = CommonDialogs.CreateConnectionDialog();
        // isTutorial is set before Load, and the loop below waits until the sync controller clears
        // it.
        LoadDataSyncController loadDataSyncController = WebApiController.Instance.GetComponent<LoadDataSyncController>();
        loadDataSyncController.isTutorial = true;
        loadDataSyncController.targetSceneName = null;
        loadDataSyncController.Load();

        while (loadDataSyncController.isTutorial) yield return 0;
        while (WebApiController.Instance.IsDoingApi) yield return null;

        // Set again so that LoadExtra and CheckData run in tutorial mode; it is cleared
        // afterwards.
        loadDataSyncController.isTutorial = true;
        yield return StartCoroutine(loadDataSyncController.LoadExtra());

        while (WebApiController.Instance.IsDoingApi) yield return null;

        Log4u.Log("マスタ同期整合性チェック", LogErrorLevel.INFO);
        yield return StartCoroutine(loadDataSyncController.CheckData());

        loadDataSyncController.isTutorial = false;

        // isTutorial = 1 marks this load as the first tutorial load; the loop below waits until
        // the loader object has been destroyed.
        GameObject AssetBundleLoad = (GameObject)Instantiate(Resources.Load("Common/Prefabs/AssetBundle/AssetBundleLoad"));
        AssetBundleLoad.GetComponent<AssetBundleLoading>().AssetBundleUrl = WebApiController.Instance.GetComponent<WebApiController>().AssetBundleUrl;
        AssetBundleLoad.GetComponent<AssetBundleLoading>().isTutorial = 1; //Tutorialフラグ1:一番最初のチュートリアル
        while(AssetBundleLoad != null)
        {
            yield return 0;
        }

        // The connection dialog is recreated if it no longer exists, because AnimationPlay or the
        // quest-clear branch destroys it.
        if (connectObj == null)
        {
            connectObj = CommonDialogs.CreateConnectionDialog();
        }
		
        if(AssetBundleResources.Instance.LoadDb())
        {
            //チュートリアル完了しているかどうか・
            if (checkQuestClear())
            {
                Destroy(connectObj);
                //完了していた場合はチュートリアル仕上げ
                TutorialSceneController.Instance.NextPage("TutorialSecond");
            }
            else
            {
                // Deleting all completion records makes every navigation play again from the
                // start.
                ClearTutorialData();
                StartCoroutine(AnimationPlay("Opening"));
            }
        }
    }
    /// <summary>
    /// Createuserが完了したら、レスポンスを受け取る
    /// </summary>
    void resultApi()
    {
        if (setNewUserStatus())
        {
			isCreateNewUser = true;
        }
        else
        {
			LocalDataController.DropTableAll();
            string title = "通信エラー";
            string message = "通信が不安定になりました。\n時間をあけてリトライしてください。\n";
            CommonDialogs.CreateOneButtonDialogMedium(title, message, CommonText.Get("OK"), () =>
            {
                Application.LoadLevel("Title");
                return;
            });
        }
    }
    private void createNewUser()
    {
        string clientAppVersion = WebApiController.Instance.ClientAppVersion;
        int platformType = WebApiController.Instance.PlatformType;
        createUser = new CreateUserAPIController(clientAppVersion, platformType);
        createUser.RequestMethod = resultApi;
        WebApiController.Instance.StartApi<CreateUserAPIResponse>(createUser);
    }
    /// <summary>
    /// Stores the user status, then each table in turn; the first SetData that returns false stops
    /// the chain and makes the result false. An exception is logged and the value reached so far is
    /// returned. PlayerPrefs.DeleteAll runs whenever no exception is thrown.
    /// </summary>
    private bool setNewUserStatus()
    {
        bool isDataInit = false;

        try
        {
            if (createUser.USTATUS != null)
            {
                UserModel uModel = new UserModel();
                uModel.SetLocalUserStatus(createUser.USTATUS);
            }

            isDataInit = LocalDataController.SetData(createUser.UQUEST);
            if (isDataInit) isDataInit = LocalDataController.SetData(createUser.UQUESTDETAIL);
            if (isDataInit) isDataInit = LocalDataController.SetData(createUser.LUSERAVATAR);
            if (isDataInit) isDataInit = LocalDataController.SetData(createUser.LUSERAVATARITEM);
            if (isDataInit) isDataInit = LocalDataController.SetData(createUser.LUSERAVATARBOOK);
            if (isDataInit) isDataInit = LocalDataController.SetData(createUser.LBOOK);
            if (isDataInit) isDataInit = LocalDataController.SetData(createUser.LCARD);
            if (isDataInit) isDataInit = LocalDataController.SetData(createUser.UDECK);
            if (isDataInit) isDataInit = LocalDataController.SetData(createUser.UDECKSTATUS);

            PlayerPrefs.DeleteAll();
            
        }
        catch(System.Exception error)
        {
            TutorialLogError("setNewUserStatusで例外が発生しました.: " + error);
        }

        return isDataInit;
    }
	void Update() {
	}

    /// <summary>
    /// 『次へ』ボタン。
    /// プロトタイプ時代はアニメーションによって次の分岐に行っていたが、
    /// アニメーションを削ったので不要になった。
    /// Hierarchyのボタンから参照を外しているだけ。
    /// </summary>
    public void OnNextButton()
    {
    }

    /// <summary>
    /// Places the opening prefab under the "Widget" child and waits for it to finish loading before
    /// removing the connection dialog. If an error dialog is on screen, it stops before the music
    /// and animation start.
    /// </summary>
    IEnumerator AnimationPlay(string animationName)
    {
        GameObject parentObj = GameObjectExtensions.SearchChild(gameObject, "Widget");

        openingMovie = (GameObject)Instantiate(Resources.Load("Tutorial/Opening/Prefabs/" + animationName), parentObj.transform);
        openingMovie.transform.localScale = Vector3.one;
        openingMovie.transform.localPosition = new Vector3(0, 56.5f, 0);

        OpeningControl openingAnimComp = openingMovie.GetComponent<OpeningControl>();
        openingAnimComp.SwitchTheAnimation(false);

        while (openingAnimComp.isLoading() == false) yield return 0;
        Destroy(connectObj);

        //Error Dialogがあった場合は止める
        GameObject ErrorDialog = GameObject.Find("BasicDialog(OneButton)");
        if(ErrorDialog != null)
        {
            yield break;
        }
        SoundPlayer.Instance.BgmPlay("BGM-OP2-1014_4416", mVol: 0.2f);
        openingAnimComp.SwitchTheAnimation(true);
    }
    private void GetMasterDataForTutorialAPICallBack()
    {
        StartCoroutine(AnimationPlay("Opening"));
    }

    /// <summary>
    /// Removes the opening and stops music, then opens the tutorial quest page and destroys this
    /// screen.
    /// </summary>
    public void OnSkipButton()
    {
        Destroy(openingMovie);
        SoundPlayer.Instance.BgmStop();
        TutorialSceneController.Instance.NextPage("TutorialQuest");
        Destroy(gameObject);
    }

    /// <summary>
    /// チュートリアルをすでにスキップまで行っているかを調べる
    /// </summary>
    /// <returns></returns>
    private bool checkQuestClear()
    {
        //スキップしているかを調査
        SqlCondition filter = new SqlCondition();
        filter.Where("TUTORIAL_ID", 0);
        List<BrireFen.WebApi.U_TUTORIAL> TutorialData = LocalDataController.GetData<BrireFen.WebApi.U_TUTORIAL>(filter);
        if(TutorialData != null && TutorialData.Count > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// チュートリアルの状態によっていつからスタートするかを決める
    /// ※途中でやめて、再度立ち上げたときに必要
    /// </summary>
    private void ClearTutorialData()
    {
        List<BrireFen.WebApi.U_TUTORIAL> tutorialData = LocalDataController.GetData<BrireFen.WebApi.U_TUTORIAL>();
        if (tutorialData != null && tutorialData.Count > 0)
        {
            LocalDataController.DeleteData<BrireFen.WebApi.U_TUTORIAL>();
        }
    }



    public void TutorialLogError(string message)
    {
    }

    public void TutorialLog(string message)
    {
    }
}
