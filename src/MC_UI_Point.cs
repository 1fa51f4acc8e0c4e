using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 点滅する値の表示 (カード強化の能力値と「+」の値): 行のアニメーションが動かす fAlpha を, setGoPoint した
/// テキストの透明度にする
/// </summary>
public class MC_UI_Point : MonoBehaviour
{
	/// <summary> 点滅の透明度 (アニメーションが動かす) </summary>
	public float fAlpha = 1f;

	private List<Text> listPoint = new List<Text>();

	public void setGoPoint(GameObject goPoint)
	{
		Text text = goPoint.GetComponent<Text>();
		if (!listPoint.Contains(text))
		{
			listPoint.Add(text);
		}
	}

	/// <summary>
	/// テキストを点滅させずに元の透明度に戻して外す
	/// </summary>
	public void unsetGoPoint()
	{
		fAlpha = 1f;
		_apply();
		listPoint.Clear();
	}

	/// <summary>
	/// アニメーションを最初から (Animator を付け直すと最初の状態から始まる)
	/// </summary>
	public void resetAnimation()
	{
		fAlpha = 1f;
		Animator animator = GetComponent<Animator>();
		animator.enabled = false;
		animator.enabled = true;
	}

	private void LateUpdate()
	{
		_apply();
	}

	private void _apply()
	{
		foreach (Text text in listPoint)
		{
			Color color = text.color;
			color.a = fAlpha;
			text.color = color;
		}
	}
}
