/*
 * Runs the card menu screen. After waiting one frame, it fills the six menu button labels with
 * localized text. Each button tap asks the MainSceneController singleton to change scene. The back
 * button goes to "MyRoom" and uses a flag so repeated taps send no extra requests. The feature
 * buttons call ChangeScene with a second argument of false, except deck edit, which uses the
 * one-argument call.
 */
using System.Collections;
using UnityEngine;

public class CardMenuSceneController : SceneController
{
	/// <summary>
	/// Becomes true once a back transition to "MyRoom" has been requested. It is cleared only when
	/// ChangeScene returns false, so after a successful request later back taps are ignored.
	/// </summary>
	private bool isBackButton = false;

	void Start()
	{
		// ラベルにテキスト反映
		StartCoroutine(SetMenu());
	}

	private IEnumerator SetMenu()
	{
		// Waits one frame, so the labels are written on the frame after Start runs rather than
		// inside Start itself.
		yield return 0;
		setLabelText("CardBookButton", CommonText.Get("CardBook"));
		setLabelText("CardBoxButton", CommonText.Get("CardBox"));
		setLabelText("CardEvolutionButton", CommonText.Get("CardEvolution"));
		setLabelText("CardStrengthenButton", CommonText.Get("CardStrengthen"));
		setLabelText("EditDeckButton", CommonText.Get("DeckEdit"));
		setLabelText("SellCardButton", CommonText.Get("CardSell"));
	}

	/// <summary>
	/// 戻るボタンがクリック(タップ)された場合に呼ばれる
	/// </summary>
	public override void OnBackButtonClick()
	{
		if(isBackButton == false)
		{
			// The flag is raised before ChangeScene is called. If the call reports failure, the
			// flag is lowered again so the user can retry.
			isBackButton = true;
			// マイルーム画面へ移動
			if(SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom") == false)
			{
				isBackButton = false;
			}
		}
	}

	/// <summary>
	/// デッキ編集ボタンがタップされた時
	/// </summary>
	public void OnEditDeckButtonClick()
	{
		// メインシーンコントローラーの取得
		MainSceneController mainSceneController = SingletonMonoBehaviour<MainSceneController>.Instance;
		mainSceneController.ChangeScene("EditDeck");
	}

	/// <summary>
	/// 強化ボタンがタップされた時
	/// </summary>
	public void OnCardStrengthenButtonClick()
	{
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardStrengthen", false);
	}

	/// <summary>
	/// 進化ボタンがタップされた時
	/// </summary>
	public void OnCardEvolutionButtonClick()
	{
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardLimitBreak", false);
	}

	/// <summary>
	/// カード売却ボタンがタップされた時
	/// </summary>
	public void OnSellCardButtonClick()
	{
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardSell", false);
	}

	/// <summary>
	/// カードボックスボタンがタップされた時
	/// </summary>
	public void OnCardBoxButtonClick()
	{
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardBox", false);
	}

	/// <summary>
	/// カードブックボタンがタップされた時
	/// </summary>
	public void OnCardBookButtonClick()
	{
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardBook", false);
	}

	/// <summary>
	/// Looks up a child by name, then takes the first UILabel on that child or its descendants. If
	/// either lookup finds nothing, the call does nothing, so a missing button leaves the other
	/// labels unaffected.
	/// </summary>
	private void setLabelText(string name, string text)
	{
		GameObject child = gameObject.SearchChild(name);
		if(child != null)
		{
			UILabel label = child.GetComponentInChildren<UILabel>();
			if(label != null)
			{
				label.text = text;
			}
		}
	}
}
