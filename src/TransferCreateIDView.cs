using UnityEngine;

/// <summary>
/// 引継ぎID発行画面のView. Init empties the password field the controller hands it.
/// </summary>
public class TransferCreateIDView : ArcMonoBehaviour {
	public GameObject TransferPassword { get; set; }

	public void Init()
	{
		TransferPassword.GetComponent<UILabel>().text = string.Empty;
	}
}
