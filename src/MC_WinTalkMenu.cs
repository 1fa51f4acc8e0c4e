using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


/// <summary>
/// ウィンドウ：トークメニュー
/// </summary>
public class MC_WinTalkMenu : MC_WinBase
{
    private Dictionary<string, M_ASSET_BUNDLE_LIST_2>       dicM_AssetBundleList2;

    private string platform;
    private GameObject                                  talkScrollView;
    private GameObject                                  talkTable;
    private GameObject                                  talkPrefab;
    private GameObject                                  talkTitleText;
    private const string                                talkPrefabPath = "Graphics/Home/Prefab/talkNode";
    private const string                                talkDialogContent = "Graphics/Home/Prefab/talkNode";
    private const string                                TalkAssetPath = "utagecommon";

    public MC_WinTalkMenu() { }

    private new void Awake()
    {        
        talkScrollView = gameObject.transform.Find("TalkMenuBox/ScrollView").gameObject;
        talkTable = talkScrollView.gameObject.transform.Find("ScrollContent").gameObject;

        talkTitleText = gameObject.transform.Find("TalkMenuBox/TitleImage/Text").gameObject;

        // プレハブを取得
        talkPrefab = (GameObject)Resources.Load(talkPrefabPath);

#if UNITY_EDITOR && UNITY_ANDROID
        platform = "Android";
#elif UNITY_EDITOR && UNITY_IOS
        platform = "iOS";
#elif UNITY_ANDROID
        platform = "Android";
#elif UNITY_IOS
        platform = "iOS";
#endif

        _updateConnecting();
    }
    void Start()
    {
        GameObject windowFilter = GameObject.Find("WindowFilter");

        if (windowFilter != null)
        {
            windowFilter.GetComponent<Image>().color = new Color32(0, 0, 0, 192);
        }
    }

    private void _updateConnecting()
    {
        // コネクティングアイコン表示
        Singleton<MC_IconConnect>.getInstance.draw();

        if (0 < Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.Count)
        {
            dicM_AssetBundleList2 = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2;
        }

        if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle(TalkAssetPath))
        {
            GetAssetBundleAPI getAssetBundleAPI = new GetAssetBundleAPI(dicM_AssetBundleList2[TalkAssetPath], _onGetAssetBundleTalk);

            // API生成
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + TalkAssetPath, getAssetBundleAPI);
            // リクエスト送信
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + TalkAssetPath);
        }
        else
        {
            InitializeScene();            
        }
    }

    /// <summary>
    /// プレハブの生成
    /// </summary>
    private void createItems()
    {
        // 各Item/ゲームオブジェクト格納先
        GameObject talkItemsObj = talkTable.gameObject;

        GameObject obj = null;

        AssetBundle assetBundle = null;
        Sprite sprite = null;

        assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(TalkAssetPath);

        //ALL画像
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "area_bg"));
        gameObject.transform.Find("TalkMenuBox").GetComponent<Image>().sprite = sprite;

        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "back_btn"));
        gameObject.transform.Find("TalkMenuBox/BackBtn").GetComponent<Image>().sprite = sprite;

        //Item画像
        Sprite itemSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "btn"));
        Sprite arrowSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "btn_mark"));

        //TALK_ID================================================================
        Dictionary<string, object> dicData = new Dictionary<string, object>();
        dicData.Add("AREA_ID", UserSelectQuestInfo.SelectAreaId);

        List<M_TALK> M_TALK_List = Singleton<MC_LocalData>.getInstance.loadData<M_TALK>(dicData, MC_LocalData.E_CONDITION.AND);
        List<U_TALK> userTalkList = Singleton<MC_LocalData>.getInstance.loadData<U_TALK>(dicData, MC_LocalData.E_CONDITION.AND);

        //userTalkListが0なら閉じる
        if ((userTalkList == null) || (userTalkList.Count == 0))
        {
            talkTable.gameObject.SetActive(false);
            return;
        }
        talkTable.gameObject.SetActive(true);


        List<M_AREA> M_AREA_List = Singleton<MC_LocalData>.getInstance.loadData<M_AREA>(dicData, MC_LocalData.E_CONDITION.AND);
        talkTitleText.GetComponent<Text>().text = "第" + M_AREA_List[0].AREA_ID + "章" + "\r\n" + M_AREA_List[0].NAME;

        for (int i = 0; i < userTalkList.Count; i++)
        {
            //プレハブを取り込んでインスタンスを生成===================================
            obj = Instantiate(talkPrefab) as GameObject;

            //プレハブ名を連番にして登録
            obj.name = "Item" + i;

            // プレハブinstanceの親がtalkTableになるようにする
            obj.transform.SetParent(talkItemsObj.transform);
            obj.transform.localScale = new Vector3(1, 1, 1);

            string title = string.Empty;
            int _nTalkId = 0;
            for (int j = 0; j < M_TALK_List.Count; j++)
            {
                if (userTalkList[i].TALK_ID == M_TALK_List[j].TALK_ID)
                {
                    title = M_TALK_List[j].TITLE;
                    _nTalkId = userTalkList[i].TALK_ID;
                    break;
                }
            }

            if (itemSprite != null)
            {
                obj.GetComponent<Image>().sprite = itemSprite;
            }

            if (arrowSprite != null)
            {
                obj.transform.Find("Arrow").gameObject.GetComponent<Image>().sprite = arrowSprite;
            }

            //タイトルを設定
            obj.transform.Find("Text").gameObject.GetComponent<Text>().text = title;

            //ボタンにクリックイベントを登録
            UnityEngine.Events.UnityAction event01 = () => { OnClickTryButton(_nTalkId); };
            obj.gameObject.GetComponent<Button>().onClick.AddListener(event01);
        }
        sprite = null;
        itemSprite = null;
        arrowSprite = null;

    }

    private void _onUtageCallback(bool bError)
    {
        if (bError == false)
        {
            return;
        }
    }

    /// <summary>
    /// 初期化（共通要素のみ）
    /// </summary>
    /// <param name="dicParam"></param>
    public override void setParam(Dictionary<string, string> dicParam)
    {
        if (dicParam != null)
        {
            
        }

        // Avatar関連
        Singleton<MC_UtageMng>.getInstance.avatarObj = GameObject.Find("QuestUserAvatar");
        if (Singleton<MC_UtageMng>.getInstance.avatarObj != null)
        {
            Singleton<MC_UtageMng>.getInstance.avatarObj.SetActive(false);
        }
    }

    public void InitializeScene()
    {
        // コネクティングアイコンを閉じる
        Singleton<MC_IconConnect>.getInstance.hide();

        //「戻る」ボタンにクリックイベントを登録
        GameObject obj = gameObject.transform.Find("TalkMenuBox/BackBtn").gameObject;
        UnityEngine.Events.UnityAction event01 = () => { OnBackButtonClick(); };
        obj.GetComponent<Button>().onClick.AddListener(event01);

        // API生成
        GetUserTalkListAPI getUserTalkListAPI = new GetUserTalkListAPI(_onGetUserTalkListAPI);

        // APIをマネージャに登録
        Singleton<MC_ApiMng>.getInstance.createApi("GetUserTalkListAPI", getUserTalkListAPI);

        // リクエスト送信
        Singleton<MC_ApiMng>.getInstance.request("GetUserTalkListAPI");
    }



    /// <summary>
    /// 「戻る」ボタンがクリックされた時の処理
    /// </summary>
    public void OnBackButtonClick()
    {
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

        GameObject windowFilter = GameObject.Find("WindowFilter");

        if (windowFilter != null)
        {
            windowFilter.GetComponent<Image>().color = new Color32(0, 0, 0, 32);
        }

        Singleton<MC_WindowMng>.getInstance.closeWindow();

        // Avatar関連
        if (Singleton<MC_UtageMng>.getInstance.avatarObj != null)
        {
            Singleton<MC_UtageMng>.getInstance.avatarObj.SetActive(true);
            Singleton<MC_UtageMng>.getInstance.avatarObj = null;
        }
    }

    /// <summary>
    /// 各Itemがクリックされた時の処理
    /// </summary>
    private void OnClickTryButton(int nTalkId)
    {
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

        Singleton<MC_UtageMng>.getInstance.drawUtage(nTalkId);
    }

    private void _onGetUserTalkListAPI(bool bConnect)
    {
        if (bConnect == false)
        {
            return;
        }

        if (!talkTable)
        {
            return;
        }

        createItems();
    }


    /// <summary>
    /// 共通AssetBundle取得結果通知
    /// </summary>
    private void _onGetAssetBundleTalk(string sKey, AssetBundle assetBundle)
    {
        //キャッシュから取得した場合「null」になる
        if (null == assetBundle)
        {
            return;
        }

        InitializeScene();
    }
}
