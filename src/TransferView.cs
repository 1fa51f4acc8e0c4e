using UnityEngine;

/// <summary>
/// 引継ぎ入力画面のView. Init empties the code and password fields.
/// </summary>
public class TransferView : ArcMonoBehaviour {
	public void Init()
	{
		gameObject.SearchChild("CodeText").GetComponent<UILabel>().text = string.Empty;
		gameObject.SearchChild("PasswordText").GetComponent<UILabel>().text = string.Empty;
	}
}
