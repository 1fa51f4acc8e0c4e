/*
 * Manages game audio through two AudioSource components, one looping for background music and one
 * for effects, both added to a scene object by init. Clips are registered under string keys,
 * either loaded from Resources or supplied directly. Each key carries a load type that decides
 * whether a non-forced unload keeps it. Background music delayed start, fade-in and fade-out are
 * run by a small state machine that advances only when update is called. Each channel's volume is
 * its own volume multiplied by the master volume.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// オーディオ管理
/// </summary>
public class AudioMng : Singleton<AudioMng>
{
	/// <summary>
	/// SYS clips survive unload calls unless forcing is requested; GAME clips, the default for both
	/// registration methods, are released by any unload.
	/// </summary>
	public enum E_LOAD_TYPE
	{
		SYS,		/**< 常時 */
		GAME,		/**< シーンロード時 */
	};
	public enum E_STATE
	{
		WAIT,
		DELEY,
		ACT_IN,
		ACT_OUT,
		MAX,
	}
	/// <summary>オーディオ格納情報</summary>
	private class AudioClipInfo
	{
		public string			sAudioName;
		public string			sAudioPath;
		public AudioClip		clip;
		public E_LOAD_TYPE		eLoadType;

		/// <summary>
		/// The clip is assigned by the caller after construction, and stays null if loading fails.
		/// </summary>
		public AudioClipInfo(string sName,string sPath,E_LOAD_TYPE eType)
		{
			sAudioName	= sName;
			sAudioPath	= sPath;
			eLoadType	= eType;
		}
	}

	/** ゲームオブジェクト */
	private GameObject	goSound;
	/** BGM 再生用オーディオソース */														public AudioSource	audioBGM;
	/** SE 再生用オーディオソース */														public AudioSource	audioSE;

	private E_STATE		eBgmState;
	private float		fFadeTime;
	/// <summary>
	/// Start time of the current fade, compared against Time.time; for DELEY it is set in the
	/// future, so elapsed time stays negative until the delay ends.
	/// </summary>
	private float		fFadeStartTime;

	/** 全体音量 */																		private float fVolumeMaster;
	/** BGM音量 */																			private float fVolumeBGM;
	/** SE音量 */																			private float fVolumeSE;

	/** オーディオリスト */																private Dictionary<string, AudioClipInfo> audioClips;

	/** ビート */																			public int nBeat;
	/** BGMサンプリングレート */															public int nBgmSaples;

	/**	ヒエラルキー上のパス */															private string HIERARCHY_PATH = "Common/Sound";

	/// <summary>
	/// BGMの状態を更新
	/// </summary>
	private void _updateBgm()
	{
		switch( eBgmState )
		{
		case E_STATE.WAIT:
			break;
		// BGM再生待ち
		case E_STATE.DELEY:
			// Example: playBGM_deley at Time.time 10 with 2 seconds stores 12; at time 11 wTime is
			// -1 and nothing happens, and the first update after 12 starts playback.
			float wTime = Time.time - fFadeStartTime;
			if( 0 < wTime )
			{
				audioBGM.Play();
				eBgmState = E_STATE.WAIT;
			}
			break;
		// フェードイン
		case E_STATE.ACT_IN:
			// Example: with fFadeTime 2 and BGM and master volume both 1, one second in gives
			// volume 0.5; from two seconds on the rate is clamped to 1 and the state returns to
			// WAIT.
			float wRate = (Time.time - fFadeStartTime) / fFadeTime;
			if( 1.0f <= wRate )
			{
				eBgmState = E_STATE.WAIT;
				wRate = 1.0f;
			}
			audioBGM.volume = wRate * (fVolumeBGM * fVolumeMaster);
			break;
		// フェードアウト
		case E_STATE.ACT_OUT:
			// The rate falls from 1 to 0 over fFadeTime, starting from full channel volume rather
			// than the source's current volume; with 2 seconds, one second in gives 0.5.
			float wRateOut = (fFadeTime - (Time.time - fFadeStartTime)) / fFadeTime;
			if( wRateOut <= 0.0f )
			{
				eBgmState = E_STATE.WAIT;
				audioBGM.Stop();
				nBeat = 0;
				// Resetting the rate to 1 leaves the stopped source at full volume, so a later
				// delayed start, which sets no volume itself, is audible.
				wRateOut = 1.0f;
			}
			audioBGM.volume = wRateOut * (fVolumeBGM * fVolumeMaster);
			break;
		}
	}

	/// <summary>
	/// 音量の更新
	/// </summary>
	private void _updateVolume()
	{
		// This also overwrites any fade volume; during an active fade the next update writes the
		// fade value back.
		audioBGM.volume = fVolumeBGM * fVolumeMaster;
		audioSE.volume = fVolumeSE * fVolumeMaster;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void init()
	{
		// An object must exist at HIERARCHY_PATH. Init must run before every other call, since
		// they rely on the sources and clip dictionary created here.
		goSound = GameObject.Find (HIERARCHY_PATH);

		audioBGM = goSound.AddComponent<AudioSource> ();
		audioSE = goSound.AddComponent<AudioSource> ();
		audioBGM.loop = true;

		fVolumeMaster		= 1.0f;
		fVolumeBGM			= 1.0f;
		fVolumeSE			= 1.0f;

		eBgmState			= E_STATE.WAIT;

		audioClips			= new Dictionary<string, AudioClipInfo>();
	}

	/// <summary>
	/// 解放
	/// </summary>
	public void remove()
	{

	}

	/// <summary>
	/// 更新
	/// </summary>
	public void update()
	{
		// bgmの状態を更新
		_updateBgm();
	}

	/// <summary>
	/// オーディオクリップ読み込み
	/// :Resources以下のみ
	/// </summary>
	/// <param name="sName">オーディオクリップ名</param>
	/// <param name="sPath">オーディオクリップのパス</param>
	/// <param name="eType">読み込みタイプ</param>
	public void loadAudioClip(string sName,string sPath,E_LOAD_TYPE eType = E_LOAD_TYPE.GAME)
	{
		// 既にロード済みなら終了
		if( audioClips.ContainsKey(sName) )
		{
			// A repeated name is ignored even if its earlier load left a null clip; the key must
			// be unloaded first to retry.
			return;
		}

		// クリップ情報を作成
		AudioClipInfo wInfo = new AudioClipInfo(sName,sPath,eType);
		// The Resources path is sPath followed directly by sName, so sPath needs its own trailing
		// separator: "Sound/" and "bgm01" give "Sound/bgm01". A failed load leaves a null clip,
		// which isLoadAudioClip and the play methods treat as not loaded.
		audioClips.Add(sName,wInfo);

		// リソースロード
		audioClips[sName].clip = (AudioClip)Resources.Load(sPath + sName);
	}

	/// <summary>
	/// オーディオクリップリソースを直接登録する
	/// </summary>
	/// <param name="sKey">登録キー</param>
	/// <param name="audioClip">格納するクリップリソース</param>
	/// <param name="eType">読み込みタイプ</param>
	public void setAudioClip(string sKey,AudioClip audioClip,E_LOAD_TYPE eType = E_LOAD_TYPE.GAME)
	{
		// 既にロード済みなら終了
		if( audioClips.ContainsKey(sKey) )
		{
			return;
		}

		// クリップ情報を作成
		AudioClipInfo wInfo = new AudioClipInfo(sKey,string.Empty,eType);
		audioClips.Add(sKey,wInfo);

		// リソースロード
		audioClips[sKey].clip = audioClip;
	}

	/// <summary>
	/// オーディオの解放
	/// </summary>
	/// <param name="bForcing">強引にメモリから解放させるか</param>
	public void unloadAudioClip(bool bForcing = false)
	{
		if( 0 == audioClips.Count )
		{
			return;
		}

		// Removing inside foreach would invalidate the enumerator, so each pass removes at most
		// one entry, breaks and rescans. The loop ends after a pass that removes nothing. Example:
		// three GAME clips and one SYS clip take four passes unforced, leaving the SYS clip.
		bool bContinue = true;
		while( bContinue )
		{
			bContinue = false;
			foreach( KeyValuePair<string,AudioClipInfo> info in audioClips )
			{
				// 常時ロードであれば通常解放はしない
				if( (bForcing == false) && (E_LOAD_TYPE.SYS == info.Value.eLoadType) )
				{
					continue;
				}

				Resources.UnloadAsset(info.Value.clip);
				info.Value.clip = null;
				audioClips.Remove(info.Key);
				bContinue = true;
				break;
			}
		}
	}

	/// <summary>
	/// オーディオ解放
	/// </summary>
	/// <param name="sKey">登録キー</param>
	/// <param name="bForcing">強引にメモリから解放させるか</param>
	public void unloadAudioClip(string sKey,bool bForcing = false)
	{
		if( 0 == audioClips.Count )
		{
			return;
		}

		AudioClipInfo wInfo = null;
		audioClips.TryGetValue( sKey , out wInfo);
		if( null != wInfo )
		{
			// 常時ロードであれば通常解放はしない
			if( (bForcing == false) && (E_LOAD_TYPE.SYS == wInfo.eLoadType) )
			{
				return;
			}

			// An entry whose load failed has no clip to unload but is still removed.
			if( null != wInfo.clip )
			{
				Resources.UnloadAsset(wInfo.clip);
			}
			audioClips.Remove(sKey);
		}
	}

	/// <summary>
	/// 指定されたキーのオーディオはロードされているか
	/// </summary>
	/// <param name="sKey">登録キー</param>
	/// <returns>ロード済みならtrue</returns>
	public bool isLoadAudioClip(string sKey)
	{
		return ( (true == audioClips.ContainsKey(sKey)) && (null != audioClips[sKey].clip) );
	}

	/// <summary>
	/// 再生停止
	/// </summary>
	public void stop()
	{
		stopBGM();
		stopSE();
	}

	/// <summary>
	/// 全体音量設定
	/// </summary>
	/// <param name="fVolume">音量</param>
	public void setVolumeMaster(float fVolume)
	{
		fVolumeMaster = fVolume;

		_updateVolume();
	}

	/// <summary>
	/// BGM再生
	/// </summary>
	/// <param name="sKey">BGM名</param>
	/// <param name="fFadeTime">フェードインする時間</param>
	public void playBGM(string sKey , float fFadeTime = 0.0f)
	{
		// BGMの存在チェック
		if(false == audioClips.ContainsKey(sKey))
		{
			return;
		}

		// BGMが読みこめているかチェック
		if( null == audioClips[sKey].clip )
		{
			return;
		}

		// Stores the clip's sample rate in Hz for other code to read.
		nBgmSaples = audioClips[sKey].clip.frequency;

		// BGMを読み込む
		audioBGM.clip = audioClips[sKey].clip;

		// BGMを再生
		audioBGM.Play();

		// フェードインを判定
		if( 0 < fFadeTime )
		{
			// 音を消す
			audioBGM.volume = 0;
			// フェードインする時間
			this.fFadeTime			= fFadeTime;
			// フェードを開始する
			fFadeStartTime			= Time.time;
			// Playback begins at volume 0, and _updateBgm raises it over fFadeTime seconds.
			eBgmState				= E_STATE.ACT_IN;
		}
		else
		{
			// 音量を戻す
			audioBGM.volume			= fVolumeBGM * fVolumeMaster;
			// Setting WAIT cancels any fade or delayed start still pending.
			eBgmState				= E_STATE.WAIT;
		}
	}

	/// <summary>
	/// BGM遅延再生
	/// </summary>
	/// <param name="sKey">BGM名</param>
	/// <param name="fTime">再生までの遅延時間</param>
	public void playBGM_deley( string sKey , float fTime = 0.0f )
	{
		// BGMの存在チェック
		if(false == audioClips.ContainsKey(sKey))
		{
			return;
		}

		// BGMが読みこめているかチェック
		if( null == audioClips[sKey].clip )
		{
			return;
		}

		nBgmSaples = audioClips[sKey].clip.frequency;

		// BGMを読み込む
		audioBGM.clip = audioClips[sKey].clip;

		// Nothing plays here; _updateBgm starts the clip once Time.time passes this value.
		fFadeStartTime = Time.time + fTime;

		eBgmState = E_STATE.DELEY;
	}

	/// <summary>
	/// 再生を一時停止
	/// </summary>
	public void pauseBGM()
	{
		// The state is left as is, so an active fade keeps changing the paused source's volume on
		// each update.
		audioBGM.Pause();
	}

	/// <summary>
	/// BGMの再生を停止
	/// </summary>
	public void stopBGM(float fFadeTime = 0.0f)
	{
		// フェードアウトを判定
		if( 0.0f < fFadeTime )
		{
			// フェードアウトする時間
			this.fFadeTime			= fFadeTime;
			// フェードを開始する
			fFadeStartTime			= Time.time;
			// The source keeps playing until the fade reaches zero; a later playBGM, or stopBGM
			// without fade, replaces this state.
			eBgmState				= E_STATE.ACT_OUT;
		}
		// そのまま停止
		else
		{
			audioBGM.Stop();
			// nBeat is cleared on every stop, immediate or at the end of a fade-out; this class
			// sets it nowhere else.
			nBeat					= 0;
			eBgmState				= E_STATE.WAIT;
		}
	}

	/// <summary>
	/// BGMが再生中かどうか
	/// </summary>
	public bool isPlayBgm()
	{
		// audioBGM is null until init has run, so this reports false instead of throwing.
		if( null == audioBGM )
		{
			return false;
		}
		return audioBGM.isPlaying;
	}

	/// <summary>
	/// 音量を設定する
	/// </summary>
	/// <param name="fVolume">音量</param>
	public void setVolumeBgm( float fVolume )
	{
		fVolumeBGM = fVolume;

		_updateVolume();
	}

	/// <summary>
	/// SE再生
	/// </summary>
	/// <param name="sKey">再生したいSE名</param>
	public void playSE(string sKey)
	{
		if(false == audioClips.ContainsKey(sKey))
		{
			return;
		}

		if( null == audioClips[sKey].clip )
		{
			return;
		}

		audioSE.loop = true;

		// PlayOneShot lets several effects overlap on the single SE source, all scaled by its
		// volume.
		audioSE.PlayOneShot(audioClips[sKey].clip);
	}

	/// <summary>
	/// SE再生停止
	/// </summary>
	public void stopSE()
	{
		if( false == isPlaySe() )
		{
			return;
		}
		audioSE.Stop();
	}

	/// <summary>
	/// SEが再生中かどうか
	/// </summary>
	public bool isPlaySe()
	{
		if( null == audioSE )
		{
			return false;
		}
		return audioSE.isPlaying;
	}

	/// <summary>
	/// 音量を設定する
	/// </summary>
	/// <param name="fVolume">音量</param>
	public void setVolumeSe( float fVolume )
	{
		fVolumeSE = fVolume;

		_updateVolume();
	}
}
