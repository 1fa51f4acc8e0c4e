/*
 * Loads and plays game sounds by name, resolving each name to an asset bundle path through a sound
 * master table and fetching missing clips asynchronously. Call init once, then setup to fill the
 * name table. The public methods either act at once when AudioMng already holds the clip or build
 * a GetAssetBundleAPI request. The request's callback registers the clip with AudioMng and then
 * plays it, keeps its bundle, or unloads it. A per-name counter records callback registrations,
 * and releaseAsset clears it together with the loaded clips.
 */
using UnityEngine;
using System.Collections.Generic;

public class MC_Sound : Singleton<MC_Sound>
{
    /// <summary>
    /// Sound master rows keyed by ASSET_NAME; filled by setup and used to turn a sound name into
    /// its ASSET_PATH.
    /// </summary>
    Dictionary<string, M_SOUND> dicSound;
    /// <summary>
    /// Per clip name, the number of times a load callback registered the clip; the loadAudioClip
    /// methods read it to decide whether to skip a request.
    /// </summary>
    Dictionary<string, int>     dicSoundKey;
    /// <summary>
    /// Fade time that _playAssetBgm reads when a bundle arrives; if requests overlap, the value
    /// from the latest loadPlayBGM call is used.
    /// </summary>
    float fFadeTimeBGM;

    public void init()
    {
        // Must run before setup, releaseAsset or any load, since those use both dictionaries
        // without creating them.
        dicSound    = new Dictionary<string, M_SOUND>();
        dicSoundKey = new Dictionary<string, int>();
    }
    public void releaseAsset()
    {
        // dicSound is left as is, so the name table stays usable without calling setup again.
        Singleton<AudioMng>.getInstance.unloadAudioClip(false);
        dicSoundKey.Clear();
    }

    public void setup()
    {
        // setup clears and refills the table; Dictionary.Add throws if two rows share an
        // ASSET_NAME.
        List<M_SOUND> lstM_SOUND = Singleton<MC_LocalData>.getInstance.loadData<M_SOUND>();

        fFadeTimeBGM = 0.0f;

        dicSound.Clear();
        for (int i = 0; i < lstM_SOUND.Count; ++i)
        {
            dicSound.Add(lstM_SOUND[i].ASSET_NAME, lstM_SOUND[i]);
        }
    }

    void _loadAssetAudioClip_notUnload(string sKey, AssetBundle assetBundle, object objKeyword)
    {
        // objKeyword carries the clip name given as the third argument when the request was built.
        string sSeName = (string)objKeyword;
        // ロード失敗
        if (null == assetBundle)
        {
            Debug.Log(sKey + " : _loadAssetAudioClip_notUnload Error : " + objKeyword);
            return;
        }

        // Counting happens only after a bundle arrived; a failed load leaves the counter
        // unchanged.
        if (dicSoundKey.ContainsKey(sSeName))
        {
            ++dicSoundKey[sSeName];
        }
        else
        {
            dicSoundKey.Add(sSeName, 1);
        }

        // The clip is read from the bundle AssetBundleMng holds under sKey, not from the
        // assetBundle argument, and stored in AudioMng under the clip name.
        Singleton<AudioMng>.getInstance.setAudioClip(sSeName, Singleton<AssetBundleMng>.getInstance.getAssetBundle(sKey).LoadAsset<AudioClip>(sSeName), AudioMng.E_LOAD_TYPE.GAME);
    }
    void _loadAssetAudioClip(string sKey, AssetBundle assetBundle, object objKeyword)
    {
        // ロード失敗
        if (null == assetBundle)
        {
            Debug.Log(sKey + " : _loadAssetAudioClip Error : " + objKeyword);
            return;
        }

        _loadAssetAudioClip_notUnload(sKey, assetBundle, objKeyword);
        // Same registration as the keep-bundle variant, after which the bundle is released through
        // AssetBundleMng.
        Singleton<AssetBundleMng>.getInstance.unload(sKey, false, false);
    }
    void _playAssetBgm(string sKey, AssetBundle assetBundle, object objKeyword)
    {
        string sBgmName = (string)objKeyword;
        // ロード失敗
        if (null == assetBundle)
        {
            Debug.Log(sKey + " : _playAssetBgm Error : " + objKeyword);
            return;
        }

        if (dicSoundKey.ContainsKey(sBgmName))
        {
            ++dicSoundKey[sBgmName];
        }
        else
        {
            dicSoundKey.Add(sBgmName, 1);
        }

        Singleton<AudioMng>.getInstance.setAudioClip(sBgmName, Singleton<AssetBundleMng>.getInstance.getAssetBundle(sKey).LoadAsset<AudioClip>(sBgmName), AudioMng.E_LOAD_TYPE.GAME);

        // The current BGM stops at once, then the new clip starts with the stored fade time.
        Singleton<AudioMng>.getInstance.stopBGM(0.0f);
        Singleton<AudioMng>.getInstance.playBGM(sBgmName, fFadeTimeBGM);
    }
    void _playAssetSe(string sKey, AssetBundle assetBundle, object objKeyword)
    {
        string sSeName = (string)objKeyword;
        // ロード失敗
        if (null == assetBundle)
        {
            Debug.Log(sKey + " : _playAssetSe Error : " + objKeyword);
            return;
        }

        if (dicSoundKey.ContainsKey(sSeName))
        {
            ++dicSoundKey[sSeName];
        }
        else
        {
            dicSoundKey.Add(sSeName, 1);
        }

        Singleton<AudioMng>.getInstance.setAudioClip(sSeName, Singleton<AssetBundleMng>.getInstance.getAssetBundle(sKey).LoadAsset<AudioClip>(sSeName), AudioMng.E_LOAD_TYPE.GAME);

        // Playing right after registration lets a single loadPlaySE call cover both loaded and
        // unloaded clips.
        Singleton<AudioMng>.getInstance.playSE(sSeName);
    }

    public void loadAudioClip(string sAudioName, string sAssetName)
    {
        // Returns early only when AudioMng has the clip and a callback has counted it at least
        // once; otherwise the bundle is requested and _loadAssetAudioClip unloads it after taking
        // the clip.
        if(true == Singleton<AudioMng>.getInstance.isLoadAudioClip(sAudioName) && 0 < dicSoundKey[sAudioName] )
        {
            return;
        }

        GetAssetBundleAPI api;
        // The bundle list is keyed by lower-case asset name, so "SE/Foo" is looked up as "se/foo".
        M_ASSET_BUNDLE_LIST_2 assetListData = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sAssetName.ToLower()];
        api = new GetAssetBundleAPI(assetListData, _loadAssetAudioClip, sAudioName);
        // The API is registered under a name built from the bundle name and then requested by that
        // same name; createApi must come before request.
        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + assetListData.ASSET_BUNDLE_NAME, api);
        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + assetListData.ASSET_BUNDLE_NAME);
    }
    public void loadAudioClip_notUnload(string sAudioName, string sAssetName)
    {
        // Null or empty names are ignored here, which loadAudioClip does not check.
        if (string.IsNullOrEmpty(sAudioName) || string.IsNullOrEmpty(sAssetName))
        {
            return;
        }

        if (true == Singleton<AudioMng>.getInstance.isLoadAudioClip(sAudioName) && 0 < dicSoundKey[sAudioName])
        {
            return;
        }

        GetAssetBundleAPI api;
        M_ASSET_BUNDLE_LIST_2 assetListData = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sAssetName.ToLower()];
        api = new GetAssetBundleAPI(assetListData, _loadAssetAudioClip_notUnload, sAudioName);
        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + assetListData.ASSET_BUNDLE_NAME, api);
        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + assetListData.ASSET_BUNDLE_NAME);
    }
    public void loadAudioClip_notUnload(string sSeName)
    {
        if (false == dicSound.ContainsKey(sSeName))
        {
            return;
        }

        // Resolves the bundle path through the sound master table; names absent from setup's table
        // are ignored.
        loadAudioClip_notUnload(sSeName, dicSound[sSeName].ASSET_PATH);
    }
    public void loadPlayBGM(string sBgmName, float fFadeTimeBGM = 0.0f)
    {
        // The name must exist in setup's table, since the indexer is used without a ContainsKey
        // check.
        loadPlayBGM(sBgmName, dicSound[sBgmName].ASSET_PATH, fFadeTimeBGM);
    }
    public void loadPlayBGM(string sBgmName, string sAssetName, float fFadeTimeBGM = 0.0f)
    {
        // Stored before branching so that both the immediate path and the callback use the same
        // fade.
        this.fFadeTimeBGM = fFadeTimeBGM;

        if (true == Singleton<AudioMng>.getInstance.isLoadAudioClip(sBgmName))
        {
            Singleton<AudioMng>.getInstance.stopBGM(0.0f);
            Singleton<AudioMng>.getInstance.playBGM(sBgmName, this.fFadeTimeBGM);
            return;
        }

        // An asset path missing from the bundle list returns without playing anything.
        if (false == Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.ContainsKey(sAssetName.ToLower()))
        {
            return;
        }

        GetAssetBundleAPI api;
        M_ASSET_BUNDLE_LIST_2 assetListData = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sAssetName.ToLower()];
        api = new GetAssetBundleAPI(assetListData, _playAssetBgm, sBgmName);
        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + assetListData.ASSET_BUNDLE_NAME, api);
        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + assetListData.ASSET_BUNDLE_NAME);
    }
    public void loadPlayCharaBGM(string sKeyName, float fFadeTimeBGM = 0.0f)
    {
        // Keys without a character-sound row are treated as direct sound names.
        if (false == Singleton<MC_GameData>.getInstance.dicM_CharaSound.ContainsKey(sKeyName))
        {
            loadPlayBGM(sKeyName, fFadeTimeBGM);
            return;
        }

        string sBgmName = Singleton<MC_GameData>.getInstance.dicM_CharaSound[sKeyName].SE_NAME;
        // 置き換えが必要であれば
        if (0 <= sBgmName.IndexOf("{0}"))
        {
            // A "{0}" in the name is replaced by the current character's name in lower case, so
            // "bgm_{0}" becomes "bgm_abc" for a character named "Abc".
            sBgmName = string.Format(sBgmName, MC_Def.CHARA_NAME[MC_User.GetCharaId()].ToLower());
        }

        loadPlayBGM(sBgmName, fFadeTimeBGM);
    }
    public void stopBGM(float fFadeTime = 0.0f)
    {
        Singleton<AudioMng>.getInstance.stopBGM(fFadeTime);
    }
    public void loadPlaySE(string sSeName)
    {
        if (string.IsNullOrEmpty(sSeName) || (false == dicSound.ContainsKey(sSeName)))
        {
            return;
        }

        loadPlaySE(sSeName, dicSound[sSeName].ASSET_PATH);
    }
    public void loadPlaySE(string sSeName, string sAssetName)
    {
        if (string.IsNullOrEmpty(sSeName))
        {
            return;
        }

        // A loaded clip plays at once without touching the counters; only the callback path
        // counts.
        if (true == Singleton<AudioMng>.getInstance.isLoadAudioClip(sSeName))
        {
            Singleton<AudioMng>.getInstance.playSE(sSeName);
            return;
        }

        GetAssetBundleAPI api;
        M_ASSET_BUNDLE_LIST_2 assetListData = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sAssetName.ToLower()];
        api = new GetAssetBundleAPI(assetListData, _playAssetSe, sSeName);
        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + assetListData.ASSET_BUNDLE_NAME, api);
        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + assetListData.ASSET_BUNDLE_NAME);
    }

    public void loadPlayCharaSE(string sKeyName)
    {
        if(false == Singleton<MC_GameData>.getInstance.dicM_CharaSound.ContainsKey(sKeyName))
        {
            loadPlaySE(sKeyName);
            return;
        }

        string sSeName = Singleton<MC_GameData>.getInstance.dicM_CharaSound[sKeyName].SE_NAME;
        // 置き換えが必要であれば
        if (0 <= sSeName.IndexOf("{0}"))
        {
            sSeName = string.Format(sSeName, MC_Def.CHARA_NAME[MC_User.GetCharaId()].ToLower());
        }

        // The resolved name goes through loadPlaySE(string), so it must also be in setup's table
        // or nothing plays.
        loadPlaySE(sSeName);
    }
    public void loadPlayGachaSE(string sKeyName,int nNum)
    {
        string sSeName;
        List<string> keys = new List<string>();

        // Collects the SE_NAME of every row whose SE_KEY_NAME starts with sKeyName, in the
        // dictionary's enumeration order.
        foreach (M_CHARA_SOUND sound in Singleton<MC_GameData>.getInstance.dicM_CharaSound.Values)
        {
            if (sound.SE_KEY_NAME.StartsWith(sKeyName))
            {
                keys.Add(sound.SE_NAME);
            }
        }

        // With no match nothing plays; one match is used whatever nNum is; with two or more, nNum
        // picks by position and must be between 0 and Count-1, so three matches with nNum 2 give
        // the third.
        if (keys.Count == 0)
        {
            return;
        }
        else if (keys.Count < 2)
        {
            sSeName = keys[0];
        }
        else
        {
            sSeName = keys[nNum];
        }

        // 置き換えが必要であれば
        if (0 <= sSeName.IndexOf("{0}"))
        {
            sSeName = string.Format(sSeName, MC_Def.CHARA_NAME[MC_User.GetCharaId()].ToLower());
        }

        loadPlaySE(sSeName);

    }

    public void stopSE()
    {
        Singleton<AudioMng>.getInstance.stopSE();
    }

    public Dictionary<string, M_SOUND> getSoundList()
    {
        // Returns the same instance setup fills, not a copy, so callers see later refills.
        return this.dicSound;
    }
}
