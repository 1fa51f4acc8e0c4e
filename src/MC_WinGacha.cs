/*
 * Gacha dialog whose title handler, only while this window is current, closes to nPrevId and calls
 * the left-click callback with null and ONE; CloseDialog plays ClickSound_OK and closes window 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class MC_WinGacha : MC_WinBase
{
	void OnDestroy()
	{

	}

	public void cbGachaClick(){
		if(MC_WindowMng.getInstance.getCurrentWindowId() != nEntryId)
		{
			return;
		}
	}

	public void cbTitleClick(){
		if(MC_WindowMng.getInstance.getCurrentWindowId() != nEntryId)
		{
			return;
		}

		MC_WindowMng.getInstance.closeWindow (nPrevId);
		// リトライしません＝タイトルに戻る
		if(null != onLeftClick) 
		{
			onLeftClick (null, MC_WindowMng.E_BTN_TYPE.ONE);
		}
	}

	public void CloseDialog()
	{
		MC_Sound.getInstance.loadPlaySE ("ClickSound_OK");
		MC_WindowMng.getInstance.closeWindow (0);
	}
}
