/*
 * Loads the sprites for a background-music selection screen, builds its album rows and drives
 * their track buttons. InitSprite fills spriteDic, which SetTrackSprite later reads, so InitSprite
 * must finish first. SetAlbumArt collects the TrackQueue of each row it keeps in TableList, and
 * SortList then repositions those tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrireFen.AssetBundleSystem;
using UnityEngine;

public class BGMSettingView : ArcMonoBehaviour
{
	public UI2DSprite NowPlayingPanel;

	public UILabel NowPlaying;

	/// <summary>
	/// Holds "_Blank_White" and "Quest_AcquireNote_On" once InitSprite has loaded them; an entry is
	/// added only when its load returns a sprite.
	/// </summary>
	private Dictionary<string, Sprite> spriteDic = new Dictionary<string, Sprite>();

	public List<GameObject> TableList = new List<GameObject>();

	/// <summary>
	/// Each load waits for the previous one to finish and reuses tempSprite, which is reset to null
	/// in between so a failed load cannot leave the previous sprite behind. Calling this twice on
	/// one instance throws, because Dictionary.Add rejects a repeated key.
	/// </summary>
	public IEnumerator InitSprite()
	{
		yield return null;
		Sprite tempSprite = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_Blank_White", true, delegate(Sprite r)
		{
			tempSprite = r;
		}));
		if (tempSprite != null)
		{
			spriteDic.Add("_Blank_White", tempSprite);
			this.NowPlayingPanel.gameObject.SearchChild("LabelBG").GetComponent<UI2DSprite>().sprite2D = tempSprite;
		}
		tempSprite = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Quest_AcquireNote_On", true, delegate(Sprite r)
		{
			tempSprite = r;
		}));
		if (tempSprite != null)
		{
			spriteDic.Add("Quest_AcquireNote_On", tempSprite);
		}
		tempSprite = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Dialog_S_Background", true, delegate(Sprite r)
		{
			tempSprite = r;
		}));
		if (tempSprite != null)
		{
			this.NowPlayingPanel.sprite2D = tempSprite;
		}
		tempSprite = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_ScrollBar_White", delegate(Sprite r)
		{
			tempSprite = r;
		}));
		// Unlike the earlier steps this assignment has no null check, so a load that leaves
		// tempSprite null sets the scroll bar foreground sprite to null.
		base.gameObject.SearchChild("ScrollBar_Vertical").SearchChild("Foreground").GetComponent<UI2DSprite>().sprite2D = tempSprite;
		yield return null;
	}

	public IEnumerator SetAlbumArt(GameObject targetObj, BGM_Album album, Action<GameObject> setParent)
	{
		Sprite tempSprite = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(album.AlbumArt_Path, album.AlbumArt_File, true, delegate(Sprite r)
		{
			tempSprite = r;
		}));
		// An album whose art resolves to "Card_Unknown" is treated as having none and its row is
		// destroyed. A null result is treated the same way.
		if (tempSprite != null && tempSprite.name == "Card_Unknown")
		{
			tempSprite = null;
		}
		if (tempSprite != null)
		{
			targetObj.SearchChild("AlbumArt").GetComponent<UI2DSprite>().sprite2D = tempSprite;
			// The same TrackQueue object goes into TableList for SortList and to the caller's
			// setParent.
			TableList.Add(targetObj.SearchChild("TrackQueue"));
			setParent(targetObj.SearchChild("TrackQueue"));
		}
		else
		{
			UnityEngine.Object.Destroy(targetObj);
		}
	}

	public IEnumerator SortList()
	{
		foreach (GameObject iTable in TableList)
		{
			iTable.GetComponent<UITable>().Reposition();
		}
		yield return null;
	}

	public void SetTrackSprite(BGMSelectComponent bgmSelecter)
	{
		// Throws KeyNotFoundException unless InitSprite has added both sprites, for example when
		// one of its loads returned null.
		bgmSelecter.ButtonSprite = spriteDic["_Blank_White"];
		bgmSelecter.LVSprite = spriteDic["_Blank_White"];
		bgmSelecter.PlayingIcon = spriteDic["Quest_AcquireNote_On"];
	}

	public void StopPlaying(BGMSelectComponent bgmSelecter)
	{
		bgmSelecter.StopPlaying();
	}

	public void StartPlaying(BGMSelectComponent bgmSelecter)
	{
		bgmSelecter.StartPlaying();
	}

	public void SetNowPlaying(string value)
	{
		NowPlaying.text = value;
	}

	public void SetNowPlayingLabel(string value)
	{
		this.NowPlayingPanel.gameObject.SearchChild("Label").GetComponent<UILabel>().text = value;
	}
}
