/*
 * Fills a general dialog (title, message and up to three labelled buttons) from a key/value
 * dictionary, then sizes the window and the message area to fit the text and an optional image.
 * Awake caches the title and message Text objects. setParam writes text, sound names and the
 * escape flag into them and into MC_WinBase fields. The button handlers later read those sound
 * names and forward presses to the callbacks held by the base class, each only while the attached
 * MC_DrawStyle reports PLAY.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MC_WinCommon : MC_WinBase
{
	private GameObject goTitle;
	private GameObject goMessage;

	void Awake()
	{
		goTitle = gameObject.transform.Find("Title/Text").gameObject;
		// Prefers a Text child under Message and falls back to Message itself; setParam uses
		// goMessage without a null check, so the prefab must have one of them.
		if(gameObject.transform.Find("Message/Text"))
		{
			goMessage = gameObject.transform.Find("Message/Text").gameObject;
		}
		else if(gameObject.transform.Find("Message"))
		{
			goMessage = gameObject.transform.Find("Message").gameObject;
		}
	}

	public override void setParam(Dictionary<string,string> dicParam )
	{
		// A null dictionary leaves the dialog as laid out in the prefab, including its size.
		if (dicParam == null)
		{
			return;
		}

		if (dicParam.ContainsKey(MC_WindowMng.KEY_TITLE) == true)
		{
			goTitle.GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_TITLE];
		}

		if (dicParam.ContainsKey(MC_WindowMng.KEY_MESSAGE) == true)
		{
			goMessage.GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_MESSAGE];
		}

		if (dicParam.ContainsKey(MC_WindowMng.KEY_MESSAGE_ALIGNMENT) == true)
		{
			// The value is an integer cast directly to TextAnchor; a non-numeric string makes
			// int.Parse throw.
			goMessage.GetComponent<Text>().alignment = (TextAnchor)int.Parse(dicParam[MC_WindowMng.KEY_MESSAGE_ALIGNMENT]);
		}

		if (dicParam.ContainsKey(MC_WindowMng.KEY_L_BTN) == true) 
		{
			if (gameObject.transform.Find ("Button/LeftButton/Text")) 
			{
				gameObject.transform.Find ("Button/LeftButton/Text").GetComponent<Text> ().text = dicParam [MC_WindowMng.KEY_L_BTN];
			}
		}
		if (dicParam.ContainsKey(MC_WindowMng.KEY_R_BTN) == true)
		{
			if (gameObject.transform.Find ("Button/RightButton/Text")) 
			{
				gameObject.transform.Find ("Button/RightButton/Text").GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_R_BTN];
			}
		}
		if (dicParam.ContainsKey(MC_WindowMng.KEY_C_BTN) == true)
		{
			if (gameObject.transform.Find ("Button/CenterButton/Text")) 
			{
				gameObject.transform.Find ("Button/CenterButton/Text").GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_C_BTN];
			}
		}

		if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_L_CLICK) == true)
		{
			sSeLeftClick = dicParam[MC_WindowMng.KEY_SE_L_CLICK];
		}
		if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_R_CLICK) == true)
		{
			sSeRightClick = dicParam[MC_WindowMng.KEY_SE_R_CLICK];
		}
		if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_C_CLICK) == true)
		{
			sSeCenterClick  = dicParam[MC_WindowMng.KEY_SE_C_CLICK];
		}
		if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_CLOSE) == true)
		{
			sSeCloseClick  = dicParam[MC_WindowMng.KEY_SE_CLOSE];
		}

		// Only the height is recomputed and the width keeps its current value; the height starts
		// at the requested value, or 300 when none is given.
		Vector2 v2 = gameObject.GetComponent<RectTransform>().sizeDelta;
		if (dicParam.ContainsKey(MC_WindowMng.KEY_WIN_SIZE_HEIGHT) == true)
		{
			v2.y = int.Parse(dicParam[MC_WindowMng.KEY_WIN_SIZE_HEIGHT]);
		}
		else{
			v2.y = 300f;
		}
		float imgScale = 1f;
		if(gameObject.transform.Find ("Image")){
			if(null != gameObject.transform.Find ("Image").GetComponent<Image>().sprite){
				// Images wider than 518 are scaled down to that width with the same aspect: a
				// 1036x400 image gets scale 0.5 and adds 200 to the height.
				if(518f < gameObject.transform.Find ("Image").GetComponent<RectTransform>().sizeDelta.x){
					imgScale = 518f/gameObject.transform.Find ("Image").GetComponent<RectTransform>().sizeDelta.x;
				}
				v2.y += gameObject.transform.Find ("Image").GetComponent<RectTransform>().sizeDelta.y * imgScale;

				gameObject.transform.Find ("Image").localScale = new Vector3 (imgScale, imgScale, 1);
			}else{
				gameObject.transform.Find ("Image").gameObject.SetActive (false);
			}
		}
		// This is read after the message text was assigned above, so the height includes the new
		// text.
		v2.y += goMessage.GetComponent<Text> ().preferredHeight;


		// The height never goes below 450, which also keeps fMessageBottom negative below.
		if(v2.y < 450f){
			v2.y = 450f;
		}



		// オプションのサイズ設定
		gameObject.GetComponent<RectTransform>().sizeDelta = v2;

		// The message band edges are measured from the window centre, 110 in from the top and 170
		// up from the bottom; for a height of 450, top is 115 and bottom is -55.
		float fMessageTop = gameObject.GetComponent<RectTransform>().sizeDelta.y / 2 - 110;
		float fMessageBottom = -gameObject.GetComponent<RectTransform>().sizeDelta.y / 2 + 170;
		if(gameObject.transform.Find ("Image") && null != gameObject.transform.Find ("Image").GetComponent<Image>().sprite)
		{
			fMessageTop -= gameObject.transform.Find ("Image").GetComponent<RectTransform>().sizeDelta.y * imgScale;
		}
		// メッセージのサイズ設定
		goMessage.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (goMessage.GetComponent<RectTransform> ().anchoredPosition.x, (fMessageTop + fMessageBottom) / 2);
		// Because the height is at least 450, the band height reduces to -280 minus the scaled
		// image height, and the centre set above to 30 minus half that image height; sizeDelta is
		// relative to the anchor span, so a negative value makes the rect smaller than that span.
		goMessage.GetComponent<RectTransform>().sizeDelta = new Vector2(goMessage.GetComponent<RectTransform>().sizeDelta.x, fMessageTop + Mathf.Abs(fMessageBottom) - gameObject.GetComponent<RectTransform>().sizeDelta.y);

		if (dicParam.ContainsKey(MC_WindowMng.KEY_ENABLE_ESCAPE) == true)
		{
			// Only the exact string "1" enables escape; any other value disables it, and a missing
			// key keeps the current bEnableEscape.
			if(dicParam[MC_WindowMng.KEY_ENABLE_ESCAPE] == "1")
			{
				bEnableEscape = true;
			}else
			{
				bEnableEscape = false;
			}
		}
	}

	/// <summary>
	/// エスケープ押下
	/// </summary>
	public override void onClickEscape()
	{
		if(false == bEnableEscape)
			return;
		// Escape is accepted only while the draw style is in PLAY or is running its in (show) action.
		if(GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY && MC_DrawStyle.E_ACT_TYPE.IN != GetComponent<MC_DrawStyle>().getActType())
			return;
		MC_WindowMng.getInstance.closeWindow(nPrevId);
	}

	public void onRightButtonClick()
	{
		// Presses in any state other than PLAY are ignored, so no sound plays and no callback
		// fires.
		if (GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY) {
			return;
		}

		if (string.IsNullOrEmpty (sSeRightClick) == false) {
			MC_Sound.getInstance.loadPlaySE (sSeRightClick);
		}

		if(null != onRightClick) 
		{
			// The right button reports E_BTN_TYPE.ONE and the left button reports TWO, so
			// callbacks tell them apart by that value.
			onRightClick (gameObject, MC_WindowMng.E_BTN_TYPE.ONE);
		}
	}

	public void onLeftButtonClick()
	{
		if (GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY) {
			return;
		}

		if (string.IsNullOrEmpty (sSeLeftClick) == false) {
			MC_Sound.getInstance.loadPlaySE (sSeLeftClick);
		}


		if(null != onLeftClick) 
		{
			onLeftClick (gameObject, MC_WindowMng.E_BTN_TYPE.TWO);
		}
	}

	public void onCenterButtonClick()
	{
		if (GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY) {
			return;
		}

		if (string.IsNullOrEmpty (sSeCenterClick) == false) {
			MC_Sound.getInstance.loadPlaySE (sSeCenterClick);
		}

		if(null != onCenterClick) 
		{
			onCenterClick (gameObject, MC_WindowMng.E_BTN_TYPE.THREE);
		}
	}

	public void onCloseButtonClick()
	{
		if (GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY) {
			return;
		}

		if (string.IsNullOrEmpty (sSeCloseClick) == false) {
			MC_Sound.getInstance.loadPlaySE (sSeCloseClick);
		}

		// With no close callback the dialog closes itself to nPrevId; when a callback is set,
		// closing is left to it.
		if (null != onCloseClick) 
		{
			onCloseClick (gameObject, MC_WindowMng.E_BTN_TYPE.ZERO);
		} 
		else 
		{
			MC_WindowMng.getInstance.closeWindow (nPrevId);
		}
	}
}
