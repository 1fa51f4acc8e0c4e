/*
 * Plays the result screen shown after a card is strengthened or limit-broken. A caller passes the
 * before and after card data, the result size and the mode to ShowCardStrengthenResult, which
 * stores them in static fields and changes scene. InitializeScene then reads those fields, so that
 * call must come first. The scene shows the before values, then a coroutine plays a size-dependent
 * effect and voice, steps the limit-break counters and animates the exp gauge. Finally showResult
 * writes the after values. While the animation runs, the OK button skips straight to showResult;
 * once the result is shown, it leaves the scene.
 */
#pragma warning disable 1591
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.Sound;
using BrireFen.WebApi;
using BrireFen.AssetBundleSystem;

public class CardStrengthenResultSceneController : SceneController
{
    #region 定数

    /// <summary>
    /// 限界突破最大回数
    /// </summary>
    private const int MaxLimitBreakCount = 4;

    private const string EffectAssetPath = "UIParts";

    /// <summary>
    /// 強化成功エフェクト名（小）
    /// </summary>
    private const string SmallEnhanceEffectName = "Effect_Enhance_S";

    /// <summary>
    /// 強化成功エフェクト名（中）
    /// </summary>
    private const string MediumEnhanceEffectName = "Effect_Enhance_M";

    /// <summary>
    /// 強化成功エフェクト名（大）
    /// </summary>
    private const string LargeEnhanceEffectName = "Effect_Enhance_L";

    /// <summary>
    /// 成功サウンド名
    /// </summary>
    private const string SuccessSoundName = "miku_voice_005";

    /// <summary>
    /// 大成功サウンド名
    /// </summary>
    private const string GreatSuccessSoundName = "miku_voice_004";

    #endregion

    public CardStrengthenResultView CardStrengthenResultViewInstance;

    public CardSpriteComponent CardSprite;

    /// <summary>
    /// カードモデル
    /// </summary>
    private CardModel cardModel;

    /// <summary>
    /// Static so the values survive the scene change. InitializeScene dereferences both cards
    /// without checks, so they must be set through ShowCardStrengthenResult before the scene loads.
    /// </summary>
    private static UserCard beforeResultCardData = null;

    private static UserCard afterResultCardData;

    private static CardEnhanceResultType enhanceResultType;

    private static CardStrengthenResultMode resultMode;

    /// <summary>
    /// 強化結果表示済みか
    /// </summary>
    private bool isShowResult = false;

    /// <summary>
    /// 強化成功エフェクト
    /// </summary>
    private GameObject enhanceEffectObj;

    void Start()
    {
        this.cardModel = new CardModel();
    }

    /// <summary>
    /// シーンの初期化
    /// </summary>
    public override void InitializeScene()
    {
        base.InitializeScene();

        this.CardStrengthenResultViewInstance.Init();

        // The name comes from the after card, but the limit-break box, level box and exp bar start
        // on the before values; showResult later replaces them.
        this.CardStrengthenResultViewInstance.SetName(afterResultCardData.Name);
        this.CardStrengthenResultViewInstance.SetBoxCardLimitBreakValue(beforeResultCardData.LimitBreakCount, MaxLimitBreakCount);
        this.CardStrengthenResultViewInstance.SetBoxCardLevelValue(beforeResultCardData.Level, beforeResultCardData.MaxLevel);
        // Each stat gets both values, but the after labels are hidden just below until showResult
        // animates them in.
        this.CardStrengthenResultViewInstance.SetAtt(beforeResultCardData.Attack, afterResultCardData.Attack);
        this.CardStrengthenResultViewInstance.SetDef(beforeResultCardData.Defense, afterResultCardData.Defense);
        this.CardStrengthenResultViewInstance.SetHp(beforeResultCardData.Hp, afterResultCardData.Hp);
        this.CardStrengthenResultViewInstance.SetLevel(beforeResultCardData.Level, afterResultCardData.Level);
        this.CardStrengthenResultViewInstance.SetSkill(beforeResultCardData);

        if (this.CardSprite != null)
        {
            this.CardSprite.SetCardSprite(afterResultCardData.CardId, CardSpriteSize.Medium);
        }

        this.CardStrengthenResultViewInstance.SetExpText(CardModel.GetExpText(afterResultCardData));

        this.CardStrengthenResultViewInstance.SetExpBarValue(beforeResultCardData.Exp, beforeResultCardData.LevelBeginExp, beforeResultCardData.LevelEndExp);

        // The button reads Skip while animating. showResult changes it to the OK text and sets
        // isShowResult, which switches OnOkButtonClick from skipping to leaving the scene.
        this.CardStrengthenResultViewInstance.SetOkButtonLabelText(CommonText.Get("Skip"));

        this.isShowResult = false;

        this.CardStrengthenResultViewInstance.HideExpValueLabel();
        this.CardStrengthenResultViewInstance.HideAnimateAfterAttLabel();
        this.CardStrengthenResultViewInstance.HideAnimateAfterDefLabel();
        this.CardStrengthenResultViewInstance.HideAnimateAfterHpLabel();
        this.CardStrengthenResultViewInstance.HideAnimateAfterLevelLabel();
        this.CardStrengthenResultViewInstance.SetShowResultSkipFlag(false);

        this.StartCoroutine(this.animateShowResult());
    }

    private IEnumerator setEnhanceEffect()
    {
        // The effect is parented to the object named TouchParticleCamera. Without that object no
        // effect is created, and animateShowResult then skips both the voice and the effect.
        GameObject touchParticleCameraObj = GameObject.Find("TouchParticleCamera");
        if (touchParticleCameraObj != null)
        {
            string effectFileName = string.Empty;

            switch (enhanceResultType)
            {
                case CardEnhanceResultType.Large:
                    effectFileName = LargeEnhanceEffectName;
                    break;
                case CardEnhanceResultType.Medium:
                    effectFileName = MediumEnhanceEffectName;
                    break;
                case CardEnhanceResultType.Small:
                    effectFileName = SmallEnhanceEffectName;
                    break;
                default:
                    // Any other result type logs and ends here, again leaving enhanceEffectObj
                    // unset so no voice or effect plays.
                    Log4u.Log("不明な結果タイプです。", LogErrorLevel.ERROR);
                    yield break;
            }

            GameObject effectPrefab = null;

            // Waiting on the load coroutine means its callback has assigned effectPrefab before
            // Instantiate runs.
            yield return this.StartCoroutine(AssetBundleResources.Instance.LoadPrefab(EffectAssetPath, effectFileName, r =>
            {
                effectPrefab = r;
            }));

            this.enhanceEffectObj = Instantiate(effectPrefab, touchParticleCameraObj) as GameObject;
            this.enhanceEffectObj.transform.localScale = new Vector3(45, 45, 1);
            this.enhanceEffectObj.transform.localPosition = new Vector3(0, 200, 250);
            // Kept inactive until animateShowResult has waited half a second and started the
            // voice.
            this.enhanceEffectObj.SetActive(false);
        }
    }

    private IEnumerator animateShowResult()
    {
        yield return this.StartCoroutine(this.setEnhanceEffect());

        yield return new WaitForSeconds(0.5f);

        if (this.enhanceEffectObj != null)
        {
            // Small plays the success voice; Medium and Large both play the great-success voice.
            if (enhanceResultType == CardEnhanceResultType.Small)
            {
                SoundPlayer.Instance.SePlay(CardStrengthenResultSceneController.SuccessSoundName);
            }
            else
            {
                SoundPlayer.Instance.SePlay(CardStrengthenResultSceneController.GreatSuccessSoundName);
            }

            this.enhanceEffectObj.SetActive(true);

            yield return new WaitForSeconds(3f);

            // The effect plays for three seconds and is then destroyed here; a skip during that
            // wait destroys it in OnOkButtonClick instead.
            Destroy(this.enhanceEffectObj);
        }

        // 限界突破の場合は、箱カード上限突破回数と箱カード上限LvとスキルLvのみを個別にアニメーション
        if (resultMode == CardStrengthenResultMode.LimitBreak)
        {
            // Example: limit break 1 to 3 gives 2, MaxLevel 50 to 70 gives 20 / 10 = 2, and skill
            // level 3 to 4 gives 1. The loop runs twice, animating all three labels on the first
            // pass and the limit-break and max-level labels on the second. Integer division drops
            // any remainder, so a MaxLevel rise of 15 gives one step.
            int limitBreakCount = afterResultCardData.LimitBreakCount - beforeResultCardData.LimitBreakCount;
            int maxLevelCount = (afterResultCardData.MaxLevel - beforeResultCardData.MaxLevel) / 10;
            int skillLevelCount = afterResultCardData.SkillLevel - beforeResultCardData.SkillLevel;
            int counter = 0;

            // Only the limit-break step is awaited; the max-level and skill steps run alongside
            // it. Once counter reaches limitBreakCount, the remaining passes start without
            // waiting, all in the same frame.
            while (counter < limitBreakCount || counter < maxLevelCount || counter < skillLevelCount)
            {
                if (counter < maxLevelCount)
                {
                    this.StartCoroutine(this.CardStrengthenResultViewInstance.StepAnimateScaleBoxMaxLevelLabel(0f));
                }

                if (counter < skillLevelCount)
                {
                    this.StartCoroutine(this.CardStrengthenResultViewInstance.StepAnimateScaleSkillLevelLabel(0f));
                }

                if (counter < limitBreakCount)
                {
                    yield return this.StartCoroutine(this.CardStrengthenResultViewInstance.StepAnimateScaleBoxLimitBreakLabel(0f));
                }

                counter++;
            }
        }

        // The gauge receives the number of levels gained together with the after card's exp and
        // its level range.
        yield return this.StartCoroutine(
            this.CardStrengthenResultViewInstance.AnimateExpGauge(afterResultCardData.Level - beforeResultCardData.Level,
                                                                    afterResultCardData.Exp,
                                                                    afterResultCardData.LevelBeginExp, afterResultCardData.LevelEndExp));

        this.showResult();
    }

    private void showResult()
    {
        // Reached both at the end of animateShowResult and from a skip, so it sets every final
        // value directly instead of depending on the animation having finished.
        this.CardStrengthenResultViewInstance.SetExpBarValue(afterResultCardData.Exp, afterResultCardData.LevelBeginExp, afterResultCardData.LevelEndExp);

        this.CardStrengthenResultViewInstance.ShowExpValueLabel();

        this.CardStrengthenResultViewInstance.SetBoxCardLimitBreakValue(afterResultCardData.LimitBreakCount, afterResultCardData.LimitBreak);
        this.CardStrengthenResultViewInstance.SetBoxCardLevelValue(afterResultCardData.Level, afterResultCardData.MaxLevel);

        // The four after-value labels start at 0, 0.1, 0.2 and 0.3 seconds: attack, defense, HP,
        // then level.
        this.CardStrengthenResultViewInstance.ShowAnimateAfterAttLabel(0f);
        this.CardStrengthenResultViewInstance.ShowAnimateAfterDefLabel(0.1f);
        this.CardStrengthenResultViewInstance.ShowAnimateAfterHpLabel(0.2f);
        this.CardStrengthenResultViewInstance.ShowAnimateAfterLevelLabel(0.3f);
        this.CardStrengthenResultViewInstance.SetSkill(afterResultCardData);

        this.isShowResult = true;

        this.CardStrengthenResultViewInstance.SetOkButtonLabelText(CommonText.Get("OkButtonText"));
    }

    /// <summary>
    /// シーンの終了処理
    /// </summary>
    public override void FinalizeScene()
    {
        base.FinalizeScene();
    }

    /// <summary>
    /// Entry point for this scene's data: stores the arguments in the static fields, then switches
    /// to the CardStrengthenResult scene, whose InitializeScene reads them.
    /// </summary>
    public static void ShowCardStrengthenResult(UserCard beforeCardData, UserCard afterCardData, CardEnhanceResultType type, CardStrengthenResultMode mode)
    {
        beforeResultCardData = beforeCardData;
        afterResultCardData = afterCardData;
        enhanceResultType = type;
        resultMode = mode;

        MainSceneController.Instance.ChangeScene("CardStrengthenResult");
    }

    /// <summary>
    /// OKボタン押下
    /// </summary>
    public void OnOkButtonClick()
    {
        if (this.isShowResult)
        {
            // 限界突破OK画面表示なら限界突破カード一覧へ、
            // 強化OK画面表示なら強化カード一覧へ
            switch (resultMode)
            {
                case CardStrengthenResultMode.LimitBreak:
                    MainSceneController.Instance.ChangeScene("ConfirmCardLimitBreak");
                    break;
                case CardStrengthenResultMode.Strengthen:
                    MainSceneController.Instance.ChangeScene("ConfirmCardStrengthen");
                    break;
            }
        }
        else
        {
            this.CardStrengthenResultViewInstance.SetShowResultSkipFlag(true);

            // Stops animateShowResult and the view step coroutines it started on this component,
            // so no animation keeps changing labels after showResult writes the final values.
            this.StopAllCoroutines();

            // The timed Destroy inside the stopped coroutine will no longer run, so the effect is
            // removed here.
            if (this.enhanceEffectObj != null)
            {
                Destroy(this.enhanceEffectObj);
            }

            this.showResult();
        }
    }
}
