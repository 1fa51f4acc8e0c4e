/*
 * Drives the card strengthening result panel. Init looks up named child objects under this
 * GameObject, caches their UILabel and UISlider components and writes fixed captions. It also
 * starts coroutines that load background sprites through the asset bundle system. Callers then
 * fill the panel through the Set methods, which read the cached fields and so depend on Init
 * having found each child. The animation side collapses the after-value columns and slides them in
 * with iTween, pulses and increments the level-box and skill-level labels, and fills the
 * experience gauge across level-ups. Every animation coroutine checks one shared skip flag, so
 * setting it cuts waits short and drops the pending label increments and the per-level sound.
 */
using System;
using System.Collections;
using UnityEngine;
using BrireFen.AssetBundleSystem;
using BrireFen.Sound;

/// <summary>
/// Holds only cached component references and the skip flag. The numbers on display live in the
/// label texts themselves, and the step methods parse those texts back to increment them.
/// </summary>
public class CardStrengthenResultView : ArcMonoBehaviour
{
    /// <summary>
    /// Bundle path passed to every LoadSprite call in Init; each sprite name comes from the
    /// ResourceName constants.
    /// </summary>
    private const string UiAssetPath = "UIParts";
    private const string MaxLimitBreak = "4";
    /// <summary>
    /// Amount stepBoxCardMaxLevelValue adds to the max-level label per step, e.g. a shown maximum
    /// of 40 becomes 50.
    /// </summary>
    public const int MaxLevelStepValue = 10;

    // 基本ステータス
    private UILabel beforeAttLabel = null;
    private UILabel beforeDefLabel = null;
    private UILabel beforeHpLabel = null;
    private UILabel beforeCardLevelLabel = null;
    /// <summary>
    /// Arrow labels get a fixed arrow character in Init. Together with the after-value labels,
    /// their x scale is collapsed and restored by the hide and show animation methods.
    /// </summary>
    private UILabel arrowAttLabel = null;
    private UILabel arrowDefLabel = null;
    private UILabel arrowHpLabel = null;
    private UILabel arrowCardLevelLabel = null;
    /// <summary>
    /// After-value labels are written by SetAtt, SetDef, SetHp and SetLevel and colored by
    /// comparison with the before value.
    /// </summary>
    private UILabel afterAttLabel = null;
    private UILabel afterDefLabel = null;
    private UILabel afterHpLabel = null;
    private UILabel afterCardLevelLabel = null;
    // カードBOXのレベル値
    private UILabel boxLevelValueLabel = null;
    /// <summary>
    /// Box labels hold plain integer text so the step methods can parse, increment and write them
    /// back.
    /// </summary>
    private UILabel boxMaxLevelValueLabel = null;
    private UILabel boxLimitBreakValueLabel = null;
    private UILabel boxLimitBreakMaxValueLabel = null;
    // スキル
    private UILabel skillDetailLabel = null;
    private UILabel skillNameLabel = null;
    /// <summary>
    /// Shows the skill level as "LV." plus a number; stepSkillLevelValue strips that prefix to
    /// parse it.
    /// </summary>
    private UILabel skilllvLabel = null;
    // 経験値
    private UILabel expValueLabel = null;
    /// <summary>
    /// Stays null when no ExpBar child exists; SetExpBarValue skips its update in that case.
    /// </summary>
    private UISlider expBarSlider = null;
    // カード名
    private UILabel cardNameLabel = null;
    // 現在経験値
    private GameObject expValueObject = null;
    // OKボタンのテキスト
    private UILabel okButtonLabel = null;

    // リザルト表示・演出スキップフラグ
    private bool isShowResultSkip = false;

    public CardStrengthenResultView()
    {
    }

    /// <summary>
    /// Must run before any Set, Show, Hide or Animate method, since those use the fields cached
    /// here. Each section is looked up on its own, and a missing child leaves its fields null
    /// instead of stopping the method. Sprite loads run as coroutines on this component, so Init
    /// returns before the sprites appear, and each delegate assigns its sprite whenever that load
    /// completes.
    /// </summary>
    public void Init()
    {
        // カードステータス
        GameObject labels = base.gameObject.SearchChild("CardDataLabels");
        if (labels != null)
        {
            var sprite = labels.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                // The delegate captures the local sprite component, so the loaded sprite lands on
                // the component found at this moment, whatever happens to the variable later.
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(CardStrengthenResultView.UiAssetPath, ResourceName.CardDataBackground, delegate(Sprite r)
                {
                    sprite.sprite2D = r;
                }));
            }

            // 攻撃力
            GameObject attFrame = labels.SearchChild("CardDataFrame_Att");
            if (attFrame != null)
            {
                GameObject label = attFrame.SearchChild("Label");
                if (label != null)
                {
                    UILabel caption = label.GetComponent<UILabel>();
                    if (caption)
                    {
                        // Captions come from CommonText by key with an empty argument array.
                        caption.text = CommonText.Get("Attack", new string[0]);
                    }
                }

                var ui2dSprite = attFrame.GetComponent<UI2DSprite>();
                if (ui2dSprite != null)
                {
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(CardStrengthenResultView.UiAssetPath, ResourceName.CardDataStatusBackground, delegate(Sprite r)
                    {
                        ui2dSprite.sprite2D = r;
                    }));
                }

                GameObject beforeValue = attFrame.SearchChild("BeforeValue");
                if (beforeValue != null)
                {
                    beforeAttLabel = beforeValue.GetComponent<UILabel>();
                }

                // Arrow text is fixed here; afterwards only its scale changes.
                GameObject arrow = attFrame.SearchChild("Arrow");
                if (arrow != null)
                {
                    arrowAttLabel = arrow.GetComponent<UILabel>();
                    arrowAttLabel.text = "\u2192";
                }

                GameObject afterValue = attFrame.SearchChild("AfterValue");
                if (afterValue != null)
                {
                    afterAttLabel = afterValue.GetComponent<UILabel>();
                }
            }

            // 防御力
            GameObject defFrame = labels.SearchChild("CardDataFrame_Def");
            if (defFrame != null)
            {
                GameObject label = defFrame.SearchChild("Label");
                if (label != null)
                {
                    UILabel caption = label.GetComponent<UILabel>();
                    if (caption)
                    {
                        caption.text = CommonText.Get("Def", new string[0]);
                    }
                }

                var ui2dSprite = defFrame.GetComponent<UI2DSprite>();
                if (ui2dSprite != null)
                {
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(CardStrengthenResultView.UiAssetPath, ResourceName.CardDataStatusBackground, delegate(Sprite r)
                    {
                        ui2dSprite.sprite2D = r;
                    }));
                }

                GameObject beforeValue = defFrame.SearchChild("BeforeValue");
                if (beforeValue != null)
                {
                    beforeDefLabel = beforeValue.GetComponent<UILabel>();
                }

                GameObject arrow = defFrame.SearchChild("Arrow");
                if (arrow != null)
                {
                    arrowDefLabel = arrow.GetComponent<UILabel>();
                    arrowDefLabel.text = "\u2192";
                }

                GameObject afterValue = defFrame.SearchChild("AfterValue");
                if (afterValue != null)
                {
                    afterDefLabel = afterValue.GetComponent<UILabel>();
                }
            }

            // HP
            GameObject hpFrame = labels.SearchChild("CardDataFrame_Hp");
            if (hpFrame != null)
            {
                GameObject label = hpFrame.SearchChild("Label");
                if (label != null)
                {
                    UILabel caption = label.GetComponent<UILabel>();
                    if (caption)
                    {
                        caption.text = CommonText.Get("HP", new string[0]);
                    }
                }

                var ui2dSprite = hpFrame.GetComponent<UI2DSprite>();
                if (ui2dSprite != null)
                {
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(CardStrengthenResultView.UiAssetPath, ResourceName.CardDataStatusBackground,
                        delegate(Sprite r)
                        {
                            ui2dSprite.sprite2D = r;
                        }));
                }

                GameObject beforeValue = hpFrame.SearchChild("BeforeValue");
                if (beforeValue != null)
                {
                    beforeHpLabel = beforeValue.GetComponent<UILabel>();
                }

                GameObject arrow = hpFrame.SearchChild("Arrow");
                if (arrow != null)
                {
                    arrowHpLabel = arrow.GetComponent<UILabel>();
                    arrowHpLabel.text = "\u2192";
                }

                GameObject afterValue = hpFrame.SearchChild("AfterValue");
                if (afterValue != null)
                {
                    afterHpLabel = afterValue.GetComponent<UILabel>();
                }
            }

            // カードレベル
            GameObject levelFrame = labels.SearchChild("CardDataFrame_Level");
            if (levelFrame != null)
            {
                GameObject label = levelFrame.SearchChild("Label");
                if (label != null)
                {
                    UILabel caption = label.GetComponent<UILabel>();
                    if (caption)
                    {
                        caption.text = CommonText.Get("Level", new string[0]);
                    }
                }

                var ui2dSprite = levelFrame.GetComponent<UI2DSprite>();
                if (ui2dSprite != null)
                {
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(CardStrengthenResultView.UiAssetPath, ResourceName.CardDataStatusBackground,
                        delegate(Sprite r)
                        {
                            ui2dSprite.sprite2D = r;
                        }));
                }

                GameObject beforeValue = levelFrame.SearchChild("BeforeValue");
                if (beforeValue != null)
                {
                    beforeCardLevelLabel = beforeValue.GetComponent<UILabel>();
                }

                GameObject arrow = levelFrame.SearchChild("Arrow");
                if (arrow != null)
                {
                    arrowCardLevelLabel = arrow.GetComponent<UILabel>();
                    if (arrowCardLevelLabel != null)
                    {
                        arrowCardLevelLabel.text = "\u2192";
                    }
                }

                GameObject afterValue = levelFrame.SearchChild("AfterValue");
                if (afterValue != null)
                {
                    afterCardLevelLabel = afterValue.GetComponent<UILabel>();
                }
            }
        }

        // レベルボックス
        GameObject cardlevelbox = base.gameObject.SearchChild("CardLevelBox");
        if (cardlevelbox != null)
        {
            var ui2dSpriteLevel = cardlevelbox.GetComponent<UI2DSprite>();
            if (ui2dSpriteLevel != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(CardStrengthenResultView.UiAssetPath, ResourceName.CardLevelBox,
                    delegate(Sprite r)
                    {
                        ui2dSpriteLevel.sprite2D = r;
                    }));
            }

            // The limit-break value and its maximum are cached for later writes, while the
            // separator between them is a fixed slash set once here.
            GameObject limitBreakValueLabels = cardlevelbox.SearchChild("LimitBreakValueLabels");
            if (limitBreakValueLabels != null)
            {
                GameObject label = limitBreakValueLabels.SearchChild("LimitBreakValue");
                if (label != null)
                {
                    boxLimitBreakValueLabel = label.GetComponent<UILabel>();
                }

                label = limitBreakValueLabels.SearchChild("Separate");
                if (label != null)
                {
                    UILabel separator = label.GetComponent<UILabel>();
                    if (separator)
                    {
                        separator.text = "/";
                    }
                }

                label = limitBreakValueLabels.SearchChild("MaxLimitBreakValue");
                if (label != null)
                {
                    boxLimitBreakMaxValueLabel = label.GetComponent<UILabel>();
                }
            }

            // カードレベル値
            GameObject levelValueLabels = cardlevelbox.SearchChild("LevelValueLabels");
            if (levelValueLabels != null)
            {
                GameObject label = levelValueLabels.SearchChild("Label");
                if (label != null)
                {
                    UILabel caption = label.GetComponent<UILabel>();
                    if (caption)
                    {
                        caption.text = CommonText.Get("Level", new string[0]);
                    }
                }

                // LV
                label = levelValueLabels.SearchChild("LevelValue");
                if (label != null)
                {
                    boxLevelValueLabel = label.GetComponent<UILabel>();
                }

                // 区切り
                label = levelValueLabels.SearchChild("Separate");
                if (label != null)
                {
                    label.GetComponent<UILabel>().text = "/";
                }

                // LVMAX
                label = levelValueLabels.SearchChild("MaxLevelValue");
                if (label != null)
                {
                    boxMaxLevelValueLabel = label.GetComponent<UILabel>();
                }
            }
        }

        // スキル
        GameObject skillLabels = base.gameObject.SearchChild("SkillLabels");
        if (skillLabels != null)
        {
            var skillLabelsSprite = skillLabels.GetComponent<UI2DSprite>();
            if (skillLabelsSprite != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(CardStrengthenResultView.UiAssetPath, ResourceName.CardDataSkillBackground,
                    delegate (Sprite objSprite)
                    {
                        skillLabelsSprite.sprite2D = objSprite;
                    }));
            }

            var cardSkillFrame = skillLabels.SearchChild("CardDetailFrame_Skill");
            if (cardSkillFrame != null)
            {
                var ui2dSpriteSkillIcon = cardSkillFrame.GetComponent<UI2DSprite>();
                if (ui2dSpriteSkillIcon != null)
                {
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(CardStrengthenResultView.UiAssetPath, ResourceName.SkillIcon,
                        delegate (Sprite r)
                        {
                            ui2dSpriteSkillIcon.sprite2D = r;
                        }));
                }
            }

            var cardSkillDetail = skillLabels.SearchChild("CardDetail_SkillDetail");
            if (cardSkillDetail != null)
            {
                skillDetailLabel = cardSkillDetail.GetComponent<UILabel>();
            }
            var skillName = skillLabels.SearchChild("CardDetail_SkillName");
            if (skillName != null)
            {
                skillNameLabel = skillName.GetComponent<UILabel>();
            }
            var skillLv = skillLabels.SearchChild("CardDetail_SkillLv");
            if (skillLv != null)
            {
                skilllvLabel = skillLv.GetComponent<UILabel>();
            }
        }

        // 経験値
        GameObject exptLabels = base.gameObject.SearchChild("ExpLabels");
        if (exptLabels != null)
        {
            // The slider is cached from ExpBar itself; its Background, Foreground and
            // MainBackground children only receive sprites.
            GameObject expBar = exptLabels.SearchChild("ExpBar");
            if (expBar != null)
            {
                expBarSlider = expBar.GetComponent<UISlider>();

                GameObject label = expBar.SearchChild("Label");
                if (label != null)
                {
                    UILabel caption = label.GetComponent<UILabel>();
                    if (caption)
                    {
                        caption.text = CommonText.Get("ExpLabel", new string[0]);
                    }
                }

                // バー(背景)
                label = expBar.SearchChild("Background");
                if (label != null)
                {
                    var ui2dSpriteExpBarBack = label.GetComponent<UI2DSprite>();
                    if (ui2dSpriteExpBarBack != null)
                    {
                        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(CardStrengthenResultView.UiAssetPath, ResourceName.ExpBarBackground,
                            delegate(Sprite r)
                            {
                                ui2dSpriteExpBarBack.sprite2D = r;
                            }));
                    }
                }
                // バー(前景)
                label = expBar.SearchChild("Foreground");
                if (label != null)
                {
                    var ui2dSpriteExpBarFore = label.GetComponent<UI2DSprite>();
                    if (ui2dSpriteExpBarFore != null)
                    {
                        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(CardStrengthenResultView.UiAssetPath, ResourceName.ExpBarForeground,
                            delegate(Sprite r)
                            {
                                ui2dSpriteExpBarFore.sprite2D = r;
                            }));
                    }
                }
                // バー(メイン背景)
                label = expBar.SearchChild("MainBackground");
                if (label != null)
                {
                    var ui2dSpriteExpBarMainBack = label.GetComponent<UI2DSprite>();
                    if (ui2dSpriteExpBarMainBack != null)
                    {
                        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(CardStrengthenResultView.UiAssetPath, ResourceName.ExpBarMainBackground,
                            delegate(Sprite r)
                            {
                                ui2dSpriteExpBarMainBack.sprite2D = r;
                            }));
                    }
                }
            }

            // 現在経験値
            expValueObject = exptLabels.SearchChild("ExpOnExpBar");
            if (expValueObject != null)
            {
                GameObject expLabel = expValueObject.SearchChild("ExpValue");
                if (expLabel != null)
                {
                    expValueLabel = expLabel.GetComponent<UILabel>();
                }
            }
        }

        // カード名
        GameObject cardName = base.gameObject.SearchChild("CardName");
        if (cardName != null)
        {
            var ui2dSpriteCardName = cardName.GetComponent<UI2DSprite>();
            if (ui2dSpriteCardName != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(CardStrengthenResultView.UiAssetPath, ResourceName.CardNameHeader,
                    delegate(Sprite r)
                    {
                        ui2dSpriteCardName.sprite2D = r;
                    }));
            }

            // cardName is reused to hold the Label child; the header sprite was already requested
            // on the parent before the variable is overwritten.
            cardName = cardName.SearchChild("Label");
            if (cardName != null)
            {
                cardNameLabel = cardName.GetComponent<UILabel>();
            }
        }

        // ボタン
        GameObject buttonBase = base.gameObject.SearchChild("OkButton");
        if (buttonBase != null)
        {
            var ui2dSpriteOkButton = buttonBase.GetComponent<UI2DSprite>();
            if (ui2dSpriteOkButton != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(CardStrengthenResultView.UiAssetPath, ResourceName.OkButton,
                    delegate(Sprite r)
                    {
                        ui2dSpriteOkButton.sprite2D = r;
                    }));
            }

            // Same reuse as the card name: the sprite goes on the button object and the text label
            // is its Label child.
            buttonBase = buttonBase.SearchChild("Label");
            if (buttonBase != null)
            {
                okButtonLabel = buttonBase.GetComponent<UILabel>();
            }
        }

        // Resets the skip flag so a reused view plays its animations again after an earlier
        // skipped run.
        isShowResultSkip = false;
    }

    // 現在のカードレベル値の設定
    public void SetBoxCardLevelValue(int level, int maxLevel)
    {
        // Sets the starting text that stepBoxCardLevelValue and StepAnimateScaleBoxLevelLabel
        // increment from.
        boxLevelValueLabel.text = level.ToString();
        boxMaxLevelValueLabel.text = maxLevel.ToString();
    }

    // 現在のカードレベル値を+1
    private void stepBoxCardLevelValue()
    {
        int currentValue = -1;
        // Parses the shown text and writes it back plus one, e.g. "7" becomes "8". Text that isn't
        // an integer is left unchanged, and then the waiting loop in StepAnimateScaleBoxLevelLabel
        // only ends on skip.
        if (int.TryParse(boxLevelValueLabel.text, out currentValue))
        {
            boxLevelValueLabel.text = (++currentValue).ToString();
        }
    }

    // 現在のカードレベル値を+10
    private void stepBoxCardMaxLevelValue()
    {
        int currentValue = -1;
        if (int.TryParse(boxMaxLevelValueLabel.text, out currentValue))
        {
            // e.g. "40" becomes "50". Only the maximum moves; the current level label is
            // untouched.
            boxMaxLevelValueLabel.text = (currentValue + MaxLevelStepValue).ToString();
        }
    }

    // 現在の限界突破値の設定
    public void SetBoxCardLimitBreakValue(int limitBreak, int maxLimitBreak)
    {
        // Starting text for stepBoxCardLimitBreakValue and StepAnimateScaleBoxLimitBreakLabel.
        boxLimitBreakValueLabel.text = limitBreak.ToString();
        boxLimitBreakMaxValueLabel.text = CardStrengthenResultView.MaxLimitBreak;
    }

    // 現在の限界突破値を+1
    private void stepBoxCardLimitBreakValue()
    {
        int currentValue = -1;
        if (int.TryParse(boxLimitBreakValueLabel.text, out currentValue))
        {
            // Same parse-and-increment as the level label: "2" becomes "3", and non-numeric text
            // stays as it is.
            boxLimitBreakValueLabel.text = (++currentValue).ToString();
        }
    }

    // 現在経験値の設定
    public void SetExpText(string text)
    {
        // expValueLabel is set only if both the ExpOnExpBar child and its ExpValue child were
        // found in Init.
        expValueLabel.text = text;
    }

    // 攻撃力の設定
    public void SetAtt(int beforeValue, int afterValue)
    {
        beforeAttLabel.text = beforeValue.ToString();
        afterAttLabel.text = afterValue.ToString();
        // 値が変わる場合は赤色
        afterAttLabel.color = (beforeValue == afterValue ? UnityEngine.Color.black : UnityEngine.Color.red);
    }

    // 防御力の設定
    public void SetDef(int beforeValue, int afterValue)
    {
        beforeDefLabel.text = beforeValue.ToString();
        afterDefLabel.text = afterValue.ToString();
        // 値が変わる場合は赤色
        afterDefLabel.color = (beforeValue == afterValue ? UnityEngine.Color.black : UnityEngine.Color.red);
    }

    // HPの設定
    public void SetHp(int beforeValue, int afterValue)
    {
        beforeHpLabel.text = beforeValue.ToString();
        afterHpLabel.text = afterValue.ToString();
        // 値が変わる場合は赤色
        afterHpLabel.color = (beforeValue == afterValue ? UnityEngine.Color.black : UnityEngine.Color.red);
    }

    // カードレベルの設定
    public void SetLevel(int beforeValue, int afterValue)
    {
        beforeCardLevelLabel.text = beforeValue.ToString();
        afterCardLevelLabel.text = afterValue.ToString();
        // 値が変わる場合は赤色
        afterCardLevelLabel.color = (beforeValue == afterValue ? UnityEngine.Color.black : UnityEngine.Color.red);
    }

    // カード名の設定
    public void SetName(string text)
    {
        // cardNameLabel exists only when CardName has a Label child.
        cardNameLabel.text = text;
    }

    // スキルの設定
    public void SetSkill(UserCard cardData)
    {
        // スキル
        if (String.IsNullOrEmpty(cardData.SkillName) == true)
        {
            // A card with no skill name hides the name, detail and level labels together.
            skillNameLabel.gameObject.SetActive(false);
            skillDetailLabel.gameObject.SetActive(false);
            skilllvLabel.gameObject.SetActive(false);
        }
        else
        {
            skillNameLabel.gameObject.SetActive(true);
            skillDetailLabel.gameObject.SetActive(true);

            skillNameLabel.text = cardData.SkillName;
            skillDetailLabel.text = cardData.SkillExplain;
            // A skill level of -1 hides only the level label; the name and detail stay visible.
            if (cardData.SkillLevel == -1)
            {
                skilllvLabel.gameObject.SetActive(false);
            }
            else
            {
                skilllvLabel.gameObject.SetActive(true);
                // This "LV." prefix is the format stepSkillLevelValue removes before parsing, so
                // the two must change together.
                skilllvLabel.text = "LV." + cardData.SkillLevel.ToString();
            }
        }
    }

    // スキルレベルを+1
    private void stepSkillLevelValue()
    {
        int currentValue = -1;
        // e.g. "LV.3" gives "3", which is written back as "LV.4". If what remains after removing
        // the prefix is not an integer, the text stays unchanged.
        if (int.TryParse(skilllvLabel.text.Replace("LV.", String.Empty), out currentValue))
        {
            skilllvLabel.text = "LV." + (++currentValue).ToString();
        }
    }

    // リソース名
    private struct ResourceName
    {
        /// <summary>
        /// Sprite names loaded under UiAssetPath by Init, plus the two sound names that
        /// AnimateExpGauge plays through SoundPlayer.
        /// </summary>
        public const string CardNameHeader = "_UI_Title_Background";
        public const string CardLevelBox = "_UI_LevelBox";
        public const string ExpBarMainBackground = "Card_Detail_Gauge_EXP";
        public const string ExpBarBackground = "Card_Detail_Gauge_EXP_Background";
        public const string ExpBarForeground = "Card_Detail_Gauge_EXP_Foreground";
        public const string CardDataBackground = "Player_Detail_Background";
        public const string CardDataStatusBackground = "Card_Detail_Background_Cost";
        public const string CardDataSkillBackground = "Card_Detail_Background_Text";
        public const string SkillIcon = "Card_Detail_Text_Skill";
        public const string OkButton = "_UI_Dialog_Button_OK";
        public const string LevelUpVoiceName = "miku_voice_008";
        public const string LevelUpSoundName = "CardMix_LevelUp";
    }

    // 経験値バーの値を設定
    public void SetExpBarValue(float exp, float beginExp, float endExp)
    {
        if(expBarSlider != null == true)
        {
            // The helper maps exp within the beginExp to endExp range onto the slider value;
            // AnimateExpGauge uses the same helper for its final position.
            expBarSlider.value = Common.CalcUiSliderValue(exp, beginExp, endExp);
        }
    }
    // 現在経験値のテキストを表示
    public void ShowExpValueLabel()
    {
        // expValueObject is the ExpOnExpBar container cached in Init.
        expValueObject.SetActive(true);
    }
    // 現在経験値のテキストを非表示
    public void HideExpValueLabel()
    {
        expValueObject.SetActive(false);
    }
    // OKボタンのテキスト設定
    public void SetOkButtonLabelText(string text)
    {
        // okButtonLabel is the Label child of OkButton found in Init.
        okButtonLabel.text = text;
    }

    // リザルト演出スキップフラグを設定する
    public void SetShowResultSkipFlag(bool skip)
    {
        // Once true, every running animation coroutine stops waiting at its next check, and
        // pending label increments and the per-level sound are dropped. iTween scale tweens that
        // have already started still run to their end.
        isShowResultSkip = skip;
    }

    // after表示要素アニメーションの消去
    private void hideAnimateAfterLabel(UILabel arrowLabel, UILabel afterValueLabel)
    {
        // Only x is zeroed, keeping y and z, so each label collapses horizontally and the show
        // methods can later scale x back to 1. Call a Hide method before its matching Show, or the
        // scale is already 1 and no slide-in is seen.
        arrowLabel.transform.localScale = new Vector3(0f, arrowLabel.transform.localScale.y, arrowLabel.transform.localScale.z);
        afterValueLabel.transform.localScale = new Vector3(0f, afterValueLabel.transform.localScale.y, afterValueLabel.transform.localScale.z);
    }

    public void HideAnimateAfterAttLabel()
    {
        hideAnimateAfterLabel(arrowAttLabel, afterAttLabel);
    }

    public void HideAnimateAfterDefLabel()
    {
        hideAnimateAfterLabel(arrowDefLabel, afterDefLabel);
    }

    public void HideAnimateAfterHpLabel()
    {
        hideAnimateAfterLabel(arrowHpLabel, afterHpLabel);
    }

    public void HideAnimateAfterLevelLabel()
    {
        hideAnimateAfterLabel(arrowCardLevelLabel, afterCardLevelLabel);
    }

    // after表示要素アニメーションのスライドイン演出
    private void showAnimateSlideInLabel(UILabel arrowLabel, UILabel afterLabel, float delay)
    {
        // Arrow and value each take 0.8 s, and the value starts 0.7 s after the arrow. With delay
        // 0.5 the arrow grows from 0.5 s to 1.3 s and the value from 1.2 s to 2.0 s. These tweens
        // don't read the skip flag.
        iTween.ScaleTo(arrowLabel.gameObject, iTween.Hash("time", 0.8f, "delay", delay, "x", 1f));
        iTween.ScaleTo(afterLabel.gameObject, iTween.Hash("time", 0.8f, "delay", delay + 0.7f, "x", 1f));
    }

    public void ShowAnimateAfterAttLabel(float delay)
    {
        showAnimateSlideInLabel(arrowAttLabel, afterAttLabel, delay);
    }

    public void ShowAnimateAfterDefLabel(float delay)
    {
        showAnimateSlideInLabel(arrowDefLabel, afterDefLabel, delay);
    }

    public void ShowAnimateAfterHpLabel(float delay)
    {
        showAnimateSlideInLabel(arrowHpLabel, afterHpLabel, delay);
    }

    public void ShowAnimateAfterLevelLabel(float delay)
    {
        showAnimateSlideInLabel(arrowCardLevelLabel, afterCardLevelLabel, delay);
    }

    // ラベル点滅演出共通処理
    private IEnumerator animateScaleLabel(UILabel targetLabel, float delay, Action callBack)
    {
        // Three chained 0.2 s tweens: shrink to half size, grow to 1.5, settle at 1. Each starts,
        // through its delay, when the previous one ends, so with delay 0 the pulse lasts 0.6 s and
        // the wait below ends with it.
        if (isShowResultSkip == false)
        {
            iTween.ScaleTo(targetLabel.gameObject, iTween.Hash("time", 0.2f, "delay", delay, "x", 0.5f, "y", 0.5f));
            iTween.ScaleTo(targetLabel.gameObject, iTween.Hash("time", 0.2f, "delay", delay + 0.2f, "x", 1.5f, "y", 1.5f));
            iTween.ScaleTo(targetLabel.gameObject, iTween.Hash("time", 0.2f, "delay", delay + 0.2f + 0.2f, "x", 1f, "y", 1f));

            yield return new WaitForSeconds(delay + 0.2f + 0.2f + 0.2f);

        }
        // The flag is checked again after the wait, so a skip set during the pulse drops the
        // callback and the label keeps its old value. When the flag is already set on entry, no
        // tween runs and no callback fires.
        if (isShowResultSkip == false)
        {
            if (callBack != null)
            {
                callBack();
            }
        }
    }

    // 限界突破値の表示の点滅演出
    public IEnumerator StepAnimateScaleBoxLimitBreakLabel(float delay)
    {
        // The text is captured before the pulse so the loop below can detect the callback's
        // increment as a change of text.
        string beforeValue = boxLimitBreakValueLabel.text;
        var setCoroutine = animateScaleLabel(boxLimitBreakValueLabel, delay, stepBoxCardLimitBreakValue);
        // Runs as a separate coroutine so this one can end early on skip without waiting out the
        // full pulse.
        StartCoroutine(setCoroutine);

        // 演出スキップされるか
        while (isShowResultSkip == false &&
            beforeValue == boxLimitBreakValueLabel.text)
        {
            yield return null;
        }

        // Scale is forced to one on return, so callers get the label at normal size whether the
        // increment happened or skip ended the wait.
        boxLimitBreakValueLabel.transform.localScale = Vector3.one;
    }

    // レベル値の表示の点滅演出
    public IEnumerator StepAnimateScaleBoxLevelLabel(float delay)
    {
        string beforeValue = boxLevelValueLabel.text;
        // Same pattern as the limit-break pulse, with stepBoxCardLevelValue as the increment;
        // AnimateExpGauge waits on this once per level-up.
        var setCoroutine = animateScaleLabel(boxLevelValueLabel, delay, stepBoxCardLevelValue);
        StartCoroutine(setCoroutine);

        // 演出スキップされるか
        while (isShowResultSkip == false &&
            beforeValue == boxLevelValueLabel.text)
        {
            yield return null;
        }

        boxLevelValueLabel.transform.localScale = Vector3.one;
    }

    // 最大レベル値の表示の点滅演出
    public IEnumerator StepAnimateScaleBoxMaxLevelLabel(float delay)
    {
        string beforeValue = boxMaxLevelValueLabel.text;
        // Same pattern, incrementing the maximum by MaxLevelStepValue, so the loop ends when e.g.
        // "40" turns into "50".
        var setCoroutine = animateScaleLabel(boxMaxLevelValueLabel, delay, stepBoxCardMaxLevelValue);
        StartCoroutine(setCoroutine);

        // 演出スキップされるか
        while (isShowResultSkip == false &&
            beforeValue == boxMaxLevelValueLabel.text)
        {
            yield return null;
        }

        boxMaxLevelValueLabel.transform.localScale = Vector3.one;
    }

    // スキルレベルの表示の点滅演出
    public IEnumerator StepAnimateScaleSkillLevelLabel(float delay)
    {
        string beforeValue = skilllvLabel.text;
        // Same pattern for the skill level, which only changes while the label keeps its "LV."
        // format.
        var setCoroutine = animateScaleLabel(skilllvLabel, delay, stepSkillLevelValue);
        StartCoroutine(setCoroutine);

        // 演出スキップされるか
        while (isShowResultSkip == false &&
            beforeValue == skilllvLabel.text)
        {
            yield return null;
        }

        skilllvLabel.transform.localScale = Vector3.one;
    }

    // 経験値ゲージの表示の演出
    public IEnumerator AnimateExpGauge(int levelUpCount, float afterExp, float afterBeginExp, float afterEndExp)
    {
        // レベルアップする場合
        if (0 < levelUpCount)
        {
            // The voice plays once, before any filling, whenever levelUpCount is positive, and the
            // skip flag does not affect it.
            SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay(ResourceName.LevelUpVoiceName);
        }

        // レベルアップ繰り返し
        for (int i = 0; i < levelUpCount; ++i)
        {
            // 経験値ゲージを最大まで増やす
            while (isShowResultSkip == false && expBarSlider.value < 1f)
            {
                // From empty, a fill takes 20 steps of 0.05, with a 0.01 s wait after each.
                expBarSlider.value += 0.05f;
                // With skip set, this loop is passed over, and each remaining level-up pass also
                // returns at once from StepAnimateScaleBoxLevelLabel. The level label is then not
                // incremented, though the bar is still reset to 0 at the end of each pass.
                yield return new WaitForSeconds(0.01f);
            }

            // 演出スキップされていない場合のみ
            if (isShowResultSkip == false)
            {
                // レベルアップサウンド
                SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay(ResourceName.LevelUpSoundName);
            }

            // 現在カードレベル増やす
            yield return StartCoroutine(StepAnimateScaleBoxLevelLabel(0f));

            // 経験値ゲージ最小値
            expBarSlider.value = 0f;
        }

        // 経験値ゲージ最終値
        float endValue = Common.CalcUiSliderValue(afterExp, afterBeginExp, afterEndExp);
        // An endValue of 0 or less leaves the bar where the level-up passes left it, at 0 after
        // any pass or at its earlier value when there were none. Otherwise the bar climbs from its
        // current value: endValue 0.12 from 0 gives leftValue 0.12, then steps of 0.05, 0.05 and
        // 0.02, ending on 0.12.
        if (0f < endValue)
        {
            // 演出ステップ
            float stepValue = 0.05f;
            // 演出スキップもしくはゲージの値が終了値になるまで演出
            if (isShowResultSkip == false)
            {
                // 終了値までの残り
                float leftValue = endValue - expBarSlider.value;
                // 経験値ゲージが終了値になったら終了
                while (isShowResultSkip == false && expBarSlider.value < endValue)
                {
                    // A full 0.05 step is used while at least that much remains. After that the
                    // step is the remainder itself, and the last step sets the bar to endValue.
                    // The loop still stops once value reaches endValue, and the slider clamps any
                    // overshoot to 1.
                    stepValue = (leftValue < 0.05f ? leftValue : 0.05f);
                    leftValue -= stepValue;

                    // Only this assignment reaches endValue exactly. If skip stops the loop, or
                    // was set before it, the bar keeps its last value.
                    expBarSlider.value = (leftValue <= 0f ? endValue : expBarSlider.value + stepValue);
                    yield return new WaitForSeconds(0.01f);
                }
            }
        }
    }
}
