/*
 * Loads asset-bundle sprites for the costume book screen and fills its UI2DSprite widgets,
 * including each entry icon of the list. Start launches InitLoad, which sets the arrow sprite on
 * both page buttons, hides the previous-page button, shows the list background and finally starts
 * SetUiSprite for the number background. Both SetUiSprite overloads share the isLoad flag: each
 * waits frame by frame while it is true, then holds it during its loads, so calls started together
 * run one after another.
 */
using UnityEngine;
using System.Collections ;

public class CostumeBookView : ArcMonoBehaviour {
	/// <summary>
	/// Busy flag shared by both SetUiSprite overloads; while one of them holds it, the others wait
	/// until it is cleared.
	/// </summary>
	public bool isLoad ;

	private void Start()
	{
		StartCoroutine( InitLoad() );
	}

	private IEnumerator InitLoad()
	{
		// Clears the busy flag so the SetUiSprite call started at the end of this coroutine does
		// not wait.
		isLoad=false;

		// UIParts/Costume_Arrow
		Sprite tempst = null;
		// The load runs as a nested coroutine and hands its sprite back through the callback, so
		// tempst is only read after the yield returns.
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts", "Costume_Arrow", r => tempst = r ) );
		gameObject.SearchChild ("NextButton").GetComponent<UI2DSprite> ().sprite2D = tempst;
		gameObject.SearchChild ("NextButton").GetComponent<UI2DSprite> ().sprite2D.name = tempst.name;
		gameObject.SearchChild ("PrevButton").GetComponent<UI2DSprite> ().sprite2D = tempst;
		gameObject.SearchChild ("PrevButton").GetComponent<UI2DSprite> ().sprite2D.name = tempst.name;
		// The same arrow sprite serves both page buttons; only the previous-page button starts
		// hidden.
		gameObject.SearchChild ("PrevButton").SetActive (false);

		// UIParts/Costume_IconList_Background
		tempst = null;
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts", "Costume_IconList_Background", r => tempst = r ) );
		gameObject.SearchChild ("CostumeListPageBG").GetComponent<UI2DSprite> ().sprite2D = tempst;
		gameObject.SearchChild ("CostumeListPageBG").GetComponent<UI2DSprite> ().sprite2D.name = tempst.name;
		gameObject.SearchChild ("CostumeListPageBG").SetActive (true);

		// Started without a yield, so InitLoad finishes while this load may still be running.
		StartCoroutine (SetUiSprite (gameObject.SearchChild ("Costume_Number_Background"), "UIParts", "_UI_Number_Background"));
	}

	//画像切り替え(UI2DSpriteを設定する場合の処理)
	public IEnumerator SetUiSprite(GameObject Obj, string assetPath, string assetName)
	{
		// Waits one frame at a time until no other SetUiSprite call holds the flag.
		while (isLoad) {
			yield return 0;
		}
		isLoad=true;
		
		Sprite tempst = null;
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( assetPath, assetName, r => tempst = r ) );
		Obj.GetComponent<UI2DSprite> ().sprite2D = tempst;
		Obj.GetComponent<UI2DSprite> ().sprite2D.name = tempst.name;

		isLoad = false;
	}

	//画像切り替え(コスチューム図鑑の設定処理)
	public IEnumerator SetUiSprite(GameObject Obj, BrireFen.WebApi.M_AVATAR_ITEM mItem, BrireFen.WebApi.L_USER_AVATAR_BOOK uBook)	
	{
		while (isLoad) {
			yield return 0;
		}
		isLoad=true;

		// Fallback bundle and sprite, used only when uBook is null.
		string assetPath = "UIParts" ;
		string assetName = "Card_Card_Box_Secret" ;

		if (uBook != null) {
			assetPath = uBook.ICONASSETPATH ;
			// Example: AVATARITEMID 1203 with ISMAXRANK 1 loads "1203_Max_Icon" from
			// ICONASSETPATH; any other ISMAXRANK value loads "1203_Icon".
			if (uBook.ISMAXRANK == 1) {
				assetName = uBook.AVATARITEMID.ToString () + "_Max_Icon";
			} else {
				assetName = uBook.AVATARITEMID.ToString () + "_Icon";;
			}
		}

		// The New badge is hidden first and shown again at the end only when ISNEW is 1, so an
		// object set up before does not keep its badge.
		Obj.SearchChild ("New").SetActive (false);

		Sprite tempst = null;
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( assetPath, assetName, r => tempst = r ) );
		Obj.GetComponent<UI2DSprite> ().sprite2D = tempst;
		Obj.GetComponent<UI2DSprite> ().sprite2D.name = tempst.name;

		// With no book record the collider is disabled, so the entry stops taking clicks; both
		// branches reset the tint to the UIButton default color.
		if (uBook == null) {
			Obj.GetComponent<BoxCollider>().enabled = false;
			Obj.GetComponent<UI2DSprite> ().color = Obj.GetComponent<UIButton>().defaultColor;
		} else {
			Obj.GetComponent<BoxCollider>().enabled = true;
			Obj.GetComponent<UI2DSprite> ().color = Obj.GetComponent<UIButton>().defaultColor;
		}

		Obj.SearchChild ("Label").SetActive (true);
		// The label always shows the master item's BOOKID, record or not: BOOKID 7 gives "No.7".
		Obj.SearchChild ("Label").GetComponent<UILabel> ().text = "No." + mItem.BOOKID.ToString ();
		if (uBook != null && uBook.ISNEW == 1) {
			tempst = null;
			yield return StartCoroutine (BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_StatusIcon_New", r => tempst = r));
			Obj.SearchChild ("New").SetActive (true);
			Obj.SearchChild ("New").GetComponent<UI2DSprite> ().sprite2D = tempst;
			Obj.SearchChild ("New").GetComponent<UI2DSprite> ().sprite2D.name = tempst.name;
		}

		// Releases the flag so the next waiting SetUiSprite call can proceed.
		isLoad = false;

	}
}
