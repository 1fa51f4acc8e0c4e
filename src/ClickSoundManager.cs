/*
 * Loads the OK and Cancel click clips from Resources when the class is first used. PlaySound plays
 * the clip chosen by ClickSoundType through the singleton SoundPlayer, and does nothing when the
 * type is None, the player is absent or the clip failed to load.
 */
using UnityEngine;

public static class ClickSoundManager
{
    #region SEのロードに使うアセットパスを所持する構造体
    private struct ClickSoundAssetPath
    {
        // OKボタンのクリック音を格納した Resources パス
        public const string OK = "Common/Sounds/ClickSound_OK";

        // Cancelボタンのクリック音を格納した Resources パス
        public const string Cancel = "Common/Sounds/ClickSound_Cancel";
    }
    #endregion

    // OKボタンのクリック音
    public static AudioClip OkSound = loadAudioClip(ClickSoundAssetPath.OK);

    // Cancelボタンのクリック音
    public static AudioClip CancelSound = loadAudioClip(ClickSoundAssetPath.Cancel);

    #region クリック音をロードするメソッド
    /// <summary>
    /// Returns null on an empty path or a failed load. Any exception thrown by Resources.Load or
    /// the cast, for example when the asset is not an AudioClip, is logged instead of propagating
    /// out of the static initializer.
    /// </summary>
    private static AudioClip loadAudioClip(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            Log4u.Log("ClickSoundManager: クリック音読み込みのパスが不正です。", LogErrorLevel.ERROR);
        }
        else
        {
            try
            {
                // Resourseからクリック音のロードを行う。
                return (AudioClip)Resources.Load(path);
            }
            catch (System.Exception e)
            {
                Log4u.Log("ClickSoundManager: クリック音読み込み失敗\n" + e.Message, LogErrorLevel.ERROR);
            }
        }

        return null;
    }
    #endregion

    #region クリック音を再生するメソッド
    // クリック音を再生するメソッド
    public static void PlaySound(ClickSoundType type)
    {
        // タイプがNoneの場合は音を再生しない。
        if (type == ClickSoundType.None)
            return;

        // This is fetched on every call, so a player replaced during a scene change is picked up.
        var soundPlayer = SingletonMonoBehaviour<BrireFen.Sound.SoundPlayer>.Instance;

        // 画面遷移などでインスタンスが見つからない場合等は再生しない
        if (soundPlayer == null) 
            return;

        AudioClip audioClip = null;
        // Types other than OK and Cancel leave audioClip null, and nothing is played.
        switch (type)
        {
            case ClickSoundType.OK:
                audioClip = OkSound;
                break;
            case ClickSoundType.Cancel:
                audioClip = CancelSound;
                break;
        }

        if (audioClip != null)
        {
            soundPlayer.SePlay(audioClip);
        }
    }
    #endregion
}
