using UnityEngine;

/// <summary>
/// シーンテンプレート
/// </summary>
public class SceneTemplateSceneController : SceneController
{
	#region 変数

	/// <summary>
	/// 戻るボタンを押したかどうか
	/// </summary>
	private bool isBackButton;
	#endregion

	#region 関数

	/// <summary>
	/// 開始処理
	/// </summary>
	void Start()
	{
	}

	/// <summary>
	/// 毎フレームの処理
	/// </summary>
	void Update()
	{
	}

	/// <summary>
	/// サンプルボタンを押した時の処理
	/// </summary>
	public void OnClickSampleButton()
	{
		// 押されたボタンのオブジェクト名がログに出力される
		Log4u.Log(UIButton.current.name + "が押されました。");
	}

	/// <summary>
	/// 戻るボタンをタップした際の処理
	/// </summary>
	public override void OnBackButtonClick()
	{
		// Guards against repeated taps starting more than one scene change.
		if (!isBackButton)
		{
			isBackButton = true;

			// 指定の場所へシーンチェンジ
			if (!MainSceneController.Instance.ChangeScene("MyRoom"))
			{
				// The flag is cleared when the change is refused, so the button can be pressed
				// again.
				isBackButton = false;
			}
		}
	}

	#endregion
}
