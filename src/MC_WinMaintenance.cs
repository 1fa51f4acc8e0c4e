/*
 * Maintenance notice that shows dicParam["Title"] and dicParam["Message"], both required keys. Its
 * close button, only while this window is current, plays ClickSound_OK and closes window 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MC_WinMaintenance : MC_WinBase
{
	GameObject goTitle;
	GameObject goMessage;

	void Awake()
	{
		// The lookups search this dialog's own children by name.
		goTitle = gameObject.SearchChild ("DialogTitle");
		goMessage = gameObject.SearchChild ("Message");
	}

	public override void setParam( Dictionary<string,string> dicParam )
	{
		goTitle.GetComponent<Text> ().text = dicParam ["Title"];
		goMessage.GetComponent<Text> ().text = dicParam ["Message"];
	}

	public void cbCloseButtonClick(){
		if(MC_WindowMng.getInstance.getCurrentWindowId() != nEntryId)
		{
			return;
		}
		MC_Sound.getInstance.loadPlaySE ("ClickSound_OK");
		MC_WindowMng.getInstance.closeWindow (0);
	}
}
