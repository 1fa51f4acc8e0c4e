/*
 * Holds the widgets of a general message dialog and switches between four layouts: message only,
 * one button, two buttons and three buttons. Each layout initializer clears the title and message
 * text, gives buttons their default captions where it has buttons, turns on the title, a message
 * label and the button area it needs, and turns the rest off. After any initializer only one of
 * the two message labels is visible. The label setters read the UILabel fresh on every call and do
 * nothing when it is missing. The button properties are public so a controller can attach click
 * handlers to them.
 */
using UnityEngine;
using System.Collections;

public class BasicDialogView : ArcMonoBehaviour
{
	private const string Const_Background					= "Background";
	private const string Const_Title						= "Title";
	private const string Const_MessageLabel_All				= "MessageLabel_All";
	private const string Const_MessageLabelHalf				= "MessageLabel_Half";
	private const string Const_OneButtonArea				= "OneButtonArea";
	private const string Const_CenterButton					= "CenterButton";
	private const string Const_CenterLabel					= "CenterLabel";
	private const string Const_DoubleButtonArea				= "DoubleButtonArea";
	private const string Const_LeftButton					= "LeftButton";
	private const string Const_RightButton					= "RightButton";
	private const string Const_LeftLabel					= "LeftLabel";
	private const string Const_RightLabel					= "RightLabel";
	private const string Const_TripleButtonArea				= "TripleButtonArea";
	private const string Const_T_CenterButton				= "T_CenterButton";
	private const string Const_T_LeftButton					= "T_LeftButton";
	private const string Const_T_RightButton				= "T_RightButton";
	private const string Const_T_CenterLabel				= "T_CenterLabel";
	private const string Const_T_LeftLabel					= "T_LeftLabel";
	private const string Const_T_RightLabel					= "T_RightLabel";

	private GameObject backgroundObj;							//背景
	private GameObject titleLabelObj;							//タイトルラベル
	/// <summary>
	/// The full-width label serves the button-less layout; the half-width one is shown whenever a
	/// button area is.
	/// </summary>
	private GameObject messageLabelAllObj;						//メッセージ(全区画)ラベル
	private GameObject messageLabelHalfObj;						//メッセージ(半区画)ラベル

	private GameObject oneButtonAreaObj;						//1ボタンエリア
	public GameObject centerButtonObj { get; set; }				//センターボタン

	private GameObject doubleButtonAreaObj;						//2ボタンエリア
	public GameObject leftButtonObj { get; set; }				//左ボタン
	public GameObject rightButtonObj { get; set; }				//右ボタン

	private GameObject tripleButtonAreaObj;						//3ボタンエリア
	public GameObject tripleCenterButtonObj { get; set; }		//センターボタン
	public GameObject tripleLeftButtonObj { get; set; }			//左ボタン
	public GameObject tripleRightButtonObj { get; set; }		//右ボタン


	/// <summary>
	/// Looks up each child once by its fixed name; the names must match the prefab hierarchy,
	/// because every other member reads these cached objects.
	/// </summary>
	public void Awake ()
	{
		backgroundObj = gameObject.SearchChild (Const_Background);
		titleLabelObj = gameObject.SearchChild (Const_Title);
		messageLabelAllObj = gameObject.SearchChild (Const_MessageLabel_All);
		messageLabelHalfObj = gameObject.SearchChild (Const_MessageLabelHalf);
		oneButtonAreaObj = gameObject.SearchChild (Const_OneButtonArea);
		centerButtonObj = gameObject.SearchChild (Const_CenterButton);
		doubleButtonAreaObj = gameObject.SearchChild (Const_DoubleButtonArea);
		leftButtonObj = gameObject.SearchChild (Const_LeftButton);
		rightButtonObj = gameObject.SearchChild (Const_RightButton);
		tripleButtonAreaObj = gameObject.SearchChild (Const_TripleButtonArea);
		tripleCenterButtonObj = gameObject.SearchChild (Const_T_CenterButton);
		tripleLeftButtonObj = gameObject.SearchChild (Const_T_LeftButton);
		tripleRightButtonObj = gameObject.SearchChild (Const_T_RightButton);
	}


	//タイトルラベル表示
	public void SetTitleLabel (string text)
	{
		UILabel titleLabel = titleLabelObj.GetComponent<UILabel> ();
		if (titleLabel != null) {
			titleLabel.text = text;
		}
	}

	//ハーフメッセージラベル表示
	public void SetMessageLabelHarf (string text)
	{
		UILabel messageLabelHalf = messageLabelHalfObj.GetComponent<UILabel> ();
		if (messageLabelHalf != null) {
			messageLabelHalf.text = text;
		}
	}
	//オールメッセージラベル表示
	public void SetMessageLabelAll (string text)
	{
		UILabel messageLabelAll = messageLabelAllObj.GetComponent<UILabel> ();
		if (messageLabelAll != null) {
			messageLabelAll.text = text;
		}
	}

	//センターボタンラベル表示
	public void SetCenterButtonLabel (string text)
	{
		// Each button's caption sits on a child with its own name, for example CenterLabel under
		// CenterButton, and is searched anew on each call.
		UILabel buttonLabel = centerButtonObj.SearchChild (Const_CenterLabel).GetComponent<UILabel >();
		if(buttonLabel != null) {
			buttonLabel.text = text;
		}
	}
	//左ボタンラベル表示
	public void SetLeftButtonLabel (string text)
	{
		UILabel buttonLabel = leftButtonObj.SearchChild (Const_LeftLabel).GetComponent<UILabel >();
		if(buttonLabel != null) {
			buttonLabel.text = text;
		}
	}
	//右ボタンラベル表示
	public void SetRightButtonLabel (string text)
	{
		UILabel buttonLabel = rightButtonObj.SearchChild (Const_RightLabel).GetComponent<UILabel >();
		if(buttonLabel != null) {
			buttonLabel.text = text;
		}
	}

	//トリプルセンターボタンラベル表示
	public void SetTripleCenterButtonLabel (string text)
	{
		UILabel buttonLabel = tripleCenterButtonObj.SearchChild (Const_T_CenterLabel).GetComponent<UILabel >();
		if(buttonLabel != null) {
			buttonLabel.text = text;
		}
	}
	//トリプル左ボタンラベル表示
	public void SetTripleLeftButtonLabel (string text)
	{
		UILabel buttonLabel = tripleLeftButtonObj.SearchChild (Const_T_LeftLabel).GetComponent<UILabel >();
		if(buttonLabel != null) {
			buttonLabel.text = text;
		}
	}
	//トリプル右ボタンラベル表示
	public void SetTripleRightButtonLabel (string text)
	{
		UILabel buttonLabel = tripleRightButtonObj.SearchChild (Const_T_RightLabel).GetComponent<UILabel >();
		if(buttonLabel != null) {
			buttonLabel.text = text;
		}
	}


	/**
	 * メッセージダイアログ用
	 */
	public IEnumerator InitMessageDialogView ()
	{
		// There is no yield before the final yield break, so StartCoroutine runs this whole body
		// before returning; callers rely on that to overwrite the cleared text right afterwards.
		SetTitleLabel (string.Empty);
		SetMessageLabelAll (string.Empty);

		titleLabelObj.SetActive (true);
		messageLabelAllObj.SetActive (true);
		
		messageLabelHalfObj.SetActive (false);
		// The hidden half label is still cleared so no old message stays in it.
		SetMessageLabelHarf (string.Empty);
		
		oneButtonAreaObj.SetActive (false);
		doubleButtonAreaObj.SetActive(false);
		tripleButtonAreaObj.SetActive(false);

		yield break;
	}

	/**
	 * ワンボタンダイアログ用
	 */
	public IEnumerator InitOneButtonDialogView ()
	{
		SetTitleLabel (string.Empty);
		SetMessageLabelHarf (string.Empty);
		// Only this layout's center button gets a default caption, the OK text from CommonText;
		// the caller may replace it.
		SetCenterButtonLabel (CommonText.Get ("OkButtonText"));
		
		titleLabelObj.SetActive (true);
		messageLabelHalfObj.SetActive (true);
		oneButtonAreaObj.SetActive (true);
		
		// The full message label is emptied and hidden so only the half-width message shows beside
		// the button area.
		SetMessageLabelAll (string.Empty);
		messageLabelAllObj.SetActive (false);
		doubleButtonAreaObj.SetActive(false);
		tripleButtonAreaObj.SetActive(false);
		
		yield break;
	}

	/**
	 * ダブルボタンダイアログ用
	 */
	public IEnumerator InitDoubleButtonDialogView ()
	{
		SetTitleLabel (string.Empty);
		SetMessageLabelHarf (string.Empty);
		// The left button defaults to the No text and the right button to Yes.
		SetLeftButtonLabel (CommonText.Get ("No"));
		SetRightButtonLabel (CommonText.Get ("Yes"));

		titleLabelObj.SetActive (true);
		messageLabelHalfObj.SetActive (true);
		doubleButtonAreaObj.SetActive(true);

		SetMessageLabelAll (string.Empty);
		messageLabelAllObj.SetActive (false);
		oneButtonAreaObj.SetActive (false);
		tripleButtonAreaObj.SetActive(false);

		yield break;
	}

	/**
	 * トリプルボタンダイアログ用
	 */
	public IEnumerator InitTripleButtonDialogView ()
	{
		SetTitleLabel (string.Empty);
		SetMessageLabelHarf (string.Empty);
		// Unlike the other button layouts, all three buttons here start with an empty caption.
		SetTripleCenterButtonLabel (string.Empty);
		SetTripleLeftButtonLabel (string.Empty);
		SetTripleRightButtonLabel (string.Empty);

		titleLabelObj.SetActive (true);
		messageLabelHalfObj.SetActive (true);
		tripleButtonAreaObj.SetActive(true);

		SetMessageLabelAll (string.Empty);
		messageLabelAllObj.SetActive (false);
		oneButtonAreaObj.SetActive (false);
		doubleButtonAreaObj.SetActive(false);

		yield break;
	}
}
