/*
 * Button handlers for a sound test screen, each forwarding a click to the SoundPlayer singleton
 * for BGM, jingle or sound effect playback. The BGM cue name is read from a popup list, and the
 * pause button flips a local flag so repeated clicks alternate between pausing and resuming.
 */
using System.Collections;
using UnityEngine;
using BrireFen.Sound;

/// <summary>
/// サウンドデバッグ
/// </summary>
public class SoundDebug : ArcMonoBehaviour 
{
    /// <summary>
    /// True after a pause click until the next click resumes; it is only changed by
    /// ButtonPauseCilck.
    /// </summary>
    bool Pause = false;
    int count = 0;

    /// <summary>
    /// 再生
    /// </summary>
    public void ButtonCilck()
    {
        // The cue played is whatever item the "Popup List" object currently shows.
        GameObject obj = GameObject.Find("Popup List").gameObject;
        string Cue = obj.GetComponent<UIPopupList>().value;
        SoundPlayer.Instance.BgmPlay(Cue, 1.0f);
    }

    /// <summary>
    /// 停止
    /// </summary>
    public void ButtonStopCilck()
    {
        SoundPlayer.Instance.BgmStop();
    }

    /// <summary>
    /// ポーズ
    /// </summary>
    public void ButtonPauseCilck()
    {
        // First click pauses and sets the flag; the next click clears it and resumes.
        if (!Pause)
        {
            SoundPlayer.Instance.BgmPause();
            Pause = true;
        }
        else
        {
            Pause = false;
            SoundPlayer.Instance.BgmUnPause();
        }
    }

    /// <summary>
    /// Fade in
    /// </summary>
    public void ButtonFadeInCilck()
    {
        SoundPlayer.Instance.BgmFadeIn(1f, 1f);
    }

    /// <summary>
    /// Fade out
    /// </summary>
    public void ButtonFadeOutCilck()
    {
        SoundPlayer.Instance.BgmFadeOut(0.1f, 1.0f);
    }

    /// <summary>
    /// ジングル再生
    /// </summary>
    public void ButtonJinglePlay()
    {
        SoundPlayer.Instance.JinglePlay("mkCARD3b");
    }

    /// <summary>
    /// ジングル停止
    /// </summary>
    public void ButtonJingleStop()
    {
        SoundPlayer.Instance.JingleStop();
    }

    public void ButtonSeCilck()
    {
        SoundPlayer.Instance.SePlay("mkGAMEOVER");
    }

    /// <summary>
    /// Plays the same sound effect 100 times, 0.3 seconds apart, so about 30 seconds in total.
    /// </summary>
    IEnumerator SeTest()
    {
        for (int i = 0; i < 100; i++)
        {
            SoundPlayer.Instance.SePlay("mkGAMEOVER");
            yield return new WaitForSeconds(0.3f);
        }

    }
}
