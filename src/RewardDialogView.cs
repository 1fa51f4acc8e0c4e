/*
 * Fills a scrolling reward list. Awake finds the labels, OK button, scroll view, grid table, a row
 * template and the scroll bar by name. InitView clones the template once per reward, names each
 * clone by its index and loads its icon through AssetBundleResources. It then fills in the name,
 * the count and a counter word chosen by item type. Finally it destroys the template and starts a
 * coroutine that lays out the grid and resets the scroll view. The background and OK button
 * loaders assign their sprites from the load callback in the same way as the row icons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;

public class RewardDialogView : ArcMonoBehaviour
{
	private const string Path_Background				= "Background";
	private const string Path_Title						= "Title";
	private const string Path_SubTitle					= "SubTitle";
	private const string Path_OKButton					= "OKButton";
	private const string Path_Label						= "Label";
	private const string Path_ScrollViewArea			= "ScrollViewArea";
	private const string Path_ItemListTable				= "ItemListTable";
	private const string Path_0_ItemObj_Base			= "0_ItemObj_Base";
	private const string Path_ScrollBar_Vertical		= "ScrollBar_Vertical";
	private const string Path_ItemSprite				= "ItemSprite";
	private const string Path_ItemName					= "ItemName";
	private const string Path_DotLabel					= "DotLabel";
	private const string Path_ItemCountLabel			= "ItemCountLabel";
	private const string Path_CounterSuffixLabel		= "CounterSuffixLabel";
	/// <summary>
	/// Layer index given to the scroll view object just before the grid is repositioned.
	/// </summary>
	private const int Layer_ForeGround					= 12;

	private GameObject backgroundObj;				//背景
	private GameObject titleLabelObj;				//タイトルラベル
	private GameObject subTitleLabelObj;			//サブタイトルラベル
	public GameObject okButtonObj{ get; set; }		//OKボタン
	private GameObject scrollViewObj;				//スクロールビューエリア
	private GameObject itemListTableObj;			//アイテムリストのテーブル
	/// <summary>
	/// Row template copied for each reward; clones are switched on explicitly, and the template is
	/// destroyed once the list is built.
	/// </summary>
	private GameObject itemBaseObj;					//アイテムベースオブジェクト
	private GameObject scrollBarObj;				//スクロールバーオブジェクト


	public void Awake ()
	{
		backgroundObj = gameObject.SearchChild (Path_Background);
		titleLabelObj = gameObject.SearchChild (Path_Title);
		subTitleLabelObj = gameObject.SearchChild (Path_SubTitle);
		okButtonObj = gameObject.SearchChild (Path_OKButton);
		scrollViewObj = gameObject.SearchChild (Path_ScrollViewArea);
		itemListTableObj = gameObject.SearchChild (Path_ItemListTable);
		itemBaseObj = gameObject.SearchChild (Path_0_ItemObj_Base);
		scrollBarObj = gameObject.SearchChild (Path_ScrollBar_Vertical);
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
	//OKボタンラベル表示
	public void SetOkButtonLabel (string text)
	{
		UILabel okLabel = okButtonObj.SearchChild (Path_Label).GetComponent<UILabel >();
		if(okLabel != null) {
			okLabel.text = text;
		}
	}
	//サブタイトルラベル表示
	public void SetSubTitleLabel (string text)
	{
		UILabel subTitleLabel = subTitleLabelObj.GetComponent<UILabel> ();
		if (subTitleLabel != null) {
			subTitleLabel.text = text;
		}
	}


	//--- 画像読み込み

	//背景画像セット
	public IEnumerator LoadSetBackgroundSprite (string path, string fileName)
	{
		UI2DSprite backgroundSprite = backgroundObj.GetComponent<UI2DSprite>();
		if (backgroundSprite != null) {
			yield return StartCoroutine (AssetBundleResources.Instance.LoadSprite (path, fileName, r => backgroundSprite.sprite2D = r));
		}
	}

	//OKボタン画像セット
	public IEnumerator LoadSetOkButtonSprite (string path, string fileName)
	{
		UI2DSprite okButtonSprite = okButtonObj.GetComponent<UI2DSprite> ();
		if (okButtonSprite != null) {
			yield return StartCoroutine (AssetBundleResources.Instance.LoadSprite (path, fileName, r => okButtonSprite.sprite2D = r));
		}
	}


	/**
	 * ビュー作成
	 */
	public IEnumerator InitView (List<BrireFen.WebApi.L_REWARD> lRewardList)
	{
		// A null or empty list ends the build before any label is touched, and it leaves the
		// template in place.
		if (lRewardList == null || lRewardList.Count == 0) {
			yield break;
		}

		SetTitleLabel (string.Empty);
		SetOkButtonLabel (CommonText.Get ("OkButtonText"));

		for (int i = 0; i < lRewardList.Count; i++) {
			BrireFen.WebApi.L_REWARD lReward = lRewardList [i];

			GameObject itemObjClone = Instantiate (itemBaseObj, itemListTableObj);
			itemObjClone.SetActive (true);
			// Zero-padded to four digits so names sort in list order: index 7 gives 0007_ItemObj,
			// which sorts before 0012_ItemObj.
			itemObjClone.name = i.ToString ("D4") + "_ItemObj";

			UI2DSprite itemSprite = itemObjClone.SearchChild (Path_ItemSprite).GetComponent<UI2DSprite> ();
			UILabel itemName = itemObjClone.SearchChild (Path_ItemName).GetComponent<UILabel> ();
			UILabel dotLabel = itemObjClone.SearchChild (Path_DotLabel).GetComponent<UILabel> ();
			UILabel itemCountLabel = itemObjClone.SearchChild (Path_ItemCountLabel).GetComponent<UILabel> ();
			UILabel counterSuffixLabel = itemObjClone.SearchChild (Path_CounterSuffixLabel).GetComponent<UILabel> ();

			if (itemSprite != null) {
				Sprite tmpSprite = null;

				// Each row waits for its icon load before moving on, so rows fill one after
				// another across frames.
				yield return StartCoroutine (AssetBundleResources.Instance.LoadSprite (lReward.ASSETPATH, lReward.ASSETNAME, r => tmpSprite = r));

				// If the loader returns no sprite, the row keeps its template icon and the
				// remaining rows are still filled.
				if (tmpSprite == null) {
					// After a failed load, one extra frame passes before the next row is built.
					yield return null;
				}

				if (tmpSprite != null) {
					itemSprite.sprite2D = tmpSprite;
				}
				tmpSprite = null;
			}

			if (itemName != null) {
				itemName.text = lReward.ITEMNAME;
			}
			if (dotLabel != null) {
				dotLabel.text = "・・・";
			}
			if (itemCountLabel != null) {
				itemCountLabel.text = lReward.ITEMCOUNT.ToString ();
			}
			if (counterSuffixLabel != null) {
				// Types 1 and 201 use Unit_Per, while 202, 203 and 301 use Unit_Piece; 101, 102
				// and 302 each have their own unit, and any other type gets no suffix.
				switch (lReward.ITEMTYPEID) {
				case 1:
					counterSuffixLabel.text = CommonText.Get ("Unit_Per");
					break;
				case 101:
					counterSuffixLabel.text = CommonText.Get ("Unit_Gp");
					break;
				case 102:
					counterSuffixLabel.text = CommonText.Get ("Unit_Expense");
					break;
				case 201:
					counterSuffixLabel.text = CommonText.Get ("Unit_Per");
					break;
				case 202:
					counterSuffixLabel.text = CommonText.Get ("Unit_Piece");
					break;
				case 203:
					counterSuffixLabel.text = CommonText.Get ("Unit_Piece");
					break;
				case 301:
					counterSuffixLabel.text = CommonText.Get ("Unit_Piece");
					break;
				case 302:
					counterSuffixLabel.text = CommonText.Get ("Unit_Exp");
					break;
				default:
					counterSuffixLabel.text = string.Empty;
					break;
				}
			}
		}

		// Unity carries out Destroy later in the frame rather than immediately, after every clone
		// already exists.
		Destroy (itemBaseObj);


		//コンテンツの変化に合わせてカメラも追随させる
		StartCoroutine (WaitResetPosition ());
	}
	private IEnumerator WaitResetPosition()
	{
		// The table is read as a UIGrid; without one the layout step is skipped, but the scroll
		// reset below still runs.
		UIGrid uiTableInstance = itemListTableObj.GetComponent<UIGrid>();
		if (uiTableInstance != null)
		{
			// Only the scroll view object itself moves to this layer; its children keep theirs.
			scrollViewObj.layer = Layer_ForeGround;
			// Sets repositionNow and also calls Reposition directly, so the grid lays out at once
			// and again on its next update.
			uiTableInstance.repositionNow = true;
			uiTableInstance.Reposition();
			yield return null;
		}
		
		// Waits until the frame has finished, so the scroll view measures its content after the
		// grid's new layout and the template's removal.
		yield return new WaitForEndOfFrame();
		UIScrollView uiScrollViewInstance = scrollViewObj.GetComponent<UIScrollView>();
		uiScrollViewInstance.ResetPosition();
		// Value 0 puts the bar at its start to match the reset scroll position; UpdateScrollbars
		// then syncs the bar with the content bounds.
		scrollBarObj.GetComponent<UIScrollBar>().value = 0f;
		uiScrollViewInstance.UpdateScrollbars();

	}

}
