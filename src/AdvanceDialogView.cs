/*
 * Drives a dialog prefab whose children are found by name in Awake: a background, a title label,
 * an OK button and a scroll view area. InitView blanks the title, sets the button caption from
 * CommonText and moves a caller-built content object under the scroll view. The sprite loaders
 * fetch images through AssetBundleResources and assign them when the load calls back. Awake must
 * run before any other member, since each one reads the cached objects.
 */
using UnityEngine;
using System.Collections;
using BrireFen.AssetBundleSystem;

public class AdvanceDialogView : ArcMonoBehaviour
{
	private const string Path_Background		= "Background";
	private const string Path_Title				= "Title";
	private const string Path_OKButton			= "OKButton";
	private const string Path_Label				= "Label";
	private const string Path_ScrollViewArea	= "ScrollViewArea";

	private GameObject backgroundObj;				//背景
	private GameObject titleLabelObj;				//タイトルラベル
	public GameObject centerButtonObj{ get; set; }	//センターボタン
	private GameObject scrollViewObj;				//スクロールビューエリア

	private GameObject replaceContentAreaObj;		//独自レンダリングするコンテンツ


	public void Awake ()
	{
		backgroundObj = gameObject.SearchChild (Path_Background);
		titleLabelObj = gameObject.SearchChild (Path_Title);
		centerButtonObj = gameObject.SearchChild (Path_OKButton);
		scrollViewObj = gameObject.SearchChild (Path_ScrollViewArea);
	}


	//--- ラベル表示

	//タイトルラベル表示
	public void SetTitleLabel (string text)
	{
		UILabel titleLabel = titleLabelObj.GetComponent<UILabel> ();
		if (titleLabel != null) {
			titleLabel.text = text;
		}
	}
	//センターボタンラベル表示
	public void SetCenterButtonLabel (string text)
	{
		// The caption lives on a child named "Label" under the button, looked up on every call
		// rather than cached.
		UILabel buttonLabel = centerButtonObj.SearchChild (Path_Label).GetComponent<UILabel >();
		if(buttonLabel != null) {
			buttonLabel.text = text;
		}
	}


	//--- 画像読み込み

	//背景画像セット
	public IEnumerator LoadSetBackgroundSprite (string path, string fileName)
	{
		UI2DSprite backgroundSprite = backgroundObj.GetComponent<UI2DSprite>();
		if (backgroundSprite != null) {
			// Yields until the load coroutine finishes; the lambda writes the sprite only when the
			// loader calls it back, and nothing is loaded when the background has no UI2DSprite.
			yield return StartCoroutine (AssetBundleResources.Instance.LoadSprite (path, fileName, r => backgroundSprite.sprite2D = r));
		}
	}

	//センターボタン画像セット
	public IEnumerator LoadSetCenterButtonSprite (string path, string fileName)
	{
		UI2DSprite centerButtonSprite = centerButtonObj.GetComponent<UI2DSprite> ();
		if (centerButtonSprite != null) {
			yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(path, fileName, r => centerButtonSprite.sprite2D = r ));
		}
	}


	/**
	 * ビュー作成
	 */
	public IEnumerator InitView (GameObject replaceContentObj)
	{
		SetTitleLabel (string.Empty);
		SetCenterButtonLabel (CommonText.Get ("OkButtonText"));


		//作成されたゲームオブジェクトの親をセットする
		replaceContentObj.transform.parent = scrollViewObj.transform;

		yield break;
	}

}
