/*
 * Picks one banner entry for the home screen and shows it on a child object named BannerImg. On
 * Start a coroutine loads all M_HOME_BANNER records and keeps those whose date window contains the
 * server time and whose UPPER_DISPLAY_FLAG is 1. It sorts them and copies the first one's fields
 * into the child's BannerParameterComponent. It also enables the child's Image and Button and,
 * when an asset path and name are set, loads a sprite from an asset bundle into that Image. Awake
 * must run before Start, because the coroutine relies on the child reference found there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ongku建_
/// foca441ガ┐ゆォBANNERア
/// </summary>
public class HomeUpperBanner : MonoBehaviour {
    /// <summary>
    /// BanneráI燮ボ
    /// </summary>
    private GameObject goBannerImg;

    public HomeUpperBanner()
    {
    }

    private void Awake()
    {
        // Find returns null when there is no direct child named BannerImg, and reading .gameObject
        // would then throw, so the object must have that child.
        goBannerImg = gameObject.transform.Find("BannerImg").gameObject;
    }

    private void Start()
    {
        // initBanner has no yield before its yield break, so all of its work finishes inside this
        // call to Start.
        StartCoroutine(initBanner());
    }

    private void OnDestroy()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// initBannerCH[`
    /// </summary>
    /// <returns></returns>
    private IEnumerator initBanner()
    {
        AssetBundle trailAssetbundle = null;
        Sprite trailSprite = null;

        // 02. DBかVc`ョデ[タda
        List<M_HOME_BANNER> trailData = Singleton<MC_LocalData>.getInstance.loadData<M_HOME_BANNER>(null, MC_LocalData.E_CONDITION.AND);

        // サ[バ[系付
        DateTime trailServerTime = MC_Clock.getServerTime();

        List<M_HOME_BANNER> trailDisplayList = new List<M_HOME_BANNER>();

        foreach (var trailParam in trailData)
        {
            // An empty or unparseable START_DATE falls back to MinValue, so the window has no
            // lower bound.
            DateTime trailStartDate = DateTime.MinValue;
            // 開始日彀
            if (!DateTime.TryParse(trailParam.START_DATE, out trailStartDate))
            {
                // 失敾Bの_合はDateTime.MinValue
                trailStartDate = DateTime.MinValue;
            }

            // An empty or unparseable END_DATE falls back to MaxValue, so the window has no upper
            // bound.
            DateTime trailEndDate = DateTime.MaxValue;
            // UK`
            if (!DateTime.TryParse(trailParam.END_DATE, out trailEndDate))
            {
                // 失敾Bの_合はDateTime.MaxValue
                trailEndDate = DateTime.MaxValue;
            }

            // Both bounds are inclusive, so a banner whose END_DATE equals the server time still
            // qualifies.
            if (trailStartDate <= trailServerTime && trailServerTime <= trailEndDate && trailParam.UPPER_DISPLAY_FLAG == 1)
            {
                // サ[バ[系付がURL有ff且090ow080新前後にある_合
                trailDisplayList.Add(trailParam);
            }
        }

        // オ[ダ狽ナ5
        if (trailDisplayList != null && trailDisplayList.Count > 0)
        {
            // オ[ダ狽ナ5
            trailDisplayList.Sort(delegate (M_HOME_BANNER a, M_HOME_BANNER b) {
                // Lower ORDER_NUM sorts first, and ties put the higher BANNER_ID first; for
                // example, (order 1, id 5), (order 1, id 9), (order 0, id 2) sorts to ids 2, 9, 5.
                if (a.ORDER_NUM < b.ORDER_NUM)
                {
                    return -1;
                }
                else if (a.ORDER_NUM == b.ORDER_NUM)
                {
                    if (a.BANNER_ID > b.BANNER_ID)
                    {
                        return -1;
                    }
                    return 1;
                }
                else
                {
                    return 1;
                }
            });

            // 画@\に渡パラメータの作成
            M_HOME_BANNER trailM_HOME_BANNER = trailDisplayList[0];
            BannerParameterComponent trailParameters;
            // 画@\起颪欷源は0番目のもの
            goBannerImg.GetComponent<Image>().enabled = true;// Banner画@\ON
            // Image and Button are enabled only when at least one record qualifies; otherwise they
            // keep their prior state.
            goBannerImg.GetComponent<Button>().enabled = true;// BannerボタンON
            trailParameters = goBannerImg.GetComponent<BannerParameterComponent>();
            if (trailParameters != null)
            {
                // These fields are copied only when the component exists, although the Image and
                // Button are enabled either way.
                trailParameters.bannerId = trailM_HOME_BANNER.BANNER_ID;
                trailParameters.moveType = trailM_HOME_BANNER.MOVE_TYPE;
                trailParameters.moveValue = trailM_HOME_BANNER.MOVE_VALUE;
                trailParameters.displaySeconds = trailM_HOME_BANNER.DISPLAY_SECONDS;
                trailParameters.orderNum = trailM_HOME_BANNER.ORDER_NUM;
                trailParameters.assetPath = trailM_HOME_BANNER.ASSET_PATH;
                trailParameters.assetName = trailM_HOME_BANNER.ASSET_NAME;
                trailParameters.startDate = trailM_HOME_BANNER.START_DATE;
                trailParameters.endDate = trailM_HOME_BANNER.END_DATE;

                // ?ずAssetBundleにしかないafAsset群ンロ`ド
                if ((trailM_HOME_BANNER.ASSET_PATH != null) && (trailM_HOME_BANNER.ASSET_NAME != null))
                {
                    // ff另w定されている_合だけ先に画像を表示
                    Image trailBannerImage = goBannerImg.GetComponent<Image>();
                    if (trailBannerImage != null)
                    {
                        // The sprite is cleared before loading, so if the load finds nothing, no
                        // earlier sprite stays visible.
                        trailBannerImage.sprite = null;

                        trailAssetbundle = null;
                        trailSprite = null;
                        // The bundle path is lowercased and the sprite name gets ".png" appended;
                        // for example, ASSET_NAME "top01" loads "top01.png".
                        trailAssetbundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(trailM_HOME_BANNER.ASSET_PATH.ToLower());
                        trailSprite = trailAssetbundle.LoadAsset<Sprite>(string.Format("{0}.png", trailM_HOME_BANNER.ASSET_NAME));
                        if (trailSprite != null)
                        {
                            trailBannerImage.sprite = trailSprite;
                        }
                    }

                }
            }
        }
        yield break;
    }

}
