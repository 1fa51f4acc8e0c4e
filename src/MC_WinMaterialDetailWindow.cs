/*
 * Material detail dialog whose title handler, while this window is current, closes to nPrevId and
 * calls the left-click callback; CloseDialog closes window 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class MC_WinMaterialDetailWindow : MC_WinBase
{
	void OnDestroy()
	{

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
