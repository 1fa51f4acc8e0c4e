/*
 * A view with an empty Awake and an InitView that ends at once.
 */
using UnityEngine;
using System.Collections;

public class GachaDialogView : ArcMonoBehaviour
{
	public void Awake ()
	{
	}


	/**
	 * ビュー作成
	 */
	public IEnumerator InitView ()
	{
		yield break;
	}
}
