/*
 * Runs the second tutorial scene as a singleton. Start finds the Scene child and shows the first
 * page. Each NextPage call fades out, unloads unused assets, instantiates the named prefab under
 * Scene, sends an analytics page event and fades back in. EndtuTutorial sends an "End" event and
 * loads the Main scene.
 */
using UnityEngine;
using BrireFen.Dialog;
using BrireFen.AssetBundleSystem;
using System;
using BrireFen.WebApi;
using BrireFen.Sound;
using LitJson;

public class TutorialSecondSceneController : SingletonMonoBehaviour<TutorialSecondSceneController>
{
	public string TutorialPage;
	public TutorialSecondView tutorialSecondlView;

	private GoogleAnalyticsForApps googleAnalytics;
    //表示するシーンのステージ
    private GameObject parentObj;

	void Awake () {
		// Registers this object so that pages such as UserNameEditController can reach it through
		// Instance.
		SetInstance(this);
	}

	// Use this for initialization
	void Start () {
        parentObj = GameObjectExtensions.SearchChild(this.gameObject, "Scene");
		googleAnalytics = new GoogleAnalyticsForApps("UA-XXXXXXXX-X", "com.example.socialMiku", "1.0", this);
		NextPage ("TutorialSecond01");
	}

	public void NextPage(string page)
	{
		// TutorialPage already names the new page during the fade-out, before that page exists.
		TutorialPage = page;
        StartCoroutine(SingletonMonoBehaviour<FadeSceneLoad>.Instance.FadeOut(() => {
			Resources.UnloadUnusedAssets();
			GC.Collect();
            // The page prefab is loaded by name from the Tutorial hierarchy folder; earlier pages
            // are not removed here, and they destroy themselves.
            GameObject tutorialPage = Instantiate((GameObject)Resources.Load("Tutorial/Prefabs/Hierarchy/" + page), parentObj);
			SendAnalytics(page);
            StartCoroutine(SingletonMonoBehaviour<FadeSceneLoad>.Instance.FadeIn());
		}));
	}

	public void EndtuTutorial()
	{
		SendAnalytics("End");
		SingletonMonoBehaviour<FadeSceneLoad>.Instance.LoadLevel("Main", 0.3f);
	}

	private void SendAnalytics(string SceneName)
	{
		// Each page event is sent inside its own session start and end.
		googleAnalytics.TrackSession(true);
		googleAnalytics.TrackAppview(SceneName);
		googleAnalytics.TrackEvent("Tutorial", SceneName, "pageMove", 100);
		googleAnalytics.TrackSession(false);
	}

	/// <summary>
	/// BGM_ROOTERSを再生する
	/// </summary>
	public void DefaultBGM()
	{
		// Skips the reload when BGM_ROOTERS is already playing, so the track does not restart.
		if (SoundPlayer.Instance.GetBgmPlayName() != "BGM_ROOTERS")
		{
			var bgmNextClip = Resources.Load("Common/Sounds/" + "BGM_ROOTERS") as AudioClip;
			SoundPlayer.Instance.BgmPlay(bgmNextClip, 0.2f);
		}
	}
}
