/*
 * Shows the asset download screen. If the database is already loaded, it starts ordered tips for
 * "TutorialAssetLoad" without a timer and with an empty callback. It plays background music and
 * creates an asset bundle loader. Each frame it copies the loader's progress into the view until
 * the loader object is gone. It then ends the tutorial through TutorialSecondSceneController when
 * that exists, otherwise through TutorialSceneController.
 */
using UnityEngine;
using System.Collections;
using BrireFen.AssetBundleSystem;
using BrireFen.Dialog;
using BrireFen.Sound;

public class TutorialAssetLoadSceneController : ArcMonoBehaviour
{
    public TutorialAssetLoadView tutorialAssetLoadView;

    // Use this for initialization
    void Start()
    {
        TutorialLog("@@@@__ MoveTo : Tutorial");
        StartCoroutine(LoadMain());
    }

    private IEnumerator LoadMain()
    {
        // 一応ロード済みだった場合に備えて。
        if(AssetBundleResources.Instance.LoadDb())
        {
            NavigationController.Instance.ShowTips("TutorialAssetLoad", true, false, () =>
            {
                return;
            });
        }

        //BGM:Main画面仕様
        AudioClip bgmdata = Resources.Load("Common/Sounds/Rooters_Song_Master1") as AudioClip;
        SoundPlayer.Instance.BgmPlay(bgmdata, 0.2f);

        GameObject AssetBundleLoad = (GameObject)Instantiate(Resources.Load("Common/Prefabs/AssetBundle/AssetBundleLoad"));
        AssetBundleLoad.GetComponent<AssetBundleLoading>().AssetBundleUrl = WebApiController.Instance.GetComponent<WebApiController>().AssetBundleUrl;

        while (AssetBundleLoad != null)
        {
            float assetProgress = AssetBundleLoad.GetComponent<AssetBundleLoading>().GetAllProgress();
            tutorialAssetLoadView.LoadProgressValue = assetProgress;
            yield return 0;
        }

        // The second tutorial's controller takes priority whenever it exists.
        if (TutorialSecondSceneController.Instance != null)
        {
            TutorialSecondSceneController.Instance.EndtuTutorial();
        }
        else
        {
            TutorialSceneController.Instance.EndtuTutorial();
        }
    }
    void Update()
    {
    }

    public void TutorialLog(string message)
    {
    }
}
