/*
 * Fills in the labels of a user name change screen one frame after Start. It sets a fixed
 * attention text and then replaces it with a CommonText lookup. It also clears the caution label
 * and sets the title and submit button text. The child objects are used with no null checks.
 */
using System.Collections;
using UnityEngine;
using BrireFen.AssetBundleSystem;

public class UserNameChangeView : ArcMonoBehaviour
{
	private const string UserNameEdit_Attention = "9文字まで入力可能です。";

	private void Start()
	{
		StartCoroutine(InitLoad());
	}

	private IEnumerator InitLoad()
	{
		// Waits one frame before touching any label.
		yield return 0;

		// The Attention text written here is overwritten a few lines below.
		InitilizeText();

		GameObject contents = this.gameObject;
		GameObject ObjectTitle = contents.SearchChild("Title");
		UILabel text = ObjectTitle.GetComponent<UILabel>();
		text.text = CommonText.Get("Title_UserNameChange");

		contents.SearchChild("Attention").GetComponent<UILabel>().text = CommonText.Get("UserNameEdit_Attention");

		contents.SearchChild("Caution").GetComponent<UILabel>().text = string.Empty;


		GameObject objectResistTitle = contents.SearchChild("SubmitButton").SearchChild("Label");
		text = objectResistTitle.GetComponent<UILabel>();
		text.text = CommonText.Get("UserNameChange_Regist");
	}



	private void InitilizeText()
	{
		GameObject contents = this.gameObject;
	
		contents.SearchChild("Attention").GetComponent<UILabel>().text = UserNameEdit_Attention;
		contents.SearchChild("Caution").GetComponent<UILabel>().text = string.Empty;


	}
}
