/*
 * A terms-of-use dialog built on MC_WinBase. setParam relabels up to three buttons and stores
 * click sound names from a dictionary keyed by MC_WindowMng constants. Each key is applied only if
 * present, and a label is set only if its Text child exists. The left and right handlers act only
 * while the window's MC_DrawStyle reports PLAY. They play the stored sound if one is set, then
 * call the inherited onLeftClick or onRightClick callback. A third handler plays a fixed sound and
 * opens the policy page under the configured web base.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 利用規約ダイアログ.
/// </summary>
public class UserPolicyDialog : MC_WinBase
{
	private bool checkAgree;
	private bool isClick;
	private const string UIAssetPath = "uiparts";

	public UserPolicyDialog()
	{
	}
	
	// Use this for initialization
	private void Awake()
	{
	}

	// Use this for initialization
	private void Start()
	{
		isClick = false;
	}

	private void OnDestroy()
	{
	}

	// Update is called once per frame
	private void Update()
	{
	}

	public override void setParam(Dictionary<string, string> dicParam)
	{
		// With a null dictionary, every label and sound keeps its current value.
		if (dicParam == null)
		{
			return;
		}

		// 小ボタンの設定（ボタンのＵＩを差し替え）
		if (dicParam.ContainsKey(MC_WindowMng.KEY_L_BTN) && base.gameObject.transform.Find("Button/LeftButton/Text"))
		{
			// The Find in the condition guards this lookup, so a prefab that lacks the child is
			// skipped instead of throwing.
			base.gameObject.transform.Find("Button/LeftButton/Text").GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_L_BTN];
		}
		// 大ボタンの設定（ボタンのＵＩを差し替え）
		if (dicParam.ContainsKey(MC_WindowMng.KEY_R_BTN) && base.gameObject.transform.Find("Button/RightButton/Text"))
		{
			base.gameObject.transform.Find("Button/RightButton/Text").GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_R_BTN];
		}
		// 中ボタンの設定（ボタンのＵＩを差し替え）
		if (dicParam.ContainsKey(MC_WindowMng.KEY_C_BTN) && base.gameObject.transform.Find("Button/CenterButton/Text"))
		{
			base.gameObject.transform.Find("Button/CenterButton/Text").GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_C_BTN];
		}

		// 小ボタンのＳＥ設定
		if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_L_CLICK))
		{
			// The click handlers read these names later, and a missing or empty name means no
			// sound plays.
			this.sSeLeftClick = dicParam[MC_WindowMng.KEY_SE_L_CLICK];
		}

		// 大ボタンのＳＥ設定
		if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_R_CLICK))
		{
			this.sSeRightClick = dicParam[MC_WindowMng.KEY_SE_R_CLICK];
		}

		// 中ボタンのＳＥ設定
		if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_C_CLICK))
		{
			this.sSeCenterClick = dicParam[MC_WindowMng.KEY_SE_C_CLICK];
		}

		// クローズボタンのＳＥ設定
		if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_CLOSE))
		{
			this.sSeCloseClick = dicParam[MC_WindowMng.KEY_SE_CLOSE];
		}
	}

	/// <summary>
	/// 右ボタンが押された場合の処理
	/// </summary>
	public void onRightButtonClick()
	{
		//-- Windowが表示中でなければ処理抜け
		if (base.GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY)
		{
			// In any state other than PLAY, the click is dropped with no sound and no callback.
			return;
		}
				
		if(!string.IsNullOrEmpty(sSeRightClick))
		{
			Singleton<MC_Sound>.getInstance.loadPlaySE(sSeRightClick, string.Empty);
		}
		
		//-- PLAYコールバック関数があったら実行
		if (onRightClick != null)
		{
			// The right button reports E_BTN_TYPE.ONE and the left reports TWO, so a shared
			// callback can tell them apart by this value.
			onRightClick(base.gameObject, MC_WindowMng.E_BTN_TYPE.ONE);
		}
	}

	/// <summary>
	/// 左ボタンが押された場合の処理
	/// </summary>
	public void onLeftButtonClick()
	{
		//-- Windowが表示中でなければ処理抜け
		if(base.GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY) 
		{
			return;
		}
		
		if(!string.IsNullOrEmpty(sSeLeftClick))
		{
			Singleton<MC_Sound>.getInstance.loadPlaySE(sSeLeftClick, string.Empty);
		}
				
		//-- CANCELコールバック関数があったら実行
		if (onLeftClick != null)
		{
			onLeftClick(base.gameObject, MC_WindowMng.E_BTN_TYPE.TWO);
		}
	}
	
	/// <summary>
	/// 「プライバシーポリシーはこちら」のボタンが押された場合の処理
	/// </summary>
	public void OnGoToPolicyButton ()
	{
		// Unlike the other two handlers, this one has no PLAY-state check and uses a fixed sound
		// name rather than a configured one.
		Singleton<MC_Sound>.getInstance.loadPlaySE ("ClickSound_OK", string.Empty);
		// The address is the configured web base with a policy page path appended, passed to
		// Application.OpenURL.
		Application.OpenURL(Singleton<MC_Config>.getInstance.sWebUrl + "/policy/index.php");
	}
}
