using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MC_WinMaintenance : MC_WinBase
{
	GameObject goTitle;
	GameObject goMessage;

	void Awake()
	{
		// Scene-wide name lookups: the first active "DialogTitle" and "Message" anywhere are used.
		goTitle = GameObject.Find ("DialogTitle");
		goMessage = GameObject.Find ("Message");
	}

	public override void setParam( Dictionary<string,string> dicParam )
	{
		// dicParam has to contain both "Title" and "Message".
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
