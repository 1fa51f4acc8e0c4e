/*
 * Error dialog with retry and title buttons, each acting only while this window's nEntryId is
 * current: both close to nPrevId, then retry reconnects through MC_ApiMng and title calls the
 * left-click callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class MC_WinError : MC_WinBase
{
	void OnDestroy()
	{

	}

	public void cbRetryClick(){
		if(MC_WindowMng.getInstance.getCurrentWindowId() != nEntryId)
		{
			return;
		}
		MC_WindowMng.getInstance.closeWindow (nPrevId);
		MC_ApiMng.getInstance.reConnect();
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
}
