/*
 * A Button subclass that shows an avatar picture on the Image component of its own object. It
 * loads sprites named "<assetName>.png" from asset bundles, which the AssetBundleMng singleton
 * finds by lower-cased path. The current avatar is kept in AvatarData. A second preset slot lets a
 * caller load the next avatar's sprite early with PresetAvatarData and apply it later with
 * SwitchAvatarData, which copies both preset values in and then empties the slot. Fallback images
 * from the "uiparts" bundle are used for avatars that lack an asset path or name, and for the
 * no-selection state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

[RequireComponent(typeof(Sprite))]
public class AvatarSprite : Button
{
    private GameObject shadowObject;

    /// <summary>
    /// Bundle path and sprite name of the fallback image; setAvatarSprite lower-cases the path and
    /// appends ".png" to the name.
    /// </summary>
    private const string UnknownAvatarResourcePath = "uiparts";
    private const string UnknownAvatarResourceFileName = "Avatar_Avatar_Box_Secret";
    private const string NoSelectAvatarBackgroundResourcePath = "uiparts";
    private const string NoSelectAvatarBackgroundResourceFileName = "Avatar_NoSelect_Background";

    public UserAvatar AvatarData
    {
        get;
        protected set;
    }

    public bool AllowSelect { get; set; }

    public bool IsSelected { get; set; }

    /// <summary>
    /// True from a PresetAvatarData call until the next SwitchAvatarData call.
    /// </summary>
    public bool IsPresetReady { get; private set; }

    private UserAvatar presetAvatarData;
    private Sprite presetAvatarSprite;

    /// <summary>
    /// Holds the last asset name, or the avatar id as text, that was applied. SetAvatarData,
    /// setAvatarSpriteFromAvatarData and SetAvatarSprite(int) write it.
    /// </summary>
    private string sName;

    /// <summary>
    /// Sound Type
    /// </summary>
    public MC_AvatarList.ClickSoundType ButtonClickSoundType = MC_AvatarList.ClickSoundType.OK;

    /// <summary>
    /// Restores the starting flags: selectable, not selected, and no preset pending.
    /// </summary>
    private void Init()
    {
        AllowSelect = true;
        IsSelected = false;
        IsPresetReady = false;
    }

    /// <summary>
    /// Sets the avatar data.
    /// </summary>
    /// <param name="avatarData">Avatar data.</param>
    public void SetAvatarData(UserAvatar avatarData)
    {
        // A null avatar still replaces AvatarData but leaves sName at its previous value.
        if (avatarData != null)
        {
            sName = avatarData.AssetName;
        }
        AvatarData = avatarData;
    }

    #region Sprite

    //------------------
    // Sprite Methods
    //------------------

    /// <summary>
    /// Sets the avatar sprite from avatar data.
    /// </summary>
    private void setAvatarSpriteFromAvatarData()
    {
        // There are three outcomes: no data clears the image, data lacking a path or name shows
        // the fallback, and otherwise the bundle sprite is loaded.
        if (AvatarData == null)
        {
            this.GetComponent<Image>().sprite = null;
        }
        else if (AvatarData.AssetPath == null ||
                 AvatarData.AssetName == null)
        {
            // Set a question mark image.
            SetUnknownAvatarThumbnail();
        }
        else
        {
            sName = AvatarData.AssetName;
            SetAvatarSprite(AvatarData.AssetPath, AvatarData.AssetName);
        }
    }

    public void SetAvatarSprite(int avatarId)
    {
        sName = avatarId.ToString();

        var dicPram = new Dictionary<string, object>();
        dicPram.Add("AVATAR_ID", avatarId);

        // アバター情報取得
        L_USER_AVATAR_ITEM itemData = Singleton<MC_GameMaster>.getInstance.listL_UserAvatarItem[avatarId];

        // The picture is set through MC_AvatarIcon, not this Image. The asset path comes from the
        // game master's avatar item list looked up with avatarId, and sName is that id as text, so
        // 42 gives "42".
        this.gameObject.GetComponent<MC_AvatarIcon>().setup(itemData.ASSET_PATH, sName);
    }

    /// <summary>
    /// AvatarAPIからのデータ(見?ない)
    /// </summary>
    /// <param name="assetPath"></param>
    /// <param name="assetName"></param>
    public void SetAvatarSprite(string assetPath, string assetName)
    {
        setAvatarSprite(assetPath, assetName);
    }

    /// <summary>
    /// AvatarDialog Select Avater Click
    /// </summary>
    /// <param name="assetPath"></param>
    /// <param name="assetName"></param>
    private void setAvatarSprite(string assetPath, string assetName)
    {
        // A null or empty path or name does nothing, and the current sprite stays in place.
        if (!string.IsNullOrEmpty(assetPath) &&
            !string.IsNullOrEmpty(assetName))
        {
            // Coroutines running on this component are stopped before the sprite is swapped.
            this.StopAllCoroutines();
            AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(assetPath.ToLower());
            // The asset is requested as "<assetName>.png", so the no-select background loads
            // Avatar_NoSelect_Background.png.
            Sprite sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", assetName));
            this.GetComponent<Image>().sprite = sprite;
        }
    }



    /// <summary>
    /// Preset avatar data for switching-avatar.
    /// </summary>
    /// <param name="avatarData">Avatar data.</param>
    public void PresetAvatarData(UserAvatar avatarData)
    {
        IsPresetReady = true;
        presetAvatarData = avatarData;

        // A non-null avatar without an asset path shows the fallback at once and keeps that sprite
        // as the preset. A null avatar leaves the image and the preset sprite untouched, but the
        // preset is still marked ready.
        if (avatarData != null && avatarData.AssetPath == null)
        {
            // Set a question mark image.
            SetUnknownAvatarThumbnail();
            presetAvatarSprite = this.GetComponent<Image>().sprite;
        }
        else if (avatarData != null)
        {
            // Loads straight from the bundle, then both stores the sprite for SwitchAvatarData and
            // shows it right away.
            AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(avatarData.AssetPath.ToLower());
            Sprite sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", avatarData.AssetName));
            presetAvatarSprite = sprite;
            this.GetComponent<Image>().sprite = sprite;
        }
    }

    /// <summary>
    /// Switches the avatar data.
    /// </summary>
    public void SwitchAvatarData()
    {
        // Applies whatever the preset slot holds, so without a pending preset both AvatarData and
        // the sprite become null.
        AvatarData = presetAvatarData;
        this.GetComponent<Image>().sprite = presetAvatarSprite;
        
        // Emptying the slot means a second call with no new preset in between sets AvatarData and
        // the sprite to null.
        presetAvatarData = null;
        presetAvatarSprite = null;
        IsPresetReady = false;
    }

    /// <summary>
    /// Sets the unknown avatar thumbnail.
    /// </summary>
    public void SetUnknownAvatarThumbnail()
    {
        setAvatarSprite(UnknownAvatarResourcePath, UnknownAvatarResourceFileName);
    }

    /// <summary>
    /// Sets the no select avatarbackground.
    /// </summary>
    public void SetNoSelectAvatarbackground()
    {
        this.GetComponent<Image>().enabled = true;
        setAvatarSprite(NoSelectAvatarBackgroundResourcePath, NoSelectAvatarBackgroundResourceFileName);
        this.GetComponent<Image>().color = new Color(255.0f, 255.0f, 255.0f, 255.0f);
        
        // A child named "Loading", if present, is destroyed once the background is shown.
        if (this.gameObject.transform.Find("Loading") != null)
        {
            GameObject.Destroy(this.gameObject.transform.Find("Loading").gameObject);
        }
    }

    #endregion
}
