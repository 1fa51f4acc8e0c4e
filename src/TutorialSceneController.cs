/*
 * Hosts the tutorial pages as prefabs instantiated under the "Scene" child and starts at
 * "UserPolicy". NextPage fades out, unloads unused assets, instantiates the prefab named by the
 * page, reports the page to analytics and fades in again. EndtuTutorial reports "End" and loads
 * the Main scene. Awake registers the singleton that page controllers call.
 */
using UnityEngine;
using BrireFen.Dialog;
using BrireFen.WebApi;
using BrireFen.AssetBundleSystem;
using BrireFen.Sound;

public class TutorialSceneController : SingletonMonoBehaviour<TutorialSceneController>
{
    public TutorialView tutorialView;

    private GoogleAnalyticsForApps googleAnalytics;

    //===使用したAssets保存用===
    private GameObject AssetBundleLoad;

    public string TutorialPage;

    private GameObject parentObj;

	void Awake()
	{
        SetInstance(this);
	}

    // Use this for initialization
    void Start()
    {
        parentObj = GameObjectExtensions.SearchChild(this.gameObject, "Scene");
        googleAnalytics = new GoogleAnalyticsForApps("UA-00000000-0", "com.example.tutorialgame", "1.0", this);

        NextPage("UserPolicy");
    }

    /// <summary>
    /// チュートリアルの画面遷移を捌きます。
    /// </summary>
    /// <param name="page"></param>
    public void NextPage(string page)
    {
        TutorialPage = page;

        StartCoroutine(FadeSceneLoad.Instance.FadeOut(() =>
        {
            Resources.UnloadUnusedAssets();
            System.GC.Collect();

            // NextPage does not remove the previous page; page controllers such as
            // Tutorial01SceneController destroy their own object.
            GameObject nextPage = (GameObject)Instantiate(Resources.Load("Tutorial/Prefabs/Hierarchy/" + page), parentObj.transform);

            SendAnalytics(page);
            StartCoroutine(FadeSceneLoad.Instance.FadeIn());
        }));
    }
 
    /// <summary>
    /// チュートリアルの終了
    /// </summary>
    public void EndtuTutorial()
    {
        SendAnalytics("End");
        FadeSceneLoad.Instance.LoadLevel("Main", 0.3f);
    }


    /// <summary>
    /// Each report is wrapped in its own session start and end.
    /// </summary>
    private void SendAnalytics(string SceneName)
    {
        googleAnalytics.TrackSession(true);
        googleAnalytics.TrackAppview(SceneName);
        googleAnalytics.TrackEvent("Tutorial", SceneName, "pageMove", 100);
        googleAnalytics.TrackSession(false);
    }


    /// <summary>
    /// BGMがキレてたら再生するでー
    /// </summary>
    public void DefaultBGM()
    {
        if(SoundPlayer.Instance.GetBgmPlayName() != "BGM_ROOTERS")
        {
            AudioClip BGM_ROOTERS = Resources.Load("Common/Sounds/BGM_ROOTERS") as AudioClip;
            SoundPlayer.Instance.BgmPlay(BGM_ROOTERS, 0.2f);
        }
    }
}
