/*
 * Measures how long a sprite load takes on the debug screen. A popup selection stamps the start
 * time and launches testLoad, which for 100 frames picks a name from a 20-step cycle and starts
 * one loadResource coroutine per frame. Each loadResource waits for its texture, puts it on the
 * "2D Sprite" object, stamps the end time and writes the elapsed seconds to the time label.
 */
using UnityEngine;
using System.Collections;
using System;
using BrireFen.AssetBundleSystem;

public class AssetBundleDebug : MonoBehaviour
{
	public GameObject timeLabel;
	/// <summary>
	/// start is set once per selection, while end is set by each finished load, so the label shows
	/// the time since the selection rather than since that load began.
	/// </summary>
	private DateTime start, end;

	private bool startLoad = false;
	
	public void AseetSelectionChange()
	{
		GameObject a = GameObject.Find("Popup List").gameObject;
		
		UIPopupList pl = a.GetComponent<UIPopupList>();

		string s = pl.value;

		start = DateTime.Now;
		startLoad = true;
		StartCoroutine(testLoad());
	}
	
	IEnumerator loadResource(string filename)
	{
		Texture2D texture = null;
		
		while(texture == null)
		{
			yield return null;
		}

		UI2DSprite testGraphic = GameObject.Find("2D Sprite").GetComponent<UI2DSprite>();
		testGraphic.sprite2D = Sprite.Create(texture, new Rect(0f, 0f, (float)texture.width, (float)texture.height), Vector2.zero);
		end = DateTime.Now;
		// "N3" prints three decimals, so an elapsed 1.2345 seconds is shown as 1.235.
		timeLabel.GetComponent<UILabel>().text = "処理時間：" + (end - start).TotalSeconds.ToString("N3");

		startLoad = false;
	}
	
	IEnumerator testLoad()
	{
		int cnt = 0;
		int count = 0;
		string filename = string.Empty;
		
		// Exactly 100 iterations, each yielding one frame first, so the loads are started one
		// frame apart.
		for(cnt = 0; cnt!=100; cnt++)
		{
			yield return 0;

			switch(count)
			{
			case	0: filename = "100100";		break;
			case	1: filename = "100100_s";		break;
			case	2: filename = "100200";		break;
			case	3: filename = "100200_s";		break;
			case	4: filename = "100300";		break;
			case	5: filename = "100300_s";		break;
			case	6: filename = "100400";		break;
			case	7: filename = "100400_s";		break;
			case	8: filename = "100500";		break;
			case	9: filename = "100500_s";		break;
			case	10: filename = "100600";		break;
			case	11: filename = "100600_s";		break;
			case	12: filename = "100600";		break;
			case	13: filename = "100600_s";		break;
			case	14: filename = "100700";		break;
			case	15: filename = "100700_s";		break;
			case	16: filename = "100800";		break;
			case	18: filename = "100800_s";		break;
			case	19: filename = "100900";		break;
			}

			count++;
			// Wraps count back to 0 after 19, so the 100 iterations pass through the 20-step cycle
			// five times.
			if(count == 20) count = 0;
			
			StartCoroutine(loadResource(filename));
		}
	}
}
