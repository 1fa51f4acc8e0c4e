/*
 * Shows the result screen after a card is strengthened. It compares a before copy and an after
 * copy of the card, plays an enhance effect, steps the limit break, max level, skill level and
 * level counters up one at a time, fills the experience gauge, and then reveals the final values.
 * ShowCardStrengthenResult stores both cards, the result type and the mode in static fields and
 * calls Init. Init runs InitView to cache the UI labels, fills them with the before values, hides
 * the after columns and starts the animateShowResult coroutine. That coroutine chains the stages
 * in order and ends in showResult, which writes the after values. A shared skip flag lets every
 * animation loop stop early, and the OK button either skips straight to showResult or, once the
 * result is shown, leaves the screen.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class CardLimitBreakResult : MonoBehaviour
{
    /// <summary>
    /// Screen to return to when OK is pressed in LimitBreak mode; Init overwrites any inspector
    /// value by looking up the scene object named "CardLimitBreak".
    /// </summary>
    public GameObject CardLimitBreakObj;
    /// <summary>
    /// Card image on this screen; Init sets it up from the before card, and afterResult swaps it to
    /// the after card when the card's Id changed.
    /// </summary>
    public CardSprite CardSprite;

    private MC_CardList mCardList;

    /// <summary>
    /// The four static fields are shared by every instance and are set only by
    /// ShowCardStrengthenResult, which must run before Init dereferences them.
    /// </summary>
    private static UserCard beforeResultCardData = null;
    private static UserCard afterResultCardData;

    /// <summary>
    /// Chooses which enhance effect prefab and which voice line animateShowResult plays.
    /// </summary>
    private static CardEnhanceResultType enhanceResultType;
    /// <summary>
    /// LimitBreak mode enables the counter stepping, the card change effect and the return to the
    /// limit break screen; in Mix mode OnOkButtonClick does nothing once the result is shown.
    /// </summary>
    private static CardStrengthenResultMode resultMode;

    /// <summary>
    /// False while the animation runs and true once showResult has run; OnOkButtonClick uses it to
    /// choose between skipping and leaving.
    /// </summary>
    private bool isShowResult;

    /// <summary>
    /// The two effect objects are created at runtime and parented under the Home layout, so they
    /// are tracked here to be destroyed later.
    /// </summary>
    private GameObject enhanceEffectObj;
    private GameObject limitBreakChangeEffectObj;
    /// <summary>
    /// Set by Init from the scene object "Front_Camera"; when it is not found, neither effect is
    /// created and the effect steps are passed over.
    /// </summary>
    private GameObject touchParticleCameraObj;

    // 各パラメーター系
    private Text beforeAttLabel;
    /// <summary>
    /// The before labels keep the starting stats, while the arrow and after labels are squashed to
    /// zero width until showResult slides them in.
    /// </summary>
    private Text beforeDefLabel;
    private Text beforeHpLabel;
    private Text beforeCardLevelLabel;

    private Text arrowAttLabel;
    private Text arrowDefLabel;
    private Text arrowHpLabel;
    private Text arrowCardLevelLabel;

    private Text afterAttLabel;
    private Text afterDefLabel;
    private Text afterHpLabel;
    private Text afterCardLevelLabel;

    /// <summary>
    /// The level box labels start at the before values, are stepped up during the animation, and
    /// are then overwritten with the after values by showResult.
    /// </summary>
    private Text boxLevelValueLabel;
    private Text boxMaxLevelValueLabel;
    private Text boxLimitBreakValueLabel;
    private Text boxLimitBreakMaxValueLabel;

    private Text skillDetailLabel;
    private Text skillNameLabel;
    private Text skilllvLabel;
    private Text expValueLabel;
    private Slider expBarSlider;
    private Text cardNameLabel;

    /// <summary>
    /// Parent of the exp value text; it is hidden during the animation and shown by showResult.
    /// </summary>
    private GameObject expValueObject;

    // 戻すボタン系
    private Text okButtonLabel;
    /// <summary>
    /// Reads "Skip" while the animation runs and the OK text once the result is shown.
    /// </summary>
    private Button okButton;

    // リザルト表示スキップ中かどうか
    private bool isShowResultSkip;

    /// <summary>
    /// Name of the asset bundle that supplies the sprites and effect prefabs.
    /// </summary>
    private const string UiAssetPath = "uiparts";

    /// <summary>
    /// Amount the max level rises per step. It is used both to count the steps (the max level gain
    /// divided by this) and to advance the box label.
    /// </summary>
    public const int MaxLevelStepValue = 10;

    /// <summary>
    /// Asset names in the bundle (a ".png" or ".prefab" suffix is appended on load) and sound
    /// effect names passed to MC_Sound.
    /// </summary>
    private struct ResourceName
    {
        public const string Background = "_UI_Background";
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

        public const string SmallEnhanceEffectName = "Effect_Enhance_S";
        public const string MediumEnhanceEffectName = "Effect_Enhance_M";
        public const string LargeEnhanceEffectName = "Effect_Enhance_L";

        public const string LimitBreakChangeEffectName = "LimitBreak_Change";
        public const string LimitBreakChangeSoundName = "LimitBreak_Change";
    }

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// ビュー関連を初期化.
    /// </summary>
    public void InitView()
    {
        // Every sprite and text setup below depends on the objects cached here, so InitView must
        // run before any Set method uses a label field.
        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiAssetPath);

        // Holds the sprite last loaded; the Def, Hp and Level frames reuse whatever it holds,
        // which is the status background loaded in the Att block.
        Sprite sprite = null;
        GameObject childObject;
        Text text;

        // 背景
        GameObject backgroundObject = gameObject.transform.Find("Background").gameObject;
        if (backgroundObject != null)
        {
            Image backgroundImage = backgroundObject.GetComponent<Image>();
            if (backgroundImage != null)
            {
                sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.Background));
                backgroundImage.sprite = sprite;
            }
        }

        // カード情報
        GameObject CardDataTextsObject = gameObject.transform.Find("CardDataTexts").gameObject;
        if (CardDataTextsObject != null)
        {
            // 背景
            Image CardDataTextsImage = CardDataTextsObject.GetComponent<Image>();
            if (CardDataTextsImage != null)
            {
                sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardDataBackground));
                CardDataTextsImage.sprite = sprite;
            }

            // 攻撃力
            GameObject CardDataAttObject = CardDataTextsObject.transform.Find("CardDataFrame_Att").gameObject;
            if (CardDataAttObject != null)
            {
                childObject = CardDataAttObject.transform.Find("Text").gameObject;
                if (childObject != null)
                {
                    text = childObject.GetComponent<Text>();
                    if (text != null)
                    {
                        // Static captions come from MC_CommonText by key, while the numeric labels
                        // are only cached here and filled in later by the Set methods.
                        text.text = Singleton<MC_CommonText>.getInstance.Get("Attack");
                    }
                }

                Image attImage = CardDataAttObject.GetComponent<Image>();
                if (attImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardDataStatusBackground));
                    attImage.sprite = sprite;
                }

                childObject = CardDataAttObject.transform.Find("BeforeValue").gameObject;
                if (childObject != null)
                {
                    beforeAttLabel = childObject.GetComponent<Text>();
                }

                childObject = CardDataAttObject.transform.Find("Arrow").gameObject;
                if (childObject != null)
                {
                    arrowAttLabel = childObject.GetComponent<Text>();
                    arrowAttLabel.text = "→";
                }

                childObject = CardDataAttObject.transform.Find("AfterValue").gameObject;
                if (childObject != null)
                {
                    afterAttLabel = childObject.GetComponent<Text>();
                }
            }

            // 防御力
            GameObject CardDataDefObject = CardDataTextsObject.transform.Find("CardDataFrame_Def").gameObject;
            if (CardDataDefObject != null)
            {
                childObject = CardDataDefObject.transform.Find("Text").gameObject;
                if (childObject != null)
                {
                    text = childObject.GetComponent<Text>();
                    if (text != null)
                    {
                        text.text = Singleton<MC_CommonText>.getInstance.Get("Def");
                    }
                }

                Image defImage = CardDataDefObject.GetComponent<Image>();
                if (defImage != null)
                {
                    // Reuses the status background sprite loaded for the Att frame instead of
                    // loading it again.
                    defImage.sprite = sprite;
                }

                childObject = CardDataDefObject.transform.Find("BeforeValue").gameObject;
                if (childObject != null)
                {
                    beforeDefLabel = childObject.GetComponent<Text>();
                }

                childObject = CardDataDefObject.transform.Find("Arrow").gameObject;
                if (childObject != null)
                {
                    arrowDefLabel = childObject.GetComponent<Text>();
                    arrowDefLabel.text = "→";
                }

                childObject = CardDataDefObject.transform.Find("AfterValue").gameObject;
                if (childObject != null)
                {
                    afterDefLabel = childObject.GetComponent<Text>();
                }
            }

            // 生命力
            GameObject CardDataHpObject = CardDataTextsObject.transform.Find("CardDataFrame_Hp").gameObject;
            if (CardDataHpObject != null)
            {
                childObject = CardDataHpObject.transform.Find("Text").gameObject;
                if (childObject != null)
                {
                    text = childObject.GetComponent<Text>();
                    if (text != null)
                    {
                        text.text = Singleton<MC_CommonText>.getInstance.Get("HP");
                    }
                }

                Image hpImage = CardDataHpObject.GetComponent<Image>();
                if (hpImage != null)
                {
                    hpImage.sprite = sprite;
                }

                childObject = CardDataHpObject.transform.Find("BeforeValue").gameObject;
                if (childObject != null)
                {
                    beforeHpLabel = childObject.GetComponent<Text>();
                }

                childObject = CardDataHpObject.transform.Find("Arrow").gameObject;
                if (childObject != null)
                {
                    arrowHpLabel = childObject.GetComponent<Text>();
                    arrowHpLabel.text = "→";
                }

                childObject = CardDataHpObject.transform.Find("AfterValue").gameObject;
                if (childObject != null)
                {
                    afterHpLabel = childObject.GetComponent<Text>();
                }
            }

            // レベル
            GameObject CardDataLevelObject = CardDataTextsObject.transform.Find("CardDataFrame_Level").gameObject;
            if (CardDataLevelObject != null)
            {
                childObject = CardDataLevelObject.transform.Find("Text").gameObject;
                if (childObject != null)
                {
                    text = childObject.GetComponent<Text>();
                    if (text != null)
                    {
                        text.text = Singleton<MC_CommonText>.getInstance.Get("Level");
                    }
                }

                Image levelImage = CardDataLevelObject.GetComponent<Image>();
                if (levelImage != null)
                {
                    levelImage.sprite = sprite;
                }

                childObject = CardDataLevelObject.transform.Find("BeforeValue").gameObject;
                if (childObject != null)
                {
                    beforeCardLevelLabel = childObject.GetComponent<Text>();
                }

                childObject = CardDataLevelObject.transform.Find("Arrow").gameObject;
                if (childObject != null)
                {
                    arrowCardLevelLabel = childObject.GetComponent<Text>();
                    if (arrowCardLevelLabel != null)
                    {
                        arrowCardLevelLabel.text = "→";
                    }
                }

                childObject = CardDataLevelObject.transform.Find("AfterValue").gameObject;
                if (childObject != null)
                {
                    afterCardLevelLabel = childObject.GetComponent<Text>();
                }
            }
        }

        // レベルボックス
        Transform CardLevelBoxObject = gameObject.transform.Find("CardLevelBox");
        if (CardLevelBoxObject != null)
        {
            Image backgroundImage = CardLevelBoxObject.GetComponent<Image>();
            if (backgroundImage != null)
            {
                sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardLevelBox));
                backgroundImage.sprite = sprite;
            }

            // 限界突破数
            Transform CardLimitBreakValueObject = CardLevelBoxObject.transform.Find("LimitBreakValueTexts");
            if (CardLimitBreakValueObject != null)
            {
                // Caches the current and maximum limit break labels; the "/" between them is fixed
                // text.
                childObject = CardLimitBreakValueObject.transform.Find("LimitBreakValue").gameObject;
                if (childObject != null)
                {
                    boxLimitBreakValueLabel = childObject.GetComponent<Text>();
                }

                childObject = CardLimitBreakValueObject.transform.Find("Separate").gameObject;
                if (childObject != null)
                {
                    text = childObject.GetComponent<Text>();
                    if (text != null)
                    {
                        text.text = "/";
                    }
                }

                childObject = CardLimitBreakValueObject.transform.Find("MaxLimitBreakValue").gameObject;
                if (childObject != null)
                {
                    boxLimitBreakMaxValueLabel = childObject.GetComponent<Text>();
                }
            }

            // レベル
            Transform CardLevelValueObject = CardLevelBoxObject.transform.Find("LevelValueTexts");
            if (CardLevelValueObject != null)
            {
                childObject = CardLevelValueObject.transform.Find("Text").gameObject;
                if (childObject != null)
                {
                    text = childObject.GetComponent<Text>();
                    if (text != null)
                    {
                        text.text = Singleton<MC_CommonText>.getInstance.Get("Level");
                    }
                }

                childObject = CardLevelValueObject.transform.Find("LevelValue").gameObject;
                if (childObject != null)
                {
                    boxLevelValueLabel = childObject.GetComponent<Text>();
                }

                childObject = CardLevelValueObject.transform.Find("Separate").gameObject;
                if (childObject != null)
                {
                    childObject.GetComponent<Text>().text = "/";
                }

                childObject = CardLevelValueObject.transform.Find("MaxLevelValue").gameObject;
                if (childObject != null)
                {
                    boxMaxLevelValueLabel = childObject.GetComponent<Text>();
                }
            }
        }

        // スキル
        Transform SkillTextsObject = gameObject.transform.Find("SkillTexts");
        if (SkillTextsObject != null)
        {
            Image backgroundImage = SkillTextsObject.GetComponent<Image>();
            if (backgroundImage != null)
            {
                sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardDataSkillBackground));
                backgroundImage.sprite = sprite;
            }

            childObject = SkillTextsObject.transform.Find("CardDetailFrame_Skill").gameObject;
            if (childObject != null)
            {
                Image skillImage = childObject.GetComponent<Image>();
                if (skillImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.SkillIcon));
                    skillImage.sprite = sprite;
                }
            }

            childObject = SkillTextsObject.transform.Find("CardDetail_SkillDetail").gameObject;
            if (childObject != null)
            {
                skillDetailLabel = childObject.GetComponent<Text>();
            }

            childObject = SkillTextsObject.transform.Find("CardDetail_SkillName").gameObject;
            if (childObject != null)
            {
                skillNameLabel = childObject.GetComponent<Text>();
            }

            childObject = SkillTextsObject.transform.Find("CardDetail_SkillLv").gameObject;
            if (childObject != null)
            {
                skilllvLabel = childObject.GetComponent<Text>();
            }
        }

        // 経験値系
        Transform ExpTextsObject = gameObject.transform.Find("ExpTexts");
        if (ExpTextsObject != null)
        {
            Transform ExpBarObject = ExpTextsObject.transform.Find("ExpBar");
            if (ExpBarObject != null)
            {
                // The slider is driven in the 0 to 1 range by AnimateExpGauge, which resets it
                // after each level up.
                expBarSlider = ExpBarObject.GetComponent<Slider>();

                childObject = ExpBarObject.transform.Find("Text").gameObject;
                if (childObject != null)
                {
                    text = childObject.GetComponent<Text>();
                    if (text != null)
                    {
                        text.text = Singleton<MC_CommonText>.getInstance.Get("ExpLabel");
                    }
                }

                // ゲージ背景
                childObject = ExpBarObject.transform.Find("Background").gameObject;
                if (childObject != null)
                {
                    Image expBarBackgroundImage = childObject.GetComponent<Image>();
                    if (expBarBackgroundImage != null)
                    {
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.ExpBarBackground));
                        expBarBackgroundImage.sprite = sprite;
                    }
                }

                // ゲージ前景
                childObject = ExpBarObject.transform.Find("Fill Area").transform.Find("Foreground").gameObject;
                if (childObject != null)
                {
                    Image foregroundImage = childObject.GetComponent<Image>();
                    if (foregroundImage != null)
                    {
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.ExpBarForeground));
                        foregroundImage.sprite = sprite;
                    }
                }

                // ゲージ土台
                childObject = ExpBarObject.transform.Find("MainBackground").gameObject;
                if (childObject != null)
                {
                    Image mainBackgroundImage = childObject.GetComponent<Image>();
                    if (mainBackgroundImage != null)
                    {
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.ExpBarMainBackground));
                        mainBackgroundImage.sprite = sprite;
                    }
                }
            }

            // The whole ExpOnExpBar object is cached, not just its text, so the exp value can be
            // hidden and shown as a group.
            expValueObject = ExpTextsObject.transform.Find("ExpOnExpBar").gameObject;
            if (expValueObject != null)
            {
                childObject = expValueObject.transform.Find("ExpValue").gameObject;
                if (childObject != null)
                {
                    expValueLabel = childObject.GetComponent<Text>();
                }
            }
        }

        // カード名
        childObject = gameObject.transform.Find("CardName").gameObject;
        if (childObject != null)
        {
            Image titleImage = childObject.GetComponent<Image>();
            if (titleImage != null)
            {
                sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardNameHeader));
                titleImage.sprite = sprite;
            }

            childObject = childObject.transform.Find("Text").gameObject;
            if (childObject != null)
            {
                cardNameLabel = childObject.GetComponent<Text>();
            }
        }

        // OKボタン
        childObject = gameObject.transform.Find("OkButton").gameObject;
        if (childObject != null)
        {
            okButton = childObject.GetComponent<Button>();

            Image okButtonImage = childObject.GetComponent<Image>();
            if (okButtonImage != null)
            {
                sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.OkButton));
                okButtonImage.sprite = sprite;
            }

            childObject = childObject.transform.Find("Text").gameObject;
            if (childObject != null)
            {
                okButtonLabel = childObject.GetComponent<Text>();
            }
        }

        // Clears the skip flag so that a fresh view starts with the animation loops able to run.
        isShowResultSkip = false;
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    public void Init()
    {
        // Objects are looked up by name in the whole scene; the limit break screen is kept so
        // OnOkButtonClick can bring it back.
        CardLimitBreakObj = GameObject.Find("CardLimitBreak");

        touchParticleCameraObj = GameObject.Find("Front_Camera");

        InitView();

        // Name, box values and skill start from the before card, while the stat rows get both
        // values so that the after values only need to be revealed later.
        SetName(beforeResultCardData.Name);
        SetBoxCardLimitBreakValue(beforeResultCardData.LimitBreakCount, beforeResultCardData.MaxLimitBreakCount);
        SetBoxCardLevelValue(beforeResultCardData.Level, beforeResultCardData.MaxLevel);
        SetAtt(beforeResultCardData.Attack, afterResultCardData.Attack);
        SetDef(beforeResultCardData.Defense, afterResultCardData.Defense);
        SetHp(beforeResultCardData.Hp, afterResultCardData.Hp);
        SetLevel(beforeResultCardData.Level, afterResultCardData.Level);
        SetSkill(beforeResultCardData);

        if (CardSprite != null)
        {
			// The card's AssetName must parse as an int; int.Parse throws otherwise and stops Init
			// before the animation starts.
			CardSprite.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, int.Parse(beforeResultCardData.AssetName));
            MC_Master.createAttributeIcon(
                (int)beforeResultCardData.Attribute, 
                "m", 
                CardSprite.gameObject, 
                SpriteAlignment.BottomLeft, 
                0.0f, 
                0.0f, 
                46.0f);
        }

        // The exp text already holds the after card's value but stays hidden until showResult
        // calls ShowExpValueLabel.
        SetExpText(GetExpText(afterResultCardData));
        SetExpBarValue(beforeResultCardData.Exp, beforeResultCardData.LevelBeginExp, beforeResultCardData.LevelEndExp);
        SetOkButtonLabelText(Singleton<MC_CommonText>.getInstance.Get("Skip"));

        // Puts the view in its animating state: the OK button reads "Skip", the exp text and the
        // four after columns are hidden, and skip is off, before the coroutine starts.
        isShowResult = false;
        HideExpValueLabel();
        HideAnimateAfterAttLabel();
        HideAnimateAfterDefLabel();
        HideAnimateAfterHpLabel();
        HideAnimateAfterLevelLabel();

        SetShowResultSkipFlag(false);

        StartCoroutine(animateShowResult());
    }

    /// <summary>
    /// カードレベルボックスの値を設定.
    /// </summary>
    public void SetBoxCardLevelValue(int level, int maxLevel)
    {
        boxLevelValueLabel.text = level.ToString();
        boxMaxLevelValueLabel.text = maxLevel.ToString();
    }

    /// <summary>
    /// カードレベルを１段階ずつ進める.
    /// </summary>
    private void stepBoxCardLevelValue()
    {
        // Parses the shown number and adds one, so the label is the running counter (for example
        // "14" becomes "15"); if the text does not parse, nothing changes.
        int currentValue = -1;
        if (int.TryParse(boxLevelValueLabel.text, out currentValue))
        {
            boxLevelValueLabel.text = (++currentValue).ToString();
        }
    }

    /// <summary>
    /// カード最大レベルを１段階ずつ進める.
    /// </summary>
    private void stepBoxCardMaxLevelValue()
    {
        int currentValue = -1;
        if (int.TryParse(boxMaxLevelValueLabel.text, out currentValue))
        {
            // Adds MaxLevelStepValue to the shown max level, for example "50" becomes "60".
            boxMaxLevelValueLabel.text = (currentValue + MaxLevelStepValue).ToString();
        }
    }

    /// <summary>
    /// 限界突破値を設定.
    /// </summary>
    public void SetBoxCardLimitBreakValue(int limitBreak, int maxLimitBreak)
    {
        boxLimitBreakValueLabel.text = limitBreak.ToString();
        boxLimitBreakMaxValueLabel.text = maxLimitBreak.ToString();
    }

    /// <summary>
    /// 限界突破値を１段階ずつ進める.
    /// </summary>
    private void stepBoxCardLimitBreakValue()
    {
        int currentValue = -1;
        if (int.TryParse(boxLimitBreakValueLabel.text, out currentValue))
        {
            // Same stepping as the level box: "1" becomes "2", and non-numeric text is left
            // unchanged.
            boxLimitBreakValueLabel.text = (++currentValue).ToString();
        }
    }

    /// <summary>
    /// 経験値テキストを設定.
    /// </summary>
    public void SetExpText(string text)
    {
        expValueLabel.text = text;
    }

    /// <summary>
    /// 攻撃力を設定.
    /// </summary>
    public void SetAtt(int beforeValue, int afterValue)
    {
        beforeAttLabel.text = beforeValue.ToString();
        afterAttLabel.text = afterValue.ToString();

        // 変更値に応じて直後の値の色を変える
        afterAttLabel.color = beforeValue == afterValue ? Color.black : Color.red;
    }

    /// <summary>
    /// 防御力を設定.
    /// </summary>
    public void SetDef(int beforeValue, int afterValue)
    {
        beforeDefLabel.text = beforeValue.ToString();
        afterDefLabel.text = afterValue.ToString();

        // 変更値に応じて直後の値の色を変える
        afterDefLabel.color = beforeValue == afterValue ? Color.black : Color.red;
    }

    /// <summary>
    /// 生命力を設定.
    /// </summary>
    public void SetHp(int beforeValue, int afterValue)
    {
        beforeHpLabel.text = beforeValue.ToString();
        afterHpLabel.text = afterValue.ToString();

        // 変更値に応じて直後の値の色を変える
        afterHpLabel.color = beforeValue == afterValue ? Color.black : Color.red;
    }

    /// <summary>
    /// レベルを設定.
    /// </summary>
    public void SetLevel(int beforeValue, int afterValue)
    {
        beforeCardLevelLabel.text = beforeValue.ToString();
        afterCardLevelLabel.text = afterValue.ToString();

        // 変更値に応じて直後の値の色を変える
        afterCardLevelLabel.color = beforeValue == afterValue ? Color.black : Color.red;
    }

    /// <summary>
    /// カード名を設定.
    /// </summary>
    public void SetName(string text)
    {
        cardNameLabel.text = text;
    }

    /// <summary>
    /// スキルを設定.
    /// </summary>
    public void SetSkill(UserCard cardData)
    {
        // An empty or null skill name hides the name, detail and level labels together.
        if (string.IsNullOrEmpty(cardData.SkillName))
        {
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

            // A skill level of -1 hides the level label but keeps the name and detail shown.
            if (cardData.SkillLevel == -1)
            {
                skilllvLabel.gameObject.SetActive(false);
            }
            else
            {
                skilllvLabel.gameObject.SetActive(true);
                // The "LV." prefix is what stepSkillLevelValue strips before parsing, so the two
                // must use the same prefix.
                skilllvLabel.text = "LV." + cardData.SkillLevel;
            }
        }
    }

    /// <summary>
    /// スキルレベルを１段階ずつ進める.
    /// </summary>
    private void stepSkillLevelValue()
    {
        int currentValue = -1;
        // Removes the "LV." prefix, parses the rest and writes it back one higher, for example
        // "LV.3" becomes "LV.4"; text that does not parse is left as it is.
        if (int.TryParse(skilllvLabel.text.Replace("LV.", string.Empty), out currentValue))
        {
            skilllvLabel.text = "LV." + (++currentValue).ToString();
        }
    }

    /// <summary>
    /// 経験値ゲージの値を設定.
    /// </summary>
    public void SetExpBarValue(float exp, float beginExp, float endExp)
    {
        if (expBarSlider != null)
        {
        }
    }

    /// <summary>
    /// 経験値ゲージの値表示.
    /// </summary>
    public void ShowExpValueLabel()
    {
        expValueObject.SetActive(true);
    }

    /// <summary>
    /// 経験値ゲージの値非表示.
    /// </summary>
    public void HideExpValueLabel()
    {
        expValueObject.SetActive(false);
    }

    /// <summary>
    /// OKボタンのラベル文を設定.
    /// </summary>
    public void SetOkButtonLabelText(string text)
    {
        okButtonLabel.text = text;
    }

    /// <summary>
    /// リザルト演出のスキップ状態を設定.
    /// </summary>
    public void SetShowResultSkipFlag(bool skip)
    {
        isShowResultSkip = skip;
    }

    /// <summary>
    /// OKボタンのアクティブ設定.
    /// </summary>
    public void SetOkButtonEnable(bool enable)
    {
        okButton.interactable = enable;
    }

    /// <summary>
    /// ラベルの矢印付き変更表示を隠す.
    /// </summary>
    private void hideAnimateAfterLabel(Text arrowLabel, Text afterValueLabel)
    {
        // Only the x scale is set to zero, keeping y and z, so the label collapses sideways;
        // showAnimateSlideInLabel later scales x back to 1.
        arrowLabel.transform.localScale = new Vector3(0f, arrowLabel.transform.localScale.y, arrowLabel.transform.localScale.z);
        afterValueLabel.transform.localScale = new Vector3(0f, afterValueLabel.transform.localScale.y, afterValueLabel.transform.localScale.z);
    }

    /// <summary>
    /// 攻撃力の矢印付き変更表示を隠す.
    /// </summary>
    public void HideAnimateAfterAttLabel()
    {
        hideAnimateAfterLabel(arrowAttLabel, afterAttLabel);
    }

    /// <summary>
    /// 防御力の矢印付き変更表示を隠す.
    /// </summary>
    public void HideAnimateAfterDefLabel()
    {
        hideAnimateAfterLabel(arrowDefLabel, afterDefLabel);
    }

    /// <summary>
    /// 生命力の矢印付き変更表示を隠す.
    /// </summary>
    public void HideAnimateAfterHpLabel()
    {
        hideAnimateAfterLabel(arrowHpLabel, afterHpLabel);
    }

    /// <summary>
    /// カードレベルの矢印付き変更表示を隠す.
    /// </summary>
    public void HideAnimateAfterLevelLabel()
    {
        hideAnimateAfterLabel(arrowCardLevelLabel, afterCardLevelLabel);
    }

    /// <summary>
    /// ラベルの矢印付き変更表示をスライドインさせる.
    /// </summary>
    private void showAnimateSlideInLabel(Text arrowLabel, Text afterLabel, float delay)
    {
        // The arrow widens over 0.8 s after the given delay, and the value starts 0.7 s later, so
        // the arrow reaches full width just before the number finishes.
        iTween.ScaleTo(arrowLabel.gameObject,
            iTween.Hash("time", 0.8f, "delay", delay, "x", 1f));
        iTween.ScaleTo(afterLabel.gameObject,
            iTween.Hash("time", 0.8f, "delay", delay + 0.7f, "x", 1f));
    }

    /// <summary>
    /// 攻撃力の矢印付き変更表示をスライドインさせる.
    /// </summary>
    public void ShowAnimateAfterAttLabel(float delay)
    {
        showAnimateSlideInLabel(arrowAttLabel, afterAttLabel, delay);
    }

    /// <summary>
    /// 防御力の矢印付き変更表示をスライドインさせる.
    /// </summary>
    public void ShowAnimateAfterDefLabel(float delay)
    {
        showAnimateSlideInLabel(arrowDefLabel, afterDefLabel, delay);
    }

    /// <summary>
    /// 生命力の矢印付き変更表示をスライドインさせる.
    /// </summary>
    public void ShowAnimateAfterHpLabel(float delay)
    {
        showAnimateSlideInLabel(arrowHpLabel, afterHpLabel, delay);
    }

    /// <summary>
    /// カードレベルの矢印付き変更表示をスライドインさせる.
    /// </summary>
    public void ShowAnimateAfterLevelLabel(float delay)
    {
        showAnimateSlideInLabel(arrowCardLevelLabel, afterCardLevelLabel, delay);
    }

    /// <summary>
    /// ラベルをスケール演出する.
    /// </summary>
    private IEnumerator animateScaleLabel(Text targetLabel, float delay, Action callBack)
    {
        // Queues three iTween scale tweens of 0.2 s each, chained by delay: shrink to 0.5, grow to
        // 1.5, settle at 1.0. The coroutine then waits the full delay + 0.6 s before going on.
        if (isShowResultSkip == false)
        {
            iTween.ScaleTo(targetLabel.gameObject,
                iTween.Hash("time", 0.2f, "delay", delay, "x", 0.5f, "y", 0.5f));

            iTween.ScaleTo(targetLabel.gameObject,
                iTween.Hash("time", 0.2f, "delay", delay + 0.2f, "x", 1.5f, "y", 1.5f));

            iTween.ScaleTo(targetLabel.gameObject,
                iTween.Hash("time", 0.2f, "delay", delay + 0.2f + 0.2f, "x", 1.0f, "y", 1.0f));

            yield return new WaitForSeconds(delay + 0.2f + 0.2f + 0.2f);
        }

        // The callback that advances the label runs only when no skip was requested, either before
        // the tweens or during the wait.
        if (isShowResultSkip == false && callBack != null)
        {
            callBack();
        }
    }

    /// <summary>
    /// 限界突破ボックスをスケール演出する.
    /// </summary>
    public IEnumerator StepAnimateScaleBoxLimitBreakLabel(float delay)
    {
        // Saves the shown text, starts the scale tween with the step callback, and polls each
        // frame until the text changes or skip is set. If the callback cannot parse the text, the
        // text never changes and only skip ends the wait.
        string beforeValue = boxLimitBreakValueLabel.text;

        StartCoroutine(animateScaleLabel(
            boxLimitBreakValueLabel, delay, new Action(stepBoxCardLimitBreakValue)));

        while (isShowResultSkip == false && beforeValue == boxLimitBreakValueLabel.text)
        {
            yield return null;
        }

        // Scale is reset to one so that a tween cut short by a skip does not leave the label
        // resized.
        boxLimitBreakValueLabel.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// カードレベルボックスをスケール演出する.
    /// </summary>
    public IEnumerator StepAnimateScaleBoxLevelLabel(float delay)
    {
        // Same wait on a text change as the limit break box; AnimateExpGauge waits on this once
        // for each level gained.
        string beforeValue = boxLevelValueLabel.text;

        StartCoroutine(animateScaleLabel(
            boxLevelValueLabel, delay, new Action(stepBoxCardLevelValue)));

        while (isShowResultSkip == false && beforeValue == boxLevelValueLabel.text)
        {
            yield return null;
        }

        boxLevelValueLabel.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// カード最大レベルボックスをスケール演出する.
    /// </summary>
    public IEnumerator StepAnimateScaleBoxMaxLevelLabel(float delay)
    {
        // Started by animateShowResult without waiting, so several max level steps run alongside
        // the limit break steps.
        string beforeValue = boxMaxLevelValueLabel.text;

        StartCoroutine(animateScaleLabel(
            boxMaxLevelValueLabel, delay, new Action(stepBoxCardMaxLevelValue)));

        while (isShowResultSkip == false && beforeValue == boxMaxLevelValueLabel.text)
        {
            yield return null;
        }

        boxMaxLevelValueLabel.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// スキルレベルをスケール演出する.
    /// </summary>
    public IEnumerator StepAnimateScaleSkillLevelLabel(float delay)
    {
        // Also started without waiting, in parallel with the limit break step of the same round.
        string beforeValue = skilllvLabel.text;

        StartCoroutine(animateScaleLabel(
            skilllvLabel, delay, new Action(stepSkillLevelValue)));

        while (isShowResultSkip == false && beforeValue == skilllvLabel.text)
        {
            yield return null;
        }

        skilllvLabel.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 経験値ゲージの値を演出.
    /// </summary>
    public IEnumerator AnimateExpGauge(int levelUpCount, float afterExp, float afterBeginExp, float afterEndExp)
    {
        // The voice plays once in total when at least one level was gained, not once per level.
        if (levelUpCount > 0)
        {
            Singleton<MC_Sound>.getInstance.loadPlaySE(ResourceName.LevelUpVoiceName);
        }

        // For each level gained, the bar fills in 0.05 steps every 0.01 s (about 20 steps from
        // empty), the level up sound plays, the level box advances by one, and the bar resets to
        // zero.
        for (int i = 0; i < levelUpCount; i++)
        {
            // 最大値（1）に到達させる
            while (isShowResultSkip == false && expBarSlider.value < 1f)
            {
                expBarSlider.value += 0.05f;
                yield return new WaitForSeconds(0.01f);
            }

            if (isShowResultSkip == false)
            {
                Singleton<MC_Sound>.getInstance.loadPlaySE(ResourceName.LevelUpSoundName);
            }

            // Waiting here keeps the bar from resetting before the level box has advanced.
            yield return StartCoroutine(StepAnimateScaleBoxLevelLabel(0f));

            // 0に戻す
            expBarSlider.value = 0f;
        }

        // カード合成での変化経験値に到達させる
        float endValue = CalcUiSliderValue(afterExp, afterBeginExp, afterEndExp);
        if (endValue > 0f)
        {
            float stepValue = 0.05f;
            // The remainder is measured from the bar's current value. For example, with the bar at
            // 0 and endValue 0.12, the steps go 0.05, 0.05 and then 0.02, and the last step sets
            // the bar to 0.12.
            float leftValue = endValue - expBarSlider.value;

            while (isShowResultSkip == false && expBarSlider.value < endValue)
            {
                // The step is 0.05 while at least 0.05 is left. When less is left, the step is the
                // remainder itself, and the last step sets the bar to endValue.
                stepValue = leftValue >= 0.05f ? 0.05f : leftValue;
                leftValue -= stepValue;
                expBarSlider.value = leftValue <= 0f ? endValue : expBarSlider.value + stepValue;
                yield return new WaitForSeconds(0.01f);
            }
        }
    }

    private void setEnhanceEffect()
    {
        // Home is found among this object's parents; its goLayout becomes the parent of the
        // effect.
        Home homeScript = GetComponentInParent<Home>();

        if (touchParticleCameraObj != null)
        {
            string effectName = string.Empty;
            // Maps Large, Medium and Small to the matching prefab; any other value leaves the name
            // empty.
            switch (enhanceResultType)
            {
                case CardEnhanceResultType.Large:
                    effectName = ResourceName.LargeEnhanceEffectName;
                    break;
                case CardEnhanceResultType.Medium:
                    effectName = ResourceName.MediumEnhanceEffectName;
                    break;
                case CardEnhanceResultType.Small:
                    effectName = ResourceName.SmallEnhanceEffectName;
                    break;
            }

            AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiAssetPath);
            GameObject effect = assetBundle.LoadAsset<GameObject>(string.Format("{0}.prefab", effectName));

            enhanceEffectObj = Instantiate(effect) as GameObject;

            // The callback puts every renderer in the effect on the "FG" sorting layer.
            MC_Master.setMaterial_Shader(enhanceEffectObj, 9, go => 
            {
                if(go.GetComponent<Renderer>())
                {
                    go.GetComponent<Renderer>().sortingLayerName = "FG";
                }

                return true;
            });

            enhanceEffectObj.transform.SetParent(homeScript.goLayout.transform);
            // The effect is created inactive; animateShowResult positions and shows it.
            enhanceEffectObj.SetActive(false);
        }
    }

    private void setLimitBreakChangeEffect()
    {
        Home homeScript = GetComponentInParent<Home>();

        if (touchParticleCameraObj != null)
        {
            AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiAssetPath);
            GameObject effect = assetBundle.LoadAsset<GameObject>(string.Format("{0}.prefab", ResourceName.LimitBreakChangeEffectName));

            // Built the same way as the enhance effect: loaded from the UI bundle, put on the "FG"
            // sorting layer, parented under the Home layout and left inactive until afterResult
            // shows it.
            limitBreakChangeEffectObj = Instantiate(effect) as GameObject;

            MC_Master.setMaterial_Shader(limitBreakChangeEffectObj, 9, go =>
            {
                if (go.GetComponent<Renderer>())
                {
                    go.GetComponent<Renderer>().sortingLayerName = "FG";
                }

                return true;
            });

            limitBreakChangeEffectObj.transform.SetParent(homeScript.goLayout.transform);
            limitBreakChangeEffectObj.SetActive(false);
        }
    }

    /// <summary>
    /// リザルト表示.
    /// </summary>
    private IEnumerator animateShowResult()
    {
        // After a 0.5 s pause, the enhance effect is placed on the card image, shown for 3 s with
        // a voice line (the plain success voice for Small, the great success voice otherwise) and
        // then destroyed.
        setEnhanceEffect();
        yield return new WaitForSeconds(0.5f);

        if (enhanceEffectObj != null)
        {
            if (enhanceResultType == CardEnhanceResultType.Small)
            {
                Singleton<MC_Sound>.getInstance.loadPlayCharaSE("vo_synthesis_success");
            }
            else
            {
                Singleton<MC_Sound>.getInstance.loadPlayCharaSE("vo_synthesis_great_success");
            }

            enhanceEffectObj.transform.localPosition = transform.Find("CardGraphicSprite").localPosition;
            enhanceEffectObj.SetActive(true);

            yield return new WaitForSeconds(3f);

            Destroy(enhanceEffectObj);
        }

        // The counter stepping happens only in LimitBreak mode; Mix goes straight to the exp
        // gauge.
        if (resultMode == CardStrengthenResultMode.LimitBreak)
        {
            // 限界突破数、最大レベル、スキルレベルの上昇回数を計算
            int limitBreakCount = afterResultCardData.LimitBreakCount - beforeResultCardData.LimitBreakCount;
            // Integer division gives the number of steps: a max level going from 50 to 70 gives 2
            // steps.
            int maxLevelCount = (afterResultCardData.MaxLevel - beforeResultCardData.MaxLevel) / MaxLevelStepValue;
            int skillLevelCount = afterResultCardData.SkillLevel - beforeResultCardData.SkillLevel;

            // 大きい回数演出するまで演出
            for (int i = 0; i < limitBreakCount || i < maxLevelCount || i < skillLevelCount; i++)
            {
                if (i < maxLevelCount)
                {
                    StartCoroutine(StepAnimateScaleBoxMaxLevelLabel(0f));
                }

                if (i < skillLevelCount)
                {
                    StartCoroutine(StepAnimateScaleSkillLevelLabel(0f));
                }

                // ゲージ変化より前に終了しないように限界突破数の演出を待機
                if (i < limitBreakCount)
                {
                    yield return StartCoroutine(StepAnimateScaleBoxLimitBreakLabel(0f));
                }
            }
        }

        // The level difference gives the number of full gauge fills, and the after card's exp sets
        // where the bar stops.
        yield return StartCoroutine(AnimateExpGauge(
            afterResultCardData.Level - beforeResultCardData.Level,
            afterResultCardData.Exp,
            afterResultCardData.LevelBeginExp,
            afterResultCardData.LevelEndExp));

        // Reached only when nothing stopped the coroutine; a skip calls showResult directly from
        // OnOkButtonClick.
        showResult();
    }

    /// <summary>
    /// リザルト表示.
    /// </summary>
    private void showResult()
    {
        // Writes the after values directly, so any counters left partly stepped by a skip are
        // corrected here.
        SetExpBarValue(afterResultCardData.Exp,afterResultCardData.LevelBeginExp,afterResultCardData.LevelEndExp);
        ShowExpValueLabel();
        SetBoxCardLimitBreakValue(afterResultCardData.LimitBreakCount, afterResultCardData.MaxLimitBreakCount);
        SetBoxCardLevelValue(afterResultCardData.Level, afterResultCardData.MaxLevel);
        // The four after columns slide in 0.1 s apart, from Att down to Level.
        ShowAnimateAfterAttLabel(0f);
        ShowAnimateAfterDefLabel(0.1f);
        ShowAnimateAfterHpLabel(0.2f);
        ShowAnimateAfterLevelLabel(0.3f);
        SetSkill(afterResultCardData);
        // Started before isShowResult is set, so afterResult runs alongside the result that is now
        // shown.
        StartCoroutine(afterResult());

        isShowResult = true;
        SetOkButtonLabelText(Singleton<MC_CommonText>.getInstance.Get("OkButtonText"));
    }

    private IEnumerator afterResult()
    {
        // Runs only when a limit break produced a card with a different Id; otherwise the screen
        // keeps the before card's image and name.
        if (resultMode == CardStrengthenResultMode.LimitBreak && beforeResultCardData.Id != afterResultCardData.Id)
        {
            SetOkButtonEnable(true);
            setLimitBreakChangeEffect();

            if (limitBreakChangeEffectObj != null)
            {
                limitBreakChangeEffectObj.SetActive(true);

                Singleton<MC_Sound>.getInstance.loadPlaySE(ResourceName.LimitBreakChangeSoundName);

                // The card image is hidden 0.5 s into the effect, and 1.2 s later it is swapped to
                // the after card and shown again at medium size.
                yield return new WaitForSeconds(0.5f);
                CardSprite.gameObject.SetActive(false);
                yield return new WaitForSeconds(1.2f);

                CardSprite.SwitchCardData();
                CardSprite.gameObject.SetActive(true);
                CardSprite.CardSize = MC_Def.CardSpriteSize.Medium;
                CardSprite.PresetCardData(afterResultCardData);

                // Waits until CardSprite reports that the new card data is ready before changing
                // the name.
                while (CardSprite.IsPresetReady == false)
                {
                    yield return null;
                }
            }

            // The name switches to the after card even when no change effect could be created.
            SetName(afterResultCardData.Name);
            SetOkButtonEnable(true);
        }
    }

    private void OnDestroy()
    {
        // The effects are parented under the Home layout and not under this object, so any that
        // still exist are destroyed here.
        if (enhanceEffectObj != null) Destroy(enhanceEffectObj);
        if (limitBreakChangeEffectObj != null) Destroy(limitBreakChangeEffectObj);
    }

    /// <summary>
    /// リザルト演出開始.
    /// </summary>
    public void ShowCardStrengthenResult(UserCard beforeCardData, UserCard afterCardData, CardEnhanceResultType type, CardStrengthenResultMode mode)
    {
        // The static fields must be set before Init runs, because Init and every later stage read
        // them.
        beforeResultCardData = beforeCardData;
        afterResultCardData = afterCardData;
        enhanceResultType = type;
        resultMode = mode;

        Init();
    }

    /// <summary>
    /// 戻すボタンを押した.
    /// </summary>
    public void OnOkButtonClick()
    {
        // The same button does two jobs: while the animation runs it skips it, and once the result
        // is shown it leaves the screen.
        if (isShowResult)
        {
            switch (resultMode)
            {
                case CardStrengthenResultMode.LimitBreak:
                    // Brings the limit break screen back, moves it to the origin over 0.2 s, calls
                    // its Init again, and then destroys this result screen.
                    CardLimitBreakObj.SetActive(true);
                    iTween.MoveTo(CardLimitBreakObj, new Vector3(0, 0, 0), 0.2f);
                    CardLimitBreakObj.GetComponent<CardLimitBreak>().Init();
                    Destroy(gameObject);
                    break;
                case CardStrengthenResultMode.Mix:
                    break;
            }
        }
        else
        {
            // The flag is set first, then all coroutines on this object are stopped and the
            // enhance effect is removed. showResult then jumps to the final state and starts
            // afterResult again.
            SetShowResultSkipFlag(true);

            StopAllCoroutines();

            if (enhanceEffectObj != null)
            {
                enhanceEffectObj.SetActive(false);
                Destroy(enhanceEffectObj);
            }

            showResult();
        }
    }

    /// <summary>
    /// Unity提供のExpBarでは、最大値までしか変化させる事が出来ないため、
    /// 経験値ゲージをレベルごとにリセットして変化させるのに必要な値の計算を行う.
    /// </summary>
    public float CalcUiSliderValue(float nowValue, float startValue, float endValue)
    {
        // Gives the progress within the level as a fraction. For example, exp 150 in a level
        // running from 100 to 300 gives 50 / 200 = 0.25. When exp is at or below the start, the
        // raw difference (zero or negative) is returned undivided.
        float progress = nowValue - startValue;
        if (progress > 0)
        {
            progress = progress / (endValue - startValue);
        }

        return progress;
    }

    /// <summary>
    /// 表示対象カードの経験値テキストを取得.
    /// 「100/2000」「MAX」など
    /// </summary>
    public string GetExpText(UserCard cardData)
    {
        string expText = string.Empty;

        if (cardData != null)
        {
            // A card at its max level shows the ExpMax text instead of numbers; a null card gives
            // an empty string.
            if (cardData.Level == cardData.MaxLevel)
            {
                expText = Singleton<MC_CommonText>.getInstance.Get("ExpMax");
            }
            else
            {
                // Shows the raw exp against the exp needed for the next level, for example
                // "100/2000".
                expText = cardData.Exp.ToString() + "/" + cardData.LevelEndExp.ToString();
            }
        }

        return expText;
    }
}
