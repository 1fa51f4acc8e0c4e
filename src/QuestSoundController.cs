/*
 * Plays a quest's layered background music and its sound effects through AudioSources added to
 * this GameObject at run time. Init is a coroutine and must finish before any play call: it reads
 * the volume settings, builds one looping music source per level, then loads every effect clip
 * into a dictionary keyed by resource name. All music levels are started together, and a level is
 * switched by changing volumes: the chosen source gets the configured BGM volume and every other
 * source gets 0. Effects share one non-looping source and play through PlayOneShot, so they can
 * overlap.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;
using BrireFen.Sound;
/// <summary>
/// クエストシーンのサウンドの制御を行う。
/// </summary>
public class QuestSoundController : SoundPlayer
{
	#region 定数

	/// <summary>音楽格納パス</summary>
	private const string MusicAssetPath = "BGM_001";
	/// <summary>SE格納パス SE001（共通） -> 追加分をSE_001に追加していく</summary>
	private const string SoundAssetPath = "SE_001";

	/// <summary>
	/// リソースの名前
	/// </summary>
	public struct ResourceName
	{
		/// <summary>クエスト開始SE</summary>
		public const string QuestStartSound = "SE-Q51_0915_4416";
		/// <summary>クエストゴールSE</summary>
		public const string QuestGoalSound = "SE-Q52-0920_4416";
		/// <summary>コイン取得SE</summary>
		public const string GetCoinSound = "Sound_GetCoin";
		/// <summary>ノート取得SE</summary>
		public const string GetNoteSound = "SE-Q50-0921_4416";
		/// <summary>宝箱取得SE</summary>
		public const string GetTresureSound = "Sound_GetTreasure";
		/// <summary>お友達開放SE</summary>
		public const string MeetFriendSound = "SE-Q53-0921_4416";
		/// <summary>ダメージSE 小</summary>
		public const string SmallDamageSound = "Sound_SmallDamage";
		/// <summary>ダメージSE 大</summary>
		public const string LargeDamageSound = "Sound_LargeDamage";
		/// <summary>ジャンプSE 小</summary>
		public const string JumpSound = "Sound_Jump";
		/// <summary>ジャンプSE 大</summary>
		public const string LargeJumpSound = "Sound_LargeJump";
		/// <summary>加速SE</summary>
		public const string IncreaseSound = "Sound_Increase";
		/// <summary>ワープSE</summary>
		public const string WarpSound = "Sound_Warp";
		/// <summary>左右反転SE</summary>
		public const string ReverseSound = "Sound_Reverse";
		/// <summary>クエストクリアまでの名言ボイス</summary>
		public const string QuestGoalVoice = "miku_voice_007";
		/// <summary>ノート獲得時の名言ボイス</summary>
		public const string GetNoteVoice = "miku_voice_008";
	}


	/// <summary>
	///  再生するリソース種別が増えたら追記してください
	/// </summary>
	public enum SoundResource
	{
		/// <summary>クエスト開始SE</summary>
		QuestStartSound,
		/// <summary>クエストゴールSE</summary>
		QuestGoalSound,
		/// <summary>コイン取得SE</summary>
		GetCoinSound,
		/// <summary>ノート取得SE</summary>
		GetNoteSound,
		/// <summary>宝箱取得SE</summary>
		GetTresureSound,
		/// <summary>お友達開放SE</summary>
		MeetFriendSound,
		/// <summary>ダメージSE 小</summary>
		SmallDamageSound,
		/// <summary>ダメージSE 大</summary>
		LargeDamageSound,
		/// <summary>ジャンプSE 小</summary>
		JumpSound,
		/// <summary>ジャンプSE 大</summary>
		LargeJumpSound,
		/// <summary>加速SE</summary>
		IncreaseSound,
		/// <summary>ワープSE</summary>
		WarpSound,
		/// <summary>左右反転SE</summary>
		ReverseSound,
	}
	#endregion

	#region private変数

	/// <summary>
	/// Settings row that supplies the BGM and SE volumes; getConfig fills it at the start of Init,
	/// before any source volume is set.
	/// </summary>
	private BrireFen.WebApi.L_CONFIG lConfig;
	/// <summary>クエストの音楽音源</summary>
	private AudioSource[] questMusicSources;
	/// <summary>サウンド音源</summary>
	private AudioSource questSoundSource;
	/// <summary>サウンドのクリップデータ</summary>
	private Dictionary<string, AudioClip> questSoundClipDic;
	/// <summary>再生中の楽曲のindex</summary>
	private int playMusicIndex;
	/// <summary>楽曲を再生中かどうか</summary>
	private bool isPlayMusic;
	#endregion

	/// <summary>
	/// Reports only the effect source, not the music sources, and is false before Init has created
	/// that source.
	/// </summary>
	public bool IsPlayingSound
	{
		get
		{
			if (questSoundSource == null) return false;
			return questSoundSource.isPlaying;
		}
	}

	#region 関数

	/// <summary>
	/// Stops every source and drops the references. Null checks are needed because Init may never
	/// have run or may have stopped partway.
	/// </summary>
	protected override void OnDestroy() {
		base.OnDestroy();

		if (questMusicSources != null)
		{
			for (int i = 0; i < questMusicSources.Length; i++)
			{
				if (questMusicSources[i] != null)
				{
					questMusicSources[i].Stop();
				}
			}
			questMusicSources = null;
		}

		if (questSoundSource != null)
		{
			questSoundSource.Stop();
			questSoundSource = null;
		}

		if (questSoundClipDic != null)
		{
			questSoundClipDic.Clear();
			questSoundClipDic = null;
		}
	}

	/// <summary>
	/// 再生するリソースの列挙型からリソースの文字列に変換する
	/// </summary>
	/// <param name="soundResource">再生するリソースの列挙型</param>
	/// <returns>リソースの文字列</returns>
	private string convertSoundResource(SoundResource soundResource)
	{
		// Maps each of the 13 enum values to the matching ResourceName constant, which is also the
		// key loadSounds registered for that value.
		switch (soundResource)
		{
			case SoundResource.QuestStartSound:
				return ResourceName.QuestStartSound;

			case SoundResource.QuestGoalSound:
				return ResourceName.QuestGoalSound;

			case SoundResource.GetCoinSound:
				return ResourceName.GetCoinSound;

			case SoundResource.GetNoteSound:
				return ResourceName.GetNoteSound;

			case SoundResource.GetTresureSound:
				return ResourceName.GetTresureSound;

			case SoundResource.MeetFriendSound:
				return ResourceName.MeetFriendSound;

			case SoundResource.IncreaseSound:
				return ResourceName.IncreaseSound;

			case SoundResource.JumpSound:
				return ResourceName.JumpSound;

			case SoundResource.LargeDamageSound:
				return ResourceName.LargeDamageSound;

			case SoundResource.LargeJumpSound:
				return ResourceName.LargeJumpSound;

			case SoundResource.ReverseSound:
				return ResourceName.ReverseSound;

			case SoundResource.SmallDamageSound:
				return ResourceName.SmallDamageSound;

			case SoundResource.WarpSound:
				return ResourceName.WarpSound;
		}
		// Any value without a case yields null.
		return null;
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	/// <param name="assetPath">リソースの存在するディレクトリ</param>
	/// <param name="musicAssetPath">音楽用リソースの存在するディレクトリ</param>
	/// <param name="musicAssetName">音楽用リソースの名前</param>
	/// <param name="minMusicLevel">音楽用リソースの名前の最小レベル</param>
	/// <param name="maxMusicLevel">音楽用リソースの名前の最大レベル</param>
	public IEnumerator Init(string assetPath, string musicAssetPath, string musicAssetName, int minMusicLevel, int maxMusicLevel)
	{
		string areaAssetPath = assetPath;

		// Must run before the effect source is created, because its volume is read from lConfig.
		getConfig();

		// 音楽用AudioSourceを作成
		if (!string.IsNullOrEmpty(musicAssetName) && minMusicLevel >= 0 && maxMusicLevel >= 0 && minMusicLevel <= maxMusicLevel)
		{
			// One slot per level, inclusive of both ends: min 1 and max 3 give 3 sources, where
			// index 0 is level 1 and index 2 is level 3.
			questMusicSources = new AudioSource[maxMusicLevel - minMusicLevel + 1];
			for (int i = 0; i < maxMusicLevel - minMusicLevel + 1; i++)
			{
				// Builds the clip name as the base name, an underscore, and the level number. With
				// base "bgm" and min 1, slot 0 loads "bgm_1".
				string musicClipName = musicAssetName + "_" + (minMusicLevel + i).ToString();
				questMusicSources[i] = gameObject.AddComponent<AudioSource>();
				// Each level loops on its own source so all levels can run side by side while only
				// the audible one changes.
				questMusicSources[i].loop = true;

				// サウンド取得
				yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(
					musicAssetPath, musicClipName, obj =>
					{
						// Runs while this loop iteration waits on the load, so i still points at
						// the slot that was just created.
						questMusicSources[i].clip = obj;
					}));

				// A failed load is only logged. The slot keeps its source with a null clip, and
				// the play methods skip such slots.
				if (questMusicSources[i] == null || questMusicSources[i].clip == null)
				{
					Log4u.Log(musicClipName + "の読み込みに失敗しました。", LogErrorLevel.ERROR);
				}
			}
		}

		// 効果音用AudioSourceを作成
		questSoundSource = gameObject.AddComponent<AudioSource>();
		// The setting is cast to float, and the default row from getConfig gives 1.
		questSoundSource.volume = (float)lConfig.SEVOLUME;
		questSoundSource.loop = false;

		// サウンド用の辞書
		questSoundClipDic = new Dictionary<string, AudioClip>();

		// サウンドを読み込む
		yield return StartCoroutine(loadSounds(areaAssetPath));
	}
	// 設定情報を取得
	private void getConfig()
	{
		// Only the first stored row is used. With no rows, a new row is built with both volumes
		// set to 1 so playback still has a usable level.
		List<BrireFen.WebApi.L_CONFIG> configs = LocalDataController.GetData<BrireFen.WebApi.L_CONFIG>();
		if (configs == null || configs.Count == 0) {
			lConfig = new BrireFen.WebApi.L_CONFIG();
			lConfig.BGMVOLUMED = 1;
			lConfig.SEVOLUME = 1;
		} else {
			lConfig = configs[0];
		}
	}

	/// <summary>
	/// リソースをあらかじめ読み込んでおく
	/// </summary>
	private IEnumerator loadSounds(string areaAssetPath)
	{
		// クエストエリアで使用する共通のリソース
		string questAssetPath = "Quest_";

		// All 13 keys are added first with null values, so PlaySound(string) finds a key even when
		// its clip failed to load.
		questSoundClipDic.Add(ResourceName.QuestStartSound, null);
		questSoundClipDic.Add(ResourceName.QuestGoalSound, null);
		questSoundClipDic.Add(ResourceName.GetCoinSound, null);
		questSoundClipDic.Add(ResourceName.GetNoteSound, null);
		questSoundClipDic.Add(ResourceName.GetTresureSound, null);
		questSoundClipDic.Add(ResourceName.MeetFriendSound, null);
		questSoundClipDic.Add(ResourceName.IncreaseSound, null);
		questSoundClipDic.Add(ResourceName.JumpSound, null);
		questSoundClipDic.Add(ResourceName.LargeJumpSound, null);
		questSoundClipDic.Add(ResourceName.LargeDamageSound, null);
		questSoundClipDic.Add(ResourceName.SmallDamageSound, null);
		questSoundClipDic.Add(ResourceName.ReverseSound, null);
		questSoundClipDic.Add(ResourceName.WarpSound, null);


		// Each load is awaited before the next one starts, so clips load one at a time in this
		// order and Init ends only after the last one.
		yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(
			SoundAssetPath, ResourceName.QuestStartSound, obj =>
			{
				questSoundClipDic[ResourceName.QuestStartSound] = obj;
			}));

		if (questSoundClipDic[ResourceName.QuestStartSound] == null)
		{
			Log4u.Log(ResourceName.QuestStartSound + "の読み込みに失敗しました。", LogErrorLevel.ERROR);
		}

		yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(
			SoundAssetPath, ResourceName.QuestGoalSound, obj =>
			{
				questSoundClipDic[ResourceName.QuestGoalSound] = obj;
			}));

		if (questSoundClipDic[ResourceName.QuestGoalSound] == null)
		{
			Log4u.Log(ResourceName.QuestGoalSound + "の読み込みに失敗しました。", LogErrorLevel.ERROR);
		}

		// Coin and treasure clips come from the "Quest" bundle with a "Quest_" prefix on the asset
		// name, but are stored under the plain resource name.
		yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(
			"Quest", questAssetPath + ResourceName.GetCoinSound, obj =>
			{
				questSoundClipDic[ResourceName.GetCoinSound] = obj;
			}));

		if (questSoundClipDic[ResourceName.GetCoinSound] == null)
		{
			Log4u.Log(ResourceName.GetCoinSound + "の読み込みに失敗しました。", LogErrorLevel.ERROR);
		}

		yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(
			SoundAssetPath, ResourceName.GetNoteSound, obj =>
			{
				questSoundClipDic[ResourceName.GetNoteSound] = obj;
			}));

		if (questSoundClipDic[ResourceName.GetNoteSound] == null)
		{
			Log4u.Log(ResourceName.GetNoteSound + "の読み込みに失敗しました。", LogErrorLevel.ERROR);
		}

		yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(
			"Quest", questAssetPath + ResourceName.GetTresureSound, obj =>
			{
				questSoundClipDic[ResourceName.GetTresureSound] = obj;
			}));

		if (questSoundClipDic[ResourceName.GetTresureSound] == null)
		{
			Log4u.Log(ResourceName.GetTresureSound + "の読み込みに失敗しました。", LogErrorLevel.ERROR);
		}

		yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(
			SoundAssetPath, ResourceName.MeetFriendSound, obj =>
			{
				questSoundClipDic[ResourceName.MeetFriendSound] = obj;
			}));

		if (questSoundClipDic[ResourceName.MeetFriendSound] == null)
		{
			Log4u.Log(ResourceName.MeetFriendSound + "の読み込みに失敗しました。", LogErrorLevel.ERROR);
		}

		// From here on, clips come from the area path passed to Init, so these effects can differ
		// between areas.
		yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(
			areaAssetPath, ResourceName.IncreaseSound, obj =>
			{
				questSoundClipDic[ResourceName.IncreaseSound] = obj;
			}));

		if (questSoundClipDic[ResourceName.IncreaseSound] == null)
		{
			Log4u.Log(ResourceName.IncreaseSound + "の読み込みに失敗しました。", LogErrorLevel.ERROR);
		}

		yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(
			areaAssetPath, ResourceName.JumpSound, obj =>
			{
				questSoundClipDic[ResourceName.JumpSound] = obj;
			}));

		if (questSoundClipDic[ResourceName.JumpSound] == null)
		{
			Log4u.Log(ResourceName.JumpSound + "の読み込みに失敗しました。", LogErrorLevel.ERROR);
		}

		yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(
			areaAssetPath, ResourceName.LargeJumpSound, obj =>
			{
				questSoundClipDic[ResourceName.LargeJumpSound] = obj;
			}));

		if (questSoundClipDic[ResourceName.LargeJumpSound] == null)
		{
			Log4u.Log(ResourceName.LargeJumpSound + "の読み込みに失敗しました。", LogErrorLevel.ERROR);
		}

		yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(
			areaAssetPath, ResourceName.LargeDamageSound, obj =>
			{
				questSoundClipDic[ResourceName.LargeDamageSound] = obj;
			}));

		if (questSoundClipDic[ResourceName.LargeDamageSound] == null)
		{
			Log4u.Log(ResourceName.LargeDamageSound + "の読み込みに失敗しました。", LogErrorLevel.ERROR);
		}

		yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(
			areaAssetPath, ResourceName.SmallDamageSound, obj =>
			{
				questSoundClipDic[ResourceName.SmallDamageSound] = obj;
			}));

		if (questSoundClipDic[ResourceName.SmallDamageSound] == null)
		{
			Log4u.Log(ResourceName.SmallDamageSound + "の読み込みに失敗しました。", LogErrorLevel.ERROR);
		}

		yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(
			areaAssetPath, ResourceName.WarpSound, obj =>
			{
				questSoundClipDic[ResourceName.WarpSound] = obj;
			}));

		if (questSoundClipDic[ResourceName.WarpSound] == null)
		{
			Log4u.Log(ResourceName.WarpSound + "の読み込みに失敗しました。", LogErrorLevel.ERROR);
		}

		yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(
			areaAssetPath, ResourceName.ReverseSound, obj =>
			{
				questSoundClipDic[ResourceName.ReverseSound] = obj;
			}));

		if (questSoundClipDic[ResourceName.ReverseSound] == null)
		{
			Log4u.Log(ResourceName.ReverseSound + "の読み込みに失敗しました。", LogErrorLevel.ERROR);
		}

	}

	/// <summary>
	/// クエスト中に再生する音楽を再生する
	/// </summary>
	public void PlayQuestMusic()
	{
		// Resumes with the last selected index, which starts at 0.
		PlayQuestMusic(playMusicIndex);
	}

	/// <summary>
	/// クエスト中に再生する音楽を再生する
	/// </summary>
	/// <param name="index">再生する楽曲のindex</param>
	public void PlayQuestMusic(int index)
	{
		// Does nothing when Init created no music sources. The index is not range-checked here.
		if (questMusicSources != null)
		{
			// すでに再生中の場合はパラメータの値を見て、
			// 再生中と異なる場合は再生中のものは止めて、パラメータのものを再生、
			// 再生中と同じ場合は何もしない
			if (isPlayMusic)
			{
				// Asking for the index that is already selected changes nothing.
				if (index != playMusicIndex)
				{
					// Only an existing source with a loaded clip is unmuted. The current level is
					// muted only in that case, so a missing clip leaves the old level audible.
					if (questMusicSources[index] != null && questMusicSources[index].clip != null)
					{
						questMusicSources[index].volume = (float)lConfig.BGMVOLUMED;
						questMusicSources[playMusicIndex].volume = 0.0f;
					}
					else
					{
						Log4u.Log("再生しようとしたAudioClipはnullです", LogErrorLevel.ERROR);
					}

					// The index is updated even when the clip was missing, so the next switch
					// mutes the failed slot and not the level that is still audible.
					playMusicIndex = index;
				}
			}
			// 再生中じゃなかった場合
			else
			{
				// All levels with a clip are started together, so they stay in step and a later
				// level change only needs a volume change.
				for (int i = 0; i < questMusicSources.Length; i++)
				{
					if (questMusicSources[i] != null && questMusicSources[i].clip != null)
					{
						if (i == index)
						{
							questMusicSources[i].volume = (float)lConfig.BGMVOLUMED;
						}
						else
						{
							questMusicSources[i].volume = 0.0f;
						}
						questMusicSources[i].Play();
					}
				}
				// Marking playback here lets Pause and Stop act, and sends later calls down the
				// volume-switch branch.
				playMusicIndex = index;
				isPlayMusic = true;
			}
		}
	}

	/// <summary>
	/// クエスト中に再生する音楽を一段階上の楽曲に切り替える
	/// </summary>
	public void LevelUpQuestMusic()
	{
		// Steps up one level and stops at the last slot: with 3 sources, index 2 stays at 2.
		if (questMusicSources != null && playMusicIndex + 1 < questMusicSources.Length)
		{
			PlayQuestMusic(playMusicIndex + 1);
		}
	}

	/// <summary>
	/// クエスト中に再生する音楽を一時停止する
	/// </summary>
	public void PauseQuestMusic()
	{
		// Acts only while playback is marked, so a second call does nothing.
		if (isPlayMusic)
		{
			for (int i = 0; i < questMusicSources.Length; i++)
			{
				questMusicSources[i].Pause();
			}
			isPlayMusic = false;
		}
	}

	/// <summary>
	/// クエスト中に再生する音楽を停止する
	/// </summary>
	public void StopQuestMusic()
	{
		if (isPlayMusic)
		{
			for (int i = 0; i < questMusicSources.Length; i++)
			{
				questMusicSources[i].Stop();
			}
			isPlayMusic = false;
		}
	}

	/// <summary>
	/// サウンドを再生する
	/// </summary>
	/// <param name="soundResource">再生するサウンドの列挙型</param>
	public void PlaySound(SoundResource soundResource)
	{
		// An enum value with no mapping becomes a null name here.
		PlaySound(convertSoundResource(soundResource));
	}

	/// <summary>
	/// サウンドを再生する
	/// </summary>
	/// <param name="name">再生するサウンドのリソースの名前</param>
	public void PlaySound(string name)
	{
		// Needs Init to have created the dictionary. Names outside the 13 pre-registered keys are
		// ignored without any message.
		if (questSoundClipDic.ContainsKey(name))
		{
			questSoundSource.PlayOneShot(questSoundClipDic[name]);
		}
	}


	#endregion
}
