/*
 * Shows dicParam["Message"], a required key, and closes window 0 from the close button while this
 * window is current.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MC_WinInheritingError : MC_WinBase
{
	GameObject goMessage;

	void Awake()
	{
		// GameObject.Find searches the whole scene for an active object named Message, not only
		// this dialog's children.
		goMessage = GameObject.Find ("Message");
	}

	public override void setParam( Dictionary<string,string> dicParam )
	{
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
