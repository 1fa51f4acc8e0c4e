using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.AssetBundleSystem;

namespace BrireFen.Sound
{
	using L_CONFIG = BrireFen.WebApi.L_CONFIG;

	/// <summary>
	/// Plays the BGM, jingles (voices, short tunes) and sound effects on its own AudioSources, and
	/// keeps the player's BGM and SE volumes, which SaveVolume stores in the local L_CONFIG row.
	/// Clips asked for by name come from Resources "Common/Sounds/".
	/// </summary>
	public class SoundPlayer : SingletonMonoBehaviour<SoundPlayer>
	{
		private const string SoundResourcesPath = "Common/Sounds/";

		private AudioSource bgmSource;
		private AudioSource jingleSource;
		private AudioSource seSource;

		private float bgmVolume = 1f;
		private float seVolume = 1f;
		/// <summary>Volume factor (mVol) of the BGM now playing, and the cut set by BgmSilent.</summary>
		private float bgmPlayVolume = 1f;
		private float bgmSilentRate = 1f;
		private string bgmPlayName = string.Empty;
		private Coroutine bgmFade;

		/// <summary>
		/// The first player becomes the instance; a later one (such as a scene's QuestSoundController)
		/// still plays its own sounds.
		/// </summary>
		protected virtual void Awake()
		{
			if (Instance == null)
			{
				SetInstance(this);
			}
			bgmSource = gameObject.AddComponent<AudioSource>();
			bgmSource.loop = true;
			jingleSource = gameObject.AddComponent<AudioSource>();
			seSource = gameObject.AddComponent<AudioSource>();

			// With no saved config both volumes stay full.
			List<L_CONFIG> configs = LocalDataController.GetData<L_CONFIG>();
			if (configs != null && configs.Count > 0)
			{
				bgmVolume = (float)configs[0].BGMVOLUMED;
				seVolume = (float)configs[0].SEVOLUME;
			}
			applyVolume();
		}

		public void SePlay(string name)
		{
			SePlay(Resources.Load(SoundResourcesPath + name) as AudioClip);
		}

		/// <summary>
		/// Effects overlap one another on the one source.
		/// </summary>
		public void SePlay(AudioClip clip)
		{
			seSource.PlayOneShot(clip);
		}

		public void JinglePlay(string name)
		{
			JinglePlay(Resources.Load(SoundResourcesPath + name) as AudioClip);
		}

		/// <summary>
		/// A new jingle cuts off the one playing.
		/// </summary>
		public void JinglePlay(AudioClip clip)
		{
			jingleSource.Stop();
			jingleSource.clip = clip;
			jingleSource.Play();
		}

		public void JingleStop()
		{
			jingleSource.Stop();
		}

		public void BgmPlay(string name, float mVol = 1f)
		{
			BgmPlay(Resources.Load(SoundResourcesPath + name) as AudioClip, mVol);
		}

		/// <summary>
		/// Plays the clip in a loop at the BGM volume times mVol; GetBgmPlayName then gives the
		/// clip's name.
		/// </summary>
		public void BgmPlay(AudioClip clip, float mVol = 1f)
		{
			stopFade();
			bgmSource.Stop();
			bgmSource.clip = clip;
			bgmPlayName = clip != null ? clip.name : string.Empty;
			bgmPlayVolume = mVol;
			applyVolume();
			bgmSource.Play();
		}

		/// <summary>
		/// Plays a BGM from the asset bundle at path; GetBgmPlayName then gives the path, from the
		/// call on, so a second request for the same path while it loads can be told apart.
		/// </summary>
		public void BgmPlay(string path, string fileName, float mVol)
		{
			bgmPlayName = path;
			StartCoroutine(loadBgm(path, fileName, mVol));
		}

		private IEnumerator loadBgm(string path, string fileName, float mVol)
		{
			AudioClip clip = null;
			yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(path, fileName, r => { clip = r; }));
			// A later request made while this one loaded wins.
			if (bgmPlayName == path)
			{
				BgmPlay(clip, mVol);
				bgmPlayName = path;
			}
		}

		public void BgmStop()
		{
			stopFade();
			bgmSource.Stop();
			bgmPlayName = string.Empty;
		}

		public void BgmPause()
		{
			bgmSource.Pause();
		}

		/// <summary>
		/// Play on a paused source goes on from where it was paused.
		/// </summary>
		public void BgmUnPause()
		{
			bgmSource.Play();
		}

		/// <summary>
		/// The name of the BGM now playing, empty when none is.
		/// </summary>
		public string GetBgmPlayName()
		{
			return bgmPlayName;
		}

		/// <summary>
		/// Starts the BGM from silence and raises it to mVol over fadeTime seconds.
		/// </summary>
		public void BgmFadeIn(float mVol, float fadeTime)
		{
			stopFade();
			bgmPlayVolume = 0f;
			applyVolume();
			bgmSource.Play();
			bgmFade = StartCoroutine(fadeBgm(mVol, fadeTime));
		}

		/// <summary>
		/// Lowers the BGM to mVol over fadeTime seconds.
		/// </summary>
		public void BgmFadeOut(float mVol, float fadeTime)
		{
			stopFade();
			bgmFade = StartCoroutine(fadeBgm(mVol, fadeTime));
		}

		private IEnumerator fadeBgm(float toVolume, float fadeTime)
		{
			float fromVolume = bgmPlayVolume;
			for (float t = 0f; t < fadeTime; t += Time.deltaTime)
			{
				bgmPlayVolume = Mathf.Lerp(fromVolume, toVolume, t / fadeTime);
				applyVolume();
				yield return null;
			}
			bgmPlayVolume = toVolume;
			applyVolume();
			bgmFade = null;
		}

		private void stopFade()
		{
			if (bgmFade != null)
			{
				StopCoroutine(bgmFade);
				bgmFade = null;
			}
		}

		/// <summary>
		/// Cuts the BGM to the given share of its volume until BgmDefaultVoume.
		/// </summary>
		public void BgmSilent(float rate)
		{
			bgmSilentRate = rate;
			applyVolume();
		}

		public void BgmDefaultVoume()
		{
			bgmSilentRate = 1f;
			applyVolume();
		}

		public float GetBgmVolume()
		{
			return bgmVolume;
		}

		public float GetSeVolume()
		{
			return seVolume;
		}

		public void SetBgmVolume(float volume)
		{
			bgmVolume = volume;
			applyVolume();
		}

		public void SetSeVolume(float volume)
		{
			seVolume = volume;
			applyVolume();
		}

		/// <summary>
		/// Stores both volumes in the local L_CONFIG row, which QuestSoundController reads too.
		/// </summary>
		public void SaveVolume()
		{
			List<L_CONFIG> configs = LocalDataController.GetData<L_CONFIG>();
			L_CONFIG config = (configs != null && configs.Count > 0) ? configs[0] : new L_CONFIG();
			if (config.USERID == -1)
			{
				config.USERID = new UserModel().GetUserId();
			}
			config.BGMVOLUMED = bgmVolume;
			config.SEVOLUME = seVolume;
			LocalDataController.SetData(config);
		}

		private void applyVolume()
		{
			bgmSource.volume = bgmVolume * bgmPlayVolume * bgmSilentRate;
			jingleSource.volume = seVolume;
			seSource.volume = seVolume;
		}
	}
}
