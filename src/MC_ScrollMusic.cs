/*
 * SetText puts the text at the left edge; each frame Update moves it left by SCROLL_SPEED units
 * per second while it is wider than this frame, wrapping it around.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 曲名の表示 (ステージ選択の "Music"): 枠に入りきらない曲名を左へ流し続ける
/// </summary>
public class MC_ScrollMusic : MonoBehaviour
{
	// 1秒に流す幅
	private const float SCROLL_SPEED = 60f;

	private Text text;
	private RectTransform rectText;

	public void SetText(string sText)
	{
		text = GetComponentInChildren<Text>();
		text.text = sText;
		rectText = text.GetComponent<RectTransform>();
		rectText.anchoredPosition = Vector2.zero;
	}

	void Update()
	{
		float fView = GetComponent<RectTransform>().rect.width;
		// Text that fits stays where SetText placed it.
		if (null == text || text.preferredWidth <= fView)
		{
			return;
		}
		Vector2 vecPos = rectText.anchoredPosition;
		vecPos.x -= SCROLL_SPEED * Time.deltaTime;
		// 流れきったら右端から
		if (vecPos.x < -text.preferredWidth)
		{
			// Once the whole text has passed the left edge it restarts just beyond the frame's
			// right edge.
			vecPos.x = fView;
		}
		rectText.anchoredPosition = vecPos;
	}
}
