/*
 * Window handlers that act only while this window is the manager's current one. The title button
 * returns to the window beneath it, and CloseDialog plays a sound and closes down through every
 * previous window.
 */
using UnityEngine;
using UnityEngine.UI;

public class MC_WinBgmDetail : MC_WinBase
{
	void OnDestroy()
	{

	}


	public void cbBgmLevelClick()
	{
		if (Singleton<MC_WindowMng>.getInstance.getCurrentWindowId() != nEntryId)
		{
			return;
		}
	}

	public void cbTitleClick()
	{
		if (Singleton<MC_WindowMng>.getInstance.getCurrentWindowId() != nEntryId)
		{
			return;
		}

		// Passing nPrevId as the target makes update act that window back in instead of closing it
		// as well.
		Singleton<MC_WindowMng>.getInstance.closeWindow(nPrevId);
		if (null != onLeftClick)
		{
			onLeftClick(null, MC_WindowMng.E_BTN_TYPE.ONE);
		}
	}

	public void CloseDialog()
	{
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
		Singleton<MC_WindowMng>.getInstance.closeWindow(0);
	}
}
