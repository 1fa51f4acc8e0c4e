/*
 * Drives the performance settings screen, with one slider for home and one for quests, whose
 * values are stored in PlayerPrefs under the two key constants. InitializeScene loads the saved
 * values into the view, using 0 where nothing is saved. Slider changes are written at once and
 * saved to disk when the scene finalizes. At that point the global frame rate is also recomputed
 * from the home key.
 */
using UnityEngine;

using BrireFen.Dialog;
using BrireFen.WebApi;

public class PerformanceSettingSceneController : SceneController
{
	public const string HomePerformanceKey = "HomePerformanceValue";
	public const string QuestPerformanceKey = "QuestPerformanceValue";

	public PerformanceSettingView PerformanceSettingViewInstance;

	/// <summary>
	/// Blocks repeated back taps while a scene change is pending.
	/// </summary>
	bool isBackButton = false;


	private void Awake()
	{
		if (PerformanceSettingViewInstance == null)
			Log4u.Log("PerformanceSettingView が参照できません", LogErrorLevel.ERROR);
	}

	public override void InitializeScene()
	{
		base.InitializeScene ();
		isBackButton = false;
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();

		PerformanceSettingViewInstance.Init();

		if (PlayerPrefs.HasKey(HomePerformanceKey))
			PerformanceSettingViewInstance.SetHomeSliderValue(PlayerPrefs.GetFloat(HomePerformanceKey));
		else
			PerformanceSettingViewInstance.SetHomeSliderValue(0.0f);

		if (PlayerPrefs.HasKey(QuestPerformanceKey))
			PerformanceSettingViewInstance.SetQuestSliderValue(PlayerPrefs.GetFloat(QuestPerformanceKey));
		else
			PerformanceSettingViewInstance.SetQuestSliderValue(0.0f);
	}

	public override void FinalizeScene ()
	{
		base.FinalizeScene ();
		PlayerPrefs.Save();

		// グローバルのフレームレート設定
		Application.targetFrameRate = Common.GetFpsValue(HomePerformanceKey);
	}

	public void OnSliderValueChange()
	{
		// Dispatches on the GameObject name of the slider that fired; other names are ignored.
		switch (UIProgressBar.current.name)
		{
			case "HomeSlider":
				PlayerPrefs.SetFloat(HomePerformanceKey, UIProgressBar.current.value);
				break;

			case "QuestSlider":
				PlayerPrefs.SetFloat(QuestPerformanceKey, UIProgressBar.current.value);
				break;
		}
	}

	/// <summary>
	/// 戻るボタンクリック.
	/// </summary>
	public override void OnBackButtonClick ()
	{
		if(isBackButton){
			return;
		}
		isBackButton = true;
		if(!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("EtcMenu")){
			// ChangeScene refused, so the guard is cleared and the user can tap back again.
			isBackButton = false;
		}
	}
}
