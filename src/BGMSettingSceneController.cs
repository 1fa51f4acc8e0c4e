/*
 * Builds the music selection screen. InitializeScene starts initStart, which fills BGMSettingModel
 * from StageSelectModel's quest, area and music data and loads the saved selection. It then
 * creates one album object for each AlbumPlayList entry and one row for each of that album's
 * tracks. Each row's BGMSelectComponent points back here and holds its PlayerQueue key, so a tap
 * calls SelectBGM. SelectBGM stores the choice, starts the track if it is not already playing and
 * moves the playing highlight. isInitEnd stays false until the list is sorted and the text is set,
 * and FinalizeScene saves the choice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen;

/// <summary>
/// BGM設定のコントローラーです.
/// </summary>
public class BGMSettingSceneController : SceneController
{
	public BGMSettingView MyView;
	public GameObject AlbumParent;

	private bool isBackButton;
	private GameObject buttonPref;
	private GameObject buttonLPref;
	private GameObject albumPref;

	private StageSelectModel stageSelectModel = new StageSelectModel ();
	private BGMSettingModel myModel = new BGMSettingModel ();

	//初期処理終了Flag
	public bool isInitEnd;

	/// <summary>
	/// 初期化時に呼び出して下さい.
	/// </summary>
	void Awake ()
	{
		// The prefabs are loaded in Awake so they are ready before createPlayerQueue instantiates
		// them.
		buttonPref = (GameObject)Resources.Load ("Etc/Prefabs/BGMSelectButton");
		buttonLPref = (GameObject)Resources.Load ("Etc/Prefabs/BGMSelectButtonL");
		albumPref = (GameObject)Resources.Load ("Etc/Prefabs/BGMAlbum");
	}

	/// <summary>
	/// 初回に呼び出して下さい.
	/// </summary>
	IEnumerator initStart ()
	{
		isInitEnd = false;
		// AlbumParent stays hidden while rows are built and is shown again only after it is added
		// to TableList.
		AlbumParent.SetActive (false);
		yield return StartCoroutine (MyView.InitSprite ());
		yield return StartCoroutine (setupPlayer ());
		yield return StartCoroutine (loadNowPlaying ());
		yield return StartCoroutine (createPlayerQueue ());
		// SetNowPlaying relies on loadNowPlaying having filled TempBGMTitle_Pub and TempBGMLv.
		SetNowPlaying ();
		MyView.TableList.Add (AlbumParent);
		AlbumParent.SetActive (true);
		// One frame passes between showing AlbumParent and running SortList.
		yield return null;
		yield return StartCoroutine (MyView.SortList ());
		setCommonText ();
	
		isInitEnd = true;
	}

	private IEnumerator setupPlayer ()
	{
		// All three data sets are given to the model before CreateAlbum is called.
		myModel.SetUserLevel (stageSelectModel.GetUQuestDetailAll ());
		myModel.SetAreaData (stageSelectModel.GetMArea ());
		myModel.SetMusicData (stageSelectModel.GetMMusic ());
		myModel.CreateAlbum ();
		yield return null;
	}

	private IEnumerator loadNowPlaying ()
	{
		myModel.GetTempBGMSetting ();
		yield return null;
	}

	private IEnumerator createPlayerQueue ()
	{
		foreach (KeyValuePair<string,BGM_Album> pair in myModel.AlbumPlayList) {
			// tempParent starts as AlbumParent and is replaced by whatever SetAlbumArt passes to
			// its callback. The rows go under that object, so if the callback never runs they sit
			// directly under AlbumParent.
			GameObject tempParent = AlbumParent;
			bool setSideAnchor = false;
			GameObject tempAlbum = Instantiate (albumPref, AlbumParent);
			GameObject tgtObj = AlbumParent.transform.parent.gameObject;
			// Each album is stretched across the width of AlbumParent's parent.
			tempAlbum.GetComponent<UIWidget> ().SetLeftAnchor (tgtObj, 0f, 0f);
			tempAlbum.GetComponent<UIWidget> ().SetRightAnchor (tgtObj, 1f, 0f);
			yield return StartCoroutine (MyView.SetAlbumArt (tempAlbum, pair.Value, (GameObject result) => {
				tempParent = result;
			}));

			GameObject childPref = buttonPref;

			// Albums whose area is not Normal use the wide row prefab with left and right anchors;
			// Normal albums use the default prefab with top and bottom anchors.
			if (pair.Value.AlbumAreaType != AreaType.Normal) {
				childPref = buttonLPref;
				setSideAnchor = true;
			}
		
			foreach (TrackData track in pair.Value.TrackList) {
				createEachTracks (childPref, track, tempParent, setSideAnchor);
			}
		}
		yield return null;
	}

	private void createEachTracks (GameObject chObj, TrackData trackData, GameObject parentObj, bool setSideAnchor)
	{
		// The key is the current count. With 3 rows queued, the next row gets 3. Rows are added
		// only here, so keys run from 0 with no gaps.
		int trackNum = myModel.PlayerQueue.Count;
		GameObject child = Instantiate (chObj, parentObj);
		BGMSelectComponent bgmComponent = child.GetComponent<BGMSelectComponent> ();
		MyView.SetTrackSprite (bgmComponent);
		bgmComponent.BGMSetting = this;
		bgmComponent.TrackTitle = trackData.Title_Pub;
		bgmComponent.TrackLevel = trackData.Lv;
		bgmComponent.TrackNumber = trackNum;
		// Rows are anchored to the parent of parentObj, not to parentObj itself.
		GameObject tgtObj = parentObj.transform.parent.gameObject;
		if (setSideAnchor) {
			child.GetComponent<UIWidget> ().SetLeftAnchor (tgtObj, 0f, 0f);
			child.GetComponent<UIWidget> ().SetRightAnchor (tgtObj, 1f, 0f);
		} else {
			child.GetComponent<UIWidget> ().SetTopAnchor (tgtObj, 1f, 0f);
			child.GetComponent<UIWidget> ().SetBottomAnchor (tgtObj, 0f, 0f);
		}
		myModel.PlayerQueue.Add (trackNum, new TrackQueue { Obj = child, Data = trackData });
	}

	/// <summary>
	/// シーンで使用する文字列を設定を行います
	/// </summary>
	private void setCommonText ()
	{
		MyView.SetNowPlayingLabel (CommonText.Get ("BGM_Playing"));
	}

	#region implemented abstract members of SceneController

	public override void InitializeScene ()
	{
		base.InitializeScene ();
		StartCoroutine (initStart ());

		// Clearing the flag lets this controller accept a back press again each time the scene
		// starts.
		isBackButton = false;
		CommonRootView.Instance.TurnOnNavigationBackButton ();
	}

	public override void FinalizeScene ()
	{
		base.FinalizeScene ();
		// Saves the chosen track when the player leaves the screen.
		myModel.SaveTempBGMSetting ();
	}

	/// <summary>
	/// 戻るボタン押下したときの処理を記述して下さい
	/// </summary>
	public override void OnBackButtonClick ()
	{
		// The flag blocks repeated presses while a scene change is pending. It is cleared again if
		// ChangeScene returns false, so the player can retry.
		if (isBackButton == false) {
			isBackButton = true;
			// 前にいたシーンに戻る
			if (MainSceneController.Instance.ChangeScene ("EtcMenu") == false) {
				isBackButton = false;
			}
		}
	}
	#endregion

	public void SelectBGM (int trackNum)
	{
		// An unknown track number changes nothing, but the now-playing text is still refreshed.
		if (myModel.PlayerQueue.ContainsKey (trackNum)) {
			myModel.SetTempBGMSetting (trackNum);
			PlayBGM ();
			// PlayingTrackNum still holds the previous track here, so the old row is cleared
			// before the new one is lit. Tapping the row that is already playing stops it and then
			// starts it again.
			MyView.StopPlaying (myModel.PlayerQueue [myModel.PlayingTrackNum].Obj.GetComponent<BGMSelectComponent> ());
			MyView.StartPlaying (myModel.PlayerQueue [trackNum].Obj.GetComponent<BGMSelectComponent> ());
			myModel.PlayingTrackNum = trackNum;
		}
		SetNowPlaying ();
	}

	public void PlayBGM ()
	{
		// Playback restarts only if the player's current BGM name differs from the chosen path, so
		// selecting the track that is already playing does not restart it.
		if (SingletonMonoBehaviour<BrireFen.Sound.SoundPlayer>.Instance.GetBgmPlayName () != myModel.TempBGMPath) {
			SingletonMonoBehaviour<BrireFen.Sound.SoundPlayer>.Instance.BgmPlay (myModel.TempBGMPath, myModel.TempBGMFile, 0.3f);
		}
	}

	public void SetNowPlaying ()
	{
		// The title and level are joined by one space.
		MyView.SetNowPlaying (string.Format ("{0} {1}", myModel.TempBGMTitle_Pub, myModel.TempBGMLv));
	}
}
