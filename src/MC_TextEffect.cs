/*
 * init finds the Text; after reset, the first Update takes the Text's current string as the
 * message and later frames show a growing prefix until all is shown or skip is called.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文字送り: 同じオブジェクトの Text に入れた文を一文字ずつ出す. reset の後に入った文から始める.
/// </summary>
public class MC_TextEffect : MonoBehaviour
{
	/// <summary> 1秒に出す文字数 </summary>
	public float fCharPerSec = 30f;

	private Text text;
	private string sMessage;
	private float fTime;
	private int nCount;

	public void init()
	{
		text = GetComponent<Text>();
	}

	public void reset()
	{
		sMessage = null;
		fTime = 0f;
		nCount = 0;
	}

	private void Update()
	{
		if (text == null)
		{
			return;
		}
		if (sMessage == null)
		{
			// Captured once, so text set after this frame is not picked up until reset.
			sMessage = text.text ?? string.Empty;
		}
		if (isEnd())
		{
			return;
		}
		fTime += Time.deltaTime;
		// E.g. at 30 per second, 0.5 seconds shows 15 characters, never more than the message
		// length.
		nCount = Mathf.Min(sMessage.Length, (int)(fTime * fCharPerSec));
		text.text = sMessage.Substring(0, nCount);
	}

	public bool isEnd()
	{
		return sMessage != null && sMessage.Length <= nCount;
	}

	/// <summary>
	/// 残りを一度に出す
	/// </summary>
	public void skip()
	{
		if (sMessage == null)
		{
			return;
		}
		nCount = sMessage.Length;
		text.text = sMessage;
	}
}
