/*
 * Plays the gacha draw animation and then shows the result screen. Start reads the drawn cards
 * from MC_GameMaster.lCard2, finds the highest rarity among them and disables the footer and skip
 * button. setGachaAnimation then picks background, night-view and glass sprites through weighted
 * draws whose weights come from MC_CommonSetting, and for rarity 8 it may also arm a voice.
 * startGachaAnimation hands the cards to MC_GachaAnimEvent, waits on its flags and swaps the
 * animation for a GachaResult prefab. OnDestroy empties lCard2.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class Gacha : PageBase
{
    /// <summary>
    /// Footer buttons are disabled in Start while the animation plays.
    /// </summary>
    private Footer cFooter;

    public GameObject GachaResultObj;
    public GameObject GachaAnimation;
    public GameObject GachaAnimationSceneObj;
    public GameObject GahchaAnimationSkipButtonObj;
    public GameObject GachaBackGroundObj;
    public GameObject GachaNightViewObj;
    public GameObject GachaBackgroundGlassObj;

    private const string uiparts = "uiparts";
    /// <summary>
    /// Path under Resources for the result prefab instantiated once the animation is done.
    /// </summary>
    private const string prefabGachaResult = "Graphics/Gacha/Prefab/GachaResult";

    /// <summary>
    /// Cards of the current draw, taken from MC_GameMaster.lCard2 in Start and passed on to the
    /// animation.
    /// </summary>
    private List<L_CARD> lCardDataStrage = null;
    private List<int> lCardDataRarity = null;
    /// <summary>
    /// Highest RARE value among the drawn cards; it alone selects the weight table in
    /// setGachaAnimation.
    /// </summary>
    private int maxRarity = 0;
    private const string GachaBackGround = "Gacha_Background_1";
    private const string GachaBackGroundSR = "Gacha_Background_2";
    private const string GachaBackGroundSSR = "Gacha_Background_3";
    private const string GachaBackGroundSSRPlus = "Gacha_Background_4";
    private const string GachaNightView = "Gacha_NightView_1";
    private const string GachaNightViewSSR = "Gacha_NightView_2";
    private const string GachaBackGroundGlass = "Gacha_Background_Glass_1";
    private const string GachaBackGroundGlassSSR = "Gacha_Background_Glass_2";

    /// <summary>
    /// Set only in the rarity-8 branch when the voice roll succeeds; playSound consumes and clears
    /// it.
    /// </summary>
    public bool isPlaySound;//ボイス再生フラグ
    /// <summary>
    /// Voice variant passed to loadPlayGachaSE: 0 or 1, each chosen with a 50 out of 99 or 49 out
    /// of 99 chance.
    /// </summary>
    public int nNum;//再生番号

	public Gacha()
	{
	}
	private void Start()
	{
        //背景
        GachaBackGroundObj = GameObject.Find("GachaBackground");
        //夜景
        GachaNightViewObj = GameObject.Find("NightView");
        //ガラス背景
        GachaBackgroundGlassObj = GameObject.Find("Glass_Background");
        //再生番号
        nNum = 0;
        //ボイス再生フラグ
        isPlaySound = false;
       
        GachaAnimation = GameObject.Find("Gacha");

        GachaAnimationSceneObj = GachaAnimation.transform.Find("Scene").gameObject;

        // resizeCam is given the camera of the animation scene.
        MC_Master.resizeCam(GachaAnimationSceneObj.transform.Find("_Main Camera").GetComponent<Camera>());
        // An inspector-assigned skip button takes precedence over the scene lookup.
        if (GahchaAnimationSkipButtonObj == null)
        {
            GahchaAnimationSkipButtonObj = GameObject.Find("SkipButton");
        }

        if (GahchaAnimationSkipButtonObj.GetComponent<Button>() != null)
        {
            // The skip button stays non-interactive until startGachaAnimation has handed the cards
            // to the animation.
            GahchaAnimationSkipButtonObj.GetComponent<Button>().interactable = false;
        }

        lCardDataStrage = Singleton<MC_GameMaster>.getInstance.lCard2;

        lCardDataRarity = new List<int>();

        // Rarities are collected and sorted ascending, so the last element is the maximum; lCard2
        // must hold at least one card.
        for (int i = 0; i < lCardDataStrage.Count; i++)
        {
            lCardDataRarity.Add(lCardDataStrage[i].RARE);
        }
        lCardDataRarity.Sort();
        maxRarity = lCardDataRarity[lCardDataRarity.Count-1];

        cFooter = GameObject.Find("Footer").GetComponent<Footer>();
        //フッター消しておく
        cFooter.setButtonEnable(false);

        StartCoroutine(setGachaAnimation());
    }

    void OnDestroy()
    {
        // Replaces the stored cards with an empty list so a later page does not reuse this draw.
        Singleton<MC_GameMaster>.getInstance.lCard2 = new List<L_CARD>();
    }

	private void Update()
	{
		switch(ePhase){
		case E_PHASE.ACT_IN:	updateActIn();	break;
		case E_PHASE.DRAW:	break;
		case E_PHASE.ACT_OUT:	updateActOut();	break;
		case E_PHASE.HIDE:
			if(isPartsAnimComplete()){
				ePhase = E_PHASE.NONE;
			}
			break;
		}
	}

    /// <summary>
    /// ガチャアニメーションの背景切替
    /// </summary>
    /// <returns></returns>
    public IEnumerator setGachaAnimation()
    {
        AssetBundle assetBundleUiparts = Singleton<AssetBundleMng>.getInstance.getAssetBundle(uiparts);
        Sprite imageSprite = null;
        int[] randomPrpbs = new int[2];
        int setProbability = 0;
        int selectedProbability = 0;
        // Defaults, kept for rarities other than 5 to 8 and for any branch that does not replace
        // them.
        var GachaBackGroundImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGround));
        var GachaNightViewImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaNightView));
        var GachaBackGroundGlassImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGroundGlass));

        // 5 and 6 choose between two backgrounds only; 7 and 8 pick all three sprites from three
        // weighted options, and 8 also rolls for a voice.
        switch (maxRarity)
            {
            case 5:
            case 6:
                randomPrpbs = new int[2];
                setProbability = 0;
                // A setting that is absent counts as weight 0; a present but non-numeric value
                // makes int.Parse throw.
                if(Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SR_NORMAL")!=null)
                {
                    setProbability = int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SR_NORMAL"));
                }
                randomPrpbs[0] = setProbability;

                setProbability = 0;
                if (Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SR_EVENING") != null)
                {
                    setProbability = int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SR_EVENING"));
                }
                randomPrpbs[1] = setProbability;
                // Example: weights {70, 30} give total 100; Choose returns 0 for draws 1 to 69 and
                // 1 for draws 70 to 99.
                selectedProbability = Choose(randomPrpbs);
                switch (selectedProbability)
                {
                    case 0:
                        GachaBackGroundImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGround));
                        break;
                    case 1:
                        GachaBackGroundImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGroundSR));
                        break;
                }
                break;
            case 7:
                randomPrpbs = new int[3];

                if (Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SSR_NORMAL") != null)
                {
                    setProbability = int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SSR_NORMAL"));
                }

                randomPrpbs[0] = setProbability;

                setProbability = 0;
                if (Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SSR_EVENING") != null)
                {
                    setProbability = int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SSR_EVENING"));
                }
                randomPrpbs[1] = setProbability;

                setProbability = 0;
                if (Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SSR_NIGHT") != null)
                {
                    setProbability = int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SSR_NIGHT"));
                }
                randomPrpbs[2] = setProbability;

                selectedProbability = Choose(randomPrpbs);

                switch (selectedProbability)
                {
                    case 0:
                        GachaBackGroundImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGround));
                        GachaNightViewImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaNightView));
                        GachaBackGroundGlassImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGroundGlass));
                        break;
                    case 1:
                        GachaBackGroundImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGroundSR));
                        GachaNightViewImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaNightView));
                        GachaBackGroundGlassImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGroundGlass));
                        break;
                    case 2:
                        GachaBackGroundImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGroundSSR));
                        GachaNightViewImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaNightViewSSR));
                        GachaBackGroundGlassImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGroundGlassSSR));
                        break;
                }
                break;
            case 8:
                randomPrpbs = new int[3];

                setProbability = 0;
                if (Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SSR_PLUS_EVENING") != null)
                {
                    setProbability = int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SSR_PLUS_EVENING"));
                }
                randomPrpbs[0] = setProbability;

                setProbability = 0;
                if (Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SSR_PLUS_NIGHT") != null)
                {
                    setProbability = int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SSR_PLUS_NIGHT"));
                }
                randomPrpbs[1] = setProbability;

                setProbability = 0;
                if (Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SSR_PLUS_NIGHT_MELOPY") != null)
                {
                    setProbability = int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SSR_PLUS_NIGHT_MELOPY"));
                }
                randomPrpbs[2] = setProbability;

                selectedProbability = Choose(randomPrpbs);

                switch (selectedProbability)
                {
                    case 0:
                        GachaBackGroundImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGround));
                        GachaNightViewImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaNightView));
                        GachaBackGroundGlassImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGroundGlass));
                        break;
                    case 1:
                        GachaBackGroundImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGroundSSR));
                        GachaNightViewImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaNightViewSSR));
                        GachaBackGroundGlassImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGroundGlassSSR));
                        break;
                    case 2:
                        GachaBackGroundImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGroundSSRPlus));
                        GachaNightViewImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaNightViewSSR));
                        GachaBackGroundGlassImage = assetBundleUiparts.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackGroundGlassSSR));
                        break;
                }

                //ボイス再生確率
                setProbability = 0;
                if (Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SSR_PLUS_VOICE") != null)
                {
                    setProbability = int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("GACHA_SSR_PLUS_VOICE"));
                }

                // The int overload of Random.Range excludes its maximum, so this yields 1 to 99;
                // with GACHA_SSR_PLUS_VOICE at 30, draws 1 to 30 arm the voice.
                int randomPerVoice = UnityEngine.Random.Range(1, 100);

                // Reset on every rarity-8 roll so a failed roll leaves variant 0.
                nNum = 0;

                if (randomPerVoice <= setProbability)
                {
                    isPlaySound = true;
                    int randmNum = UnityEngine.Random.Range(1, 100);

                    //MOOD ver
                    if (randmNum <= 50)
                    {
                        nNum = 0;
                    }
                    else
                    //メロディ ver
                    {
                        nNum = 1;
                    }
                }
                break;
            }
        // The chosen sprites are assigned together, after the switch, to the three objects found
        // in Start.
        GachaBackGroundObj.GetComponent<SpriteRenderer>().sprite = GachaBackGroundImage;
        GachaNightViewObj.GetComponent<SpriteRenderer>().sprite = GachaNightViewImage;
        GachaBackgroundGlassObj.GetComponent<SpriteRenderer>().sprite = GachaBackGroundGlassImage;

        // The animation is started only after the sprites are in place.
        StartCoroutine(startGachaAnimation());
        yield break;
    }

    /// <summary>
    /// 最高レアリティガワガチャの音声再生
    /// </summary>
    public void playSound()
    {
        // The flag is cleared on every call, so the voice can play at most once per roll in
        // setGachaAnimation.
        if (isPlaySound)
        {
            Singleton<MC_Sound>.getInstance.loadPlayGachaSE("vo_gacha_success", nNum);
        }
        isPlaySound = false;
    }

    /// <summary>
    /// ガチャアニメーション起動
    /// </summary>
    /// <returns></returns>
    private IEnumerator startGachaAnimation()
    {
        // アイコン
        Singleton<MC_IconConnect>.getInstance.draw();

        GameObject gachaAnimation = GameObject.Find("Gacha");

        GameObject gachaAnimationSceneObj = gachaAnimation.transform.Find("Scene").gameObject;

        // The card list drives the animation; the skip button becomes usable only after this call.
        gachaAnimationSceneObj.GetComponent<MC_GachaAnimEvent>().ManupilateAnimation(lCardDataStrage);

        if (GahchaAnimationSkipButtonObj.GetComponent<Button>() != null)
        {
            GahchaAnimationSkipButtonObj.GetComponent<Button>().interactable = true;
        }

        // Polls once per frame until MC_GachaAnimEvent raises ShowResultSceneTrigger, then keeps
        // polling until AnimationIsDone.
        while (!gachaAnimationSceneObj.GetComponent<MC_GachaAnimEvent>().ShowResultSceneTrigger)
        {
            yield return 0;
        }

        Singleton<MC_IconConnect>.getInstance.hide();
        
        while (!gachaAnimationSceneObj.GetComponent<MC_GachaAnimEvent>().AnimationIsDone)
        {
            yield return 0;
        }
        // The whole "Gacha" object is destroyed before the result prefab is created.
        Object.Destroy(gachaAnimation);

        GameObject GachaResultObj = (GameObject)Object.Instantiate(Resources.Load(prefabGachaResult));
        // The result is parented to the canvas in age.goCanvasUI and reset to unit scale with a
        // zero sizeDelta.
        GachaResultObj.transform.SetParent(age.goCanvasUI.transform);
        GachaResultObj.transform.localScale = Vector3.one;
        GachaResultObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        GachaResultObj.name = "GachaResult";

        yield return 0;
    }

    /// <summary>
    /// ガチャアニメーション抽選アルゴリズム
    /// </summary>
    /// <param name="probs"></param>
    /// <returns></returns>
    private int Choose(int[] probs)
    {

        // Sum of all weights; the draw below lands in 1 to total minus 1 because the int Range
        // excludes its maximum.
        float total = 0;

        foreach (float elem in probs)
        {
            total += elem;
        }

        float randomPoint = UnityEngine.Random.Range( 1, (int)total);

        // Walks the weights, subtracting each one the point has passed. With {20, 30, 50} and a
        // point of 35: 35 is not below 20, leaving 15; 15 is below 30, so index 1 is returned.
        for (var i = 0; i < probs.Length; i++)
        {
            if (randomPoint < probs[i])
            {
                return i;
            }
            else
            {
                randomPoint -= probs[i];
            }
        }
        // Reached when no weight absorbs the point, for example when every weight is zero; the
        // last option is then chosen.
        return probs.Length - 1;
    }
}
