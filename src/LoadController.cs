using UnityEngine;

public class LoadController : ArcMonoBehaviour
{
    private GameObject AssetBundleLoad;

    public bool isLoadEnd;
    public LoadView loadViewInstance;
    public bool isBootLoad = true;
    bool logOut = false;

    public enum LoadStep
    {
        non,
        user_init,          // ユーザー情報
        load_data,          // コールデータ
        load_data_wait,     // コールデータ待機
        load_data_extra,    // エクストラコールデータ
        load_data_extra_wait,// エクストラコールデータ待機
        load_data_check,    // チェック
        load_data_check_wait,// チェック待機中
        asset_bundle,       // アセットバンドル
        asset_bundle_wait,  // アセットバンドル待機
        load_resource,      // リソースロード
        end,                // 実行終了
        end_wait,           // 終了待機
        error = 99,
    }

    public LoadStep LoadStatus { get; set; }

    public int retryDataCheckCnt { get; set; }


    private void Awake()
    {
        Log4u.CheckRapTime("LoadController#Awake() 開始", true);

        isLoadEnd = false;
    }

    private void Start()
    {
        retryDataCheckCnt = 0;
    }

    void Update()
    {
        switch (LoadStatus)
        {
            case LoadStep.user_init:
                MainSceneController.Instance.TurnOffCover();
                Log4u.Log("Load---開始---", LogErrorLevel.TIME);

                // Tips
                NavigationController.Instance.ShowTips("Tips", () => {

                });

                // キャッシュリセット
                WebApiController.Instance.GetComponent<LoadDataSyncController>().targetSceneName = null;
                LoadStatus = LoadStep.load_data;

                SetLoadingProgress(0);

                logOut = true;
                break;
            case LoadStep.load_data:

                SetLoadingProgress(10);
                Log4u.Log("マスター同期取得開始---", LogErrorLevel.TIME);

                SetLoadingProgress(15);

                if (isBootLoad)
                {
                    WebApiController.Instance.GetComponent<LoadDataSyncController>().Load(); // 読み込み開始
                    LoadStatus = LoadStep.load_data_wait;

                    SetLoadingProgress(18);
                    logOut = true;
                }
                else
                {
                    LoadStatus = LoadStep.asset_bundle;
                }

                break;
            case LoadStep.load_data_wait:
                break;

            case LoadStep.load_data_extra:

                SetLoadingProgress(19);
                Log4u.Log("マスター同期Extra取得開始---", LogErrorLevel.TIME);
                SetLoadingProgress(21);

                LoadStatus = LoadStep.load_data_extra_wait;

                StartCoroutine(WebApiController.Instance.GetComponent<LoadDataSyncController>().LoadExtra());

                SetLoadingProgress(22);
                logOut = true;
                break;

            case LoadStep.load_data_extra_wait:
                break;

            case LoadStep.load_data_check:

                SetLoadingProgress(23);
                Log4u.Log("マスター同期チェック開始---", LogErrorLevel.TIME);
                SetLoadingProgress(24);

                LoadStatus = LoadStep.load_data_check_wait;

                StartCoroutine(WebApiController.Instance.GetComponent<LoadDataSyncController>().CheckData());

                SetLoadingProgress(25);
                logOut = true;

                break;

            case LoadStep.load_data_check_wait:
                break;

            case LoadStep.asset_bundle:
                CommonText.Init();
                CommonSetting.Init();

                if(NavigationController.Instance.GetActiveTips())
                {
                    NavigationController.Instance.ShowTips("Tips", () => {

                    });
                }

                SetLoadingProgress(26);

                Log4u.Log("アセットバンドル取得---", LogErrorLevel.TIME);

                LoadStatus = LoadStep.asset_bundle_wait;

                logOut = true;

                if (isBootLoad)
                {
                    AssetBundleLoad = (GameObject)Instantiate(Resources.Load("Common/Prefabs/AssetBundle/AssetBundleLoad"));

                    AssetBundleLoad.GetComponent<AssetBundleLoading>().AssetBundleUrl = WebApiController.Instance.GetComponent<WebApiController>().AssetBundleUrl;

#if UNITY_IOS
#else
                    Log4u.Log("@@@__アセットバンドルあり");
#endif
                }
                else
                {
#if UNITY_IOS
#else
                    Log4u.Log("@@@__アセットバンドルなし");
#endif
                }
                SetLoadingProgress(30);
                break;
            case LoadStep.asset_bundle_wait:
                if(AssetBundleLoad == null)
                {
                    SingletonMonoBehaviour<MainSceneController>.Instance.DefaultBGM();
                    LoadStatus = LoadStep.load_resource;
                }else
                {
                    if (isBootLoad)
                    {
                        float val = 30 + AssetBundleLoad.GetComponent<AssetBundleLoading>().GetAllProgress() * 0.2f;
                        SetLoadingProgress(val);
                    }
                }

                break;

            case LoadStep.load_resource:
                Log4u.Log("リソース呼出し通過---", LogErrorLevel.TIME);

                LoadStatus = LoadStep.end;

                SetLoadingProgress(50);
                logOut = true;
                break;
            case LoadStep.end:

                if (logOut) Log4u.Log("Load---完了待機---", LogErrorLevel.TIME);

                LoadStatus = LoadStep.end_wait;
                logOut = false;
                break;
            case LoadStep.end_wait:
                isLoadEnd = true;
                break;
            case LoadStep.error:
                Log4u.Log("Loadエラー---", LogErrorLevel.TIME);
                break;
        }
    }

    /// <summary>
    /// ロードスタート
    /// </summary>
    public void StartLoad()
    {
        LoadStatus = LoadStep.user_init;
    }

    public float GetLoadingProgress()
    {
        return loadViewInstance.LoadProgressValue;
    }

    public void SetLoadingProgress(float Valuel)
    {
        loadViewInstance.LoadProgressValue = Valuel;
    }
}
