/*
 * Sets up the shared UI root. On Start it creates the prefabs for scene fades, web calls, sound,
 * dialogs and one more manager under the child named InstantiateObjects, then finds the UICamera
 * child and sets isInitEnd; the camera toggles need that step done first. InitGeneralUIRoot
 * creates the navigation UI and stores the back and option buttons that the click setters use. The
 * display methods pass their calls on to the CommonRootView singleton.
 */
using UnityEngine;
using System.Collections;

public class CommonRootController : SingletonMonoBehaviour <CommonRootController>
{

	UIButton backButton;
	UIButton optionButton;

	Camera uiCamera;

	/// <summary>
	/// Becomes true only after the Start coroutine's callback has found the UI camera.
	/// </summary>
	public bool isInitEnd;

	void Awake()
    {
		SetInstance(this);
		isInitEnd = false;
    }

	public UIButton BackButton{
		get{
			return backButton;
		}
	}

	void Start()
	{
		StartCoroutine( InstantiateCommonObjects(()=>
         {
			uiCamera = base.gameObject.SearchChild("UICamera").GetComponent<Camera>();
			isInitEnd = true;
		}));
	}
	// Use this for initialization
	public IEnumerator InstantiateCommonObjects( System.Action CallBack )
	{
		// Scene遷移用Prefab
		GameObject InstantiateObjects = base.gameObject.SearchChild("InstantiateObjects");

		Instantiate(Resources.Load("BrireFen/FadeSceneLoad/FadeSceneLoad") as GameObject, InstantiateObjects );
		// 通信用Prefab
		Instantiate(Resources.Load("Common/Prefabs/Data/WebApiController") as GameObject, InstantiateObjects);
		// 音声再生用Prefab
		Instantiate(Resources.Load("BrireFen/Sound/SoundPlayer") as GameObject, InstantiateObjects);
		// Alertダイアログ用Prefab
		Instantiate(Resources.Load("Common/Prefabs/Data/NavigationDialog") as GameObject, InstantiateObjects);
		Instantiate(Resources.Load("Common/Prefabs/FelloPush/FelloPushManager") as GameObject, InstantiateObjects);
		
		InstantiateObjects = null;
		
		// Waits one frame after creating the prefabs before running the callback.
		yield return 0;

		CallBack();
	}

	/// <summary>
	/// Does nothing for a null button; otherwise it waits for the end of the frame, then
	/// EventDelegate.Set replaces any handlers already on onClick.
	/// </summary>
	IEnumerator setBackButtonClickEvent(UIButton button, EventDelegate.Callback onClickEvent)
	{
		if (button != null)
		{
			yield return new WaitForEndOfFrame();
			EventDelegate.Set(button.onClick, onClickEvent);
		}
	}

	public void SetBackButtonClickEvent(EventDelegate.Callback onClickEvent)
	{
		// Runs on the singleton's coroutine; backButton stays null until InitGeneralUIRoot finds
		// one, and until then no handler is set.
		CommonRootController.Instance.StartCoroutine(setBackButtonClickEvent(this.backButton, onClickEvent));
	}

	public void SetOnOptionButtonClick(EventDelegate.Callback onClickEvent)
	{
		// Reuses the back-button coroutine for the option button.
		CommonRootController.Instance.StartCoroutine(setBackButtonClickEvent(this.optionButton, onClickEvent));
	}

	/// <summary>
	/// オプションボタンのラベル書き換え
	/// </summary>
	/// <param name="setLabel">Set label.</param>
	public void SetLavelOnOpitonButton(string setLabel)
	{
		CommonRootView.Instance.SetOpitonLabel(setLabel);
	}

	/// <summary>
	/// オプションボタンのアクティブを表示
	/// </summary>
	public void TurnOnOptionButton()
	{
		CommonRootView.Instance.TurnOnOpitonButton();
	}

	/// <summary>
	/// オプションボタンのアクティブを非表示
	/// </summary>
	public void TurnOffOptionButton()
	{
		CommonRootView.Instance.TurnOffOpitonButton();
	}
	public void TurnOnNavigationBar()
	{
		CommonRootView.Instance.TurnOnNavigationBar();
	}
	
	public void TurnOffNavigationBar()
	{
		CommonRootView.Instance.TurnOffNavigationBar();
	}

	public void TurnOnUiCamera()
	{
		// uiCamera is null until the Start callback has run.
		uiCamera.enabled = true;
	}

	public void TurnOffUiCamera()
	{
		uiCamera.enabled = false;
	}

	public void InitGeneralUIRoot()
	{
		GameObject instance = Instantiate(Resources.Load("BrireFen/Common/GeneralUIRoot") as GameObject, this.gameObject);
		UILabel backLabel = null;

		// NavigationBar
		GameObject	navigationbar = instance.SearchChild("NavigationBar");
		if(navigationbar != null)
		{
			// BackButton
			GameObject backButtonObject = navigationbar.SearchChild("BackButton");
			if(backButtonObject != null)
			{
				this.backButton = backButtonObject.GetComponent<UIButton>();
				// The back label text comes from CommonText under the key "Back"; missing children
				// leave the stored buttons unchanged.
				backLabel = (UILabel)backButtonObject.GetComponentInChildren<UILabel>();
				if( backLabel != null ){
					backLabel.text = CommonText.Get("Back");
				}
			}

			GameObject optionButtonObject = navigationbar.SearchChild("OptionButton");
			if(optionButtonObject != null)
			{
				this.optionButton = optionButtonObject.GetComponent<UIButton>();
			}
		}
	}
	public void InitGesture()
	{
		GameObject instance = Instantiate(Resources.Load("BrireFen/InputTouches/Gesture") as GameObject, this.gameObject);
	}
}
