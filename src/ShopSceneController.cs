/*
 * Shop menu scene: one frame after Start, it puts localized text on four menu buttons. Its public
 * methods switch to the gacha, gacha type selection or stone shop scene.
 */
using UnityEngine;
using System.Collections;

public class ShopSceneController : SceneController {

	private void Start() {
		StartCoroutine (SetMenu ());
	}

	/// <summary>
	/// Labeling runs one frame after Start because of the yield.
	/// </summary>
	private IEnumerator SetMenu () {
		yield return 0;
		setLabel ("MenuButton02", CommonText.Get ("Gacha"));
		setLabel ("MenuButton03", CommonText.Get ("DiscBuy"));
		setLabel ("MenuButton04", CommonText.Get ("CardLimitUp"));
		setLabel ("MenuButton05", CommonText.Get ("DressLimitUp"));
	}

	public void MoveToGacha() {
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("Gacha");
	}

	public void MoveToGachaTypeSelection() {
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("GachaTypeSelection");
	}


	public void MoveToStoneShop() {
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("StoneShop");
	}

	/// <summary>
	/// ボタンのラベルを変更する
	/// </summary>
	/// <param name="objectName">オブジェクト名</param>
	/// <param name="text">ラベル</param>
	private void setLabel(string objectName, string text)
	{
		// A missing button, or one with no UILabel among its children, is skipped silently.
		// Otherwise the first UILabel found gets the text.
		GameObject targetObj = this.gameObject.SearchChild(objectName);
		if(targetObj != null)
		{
			var label = targetObj.GetComponentInChildren<UILabel>();
			if(label != null)
			{
				label.text = text;
			}
		}
	}

	/// <summary>
	/// Empty override, so the back button does nothing on this scene.
	/// </summary>
	public override void OnBackButtonClick ()
	{

	}
}
