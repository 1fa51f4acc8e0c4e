/*
 * Shows the result of powering up a card: it binds sprites and text labels from a UI asset bundle,
 * fills them with the card's stats before and after, and animates the change. A caller passes both
 * card snapshots, an effect type and a mode to ShowCardMixResult, which stores them in static
 * fields and calls Init. Init runs InitView to find the labels, writes the before values, hides
 * the arrow and after-value labels, and starts a coroutine that calls showResult at the end of the
 * frame. showResult writes the after values, slides the hidden labels in and starts afterResult,
 * which plays a card-swap effect in Power mode when the card Id changed. The OK button skips the
 * animation while the result is still pending; once the result is shown, it returns to the
 * CardPower page and destroys this one.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CardPowerResult : PageBase
{
    /// <summary>
    /// Found by name in Init. OnOkButtonClick reactivates it, moves it back to the origin and calls
    /// its CardPower.Init before destroying this page.
    /// </summary>
    public GameObject CardPowerObj;
    /// <summary>
    /// Card image shown beside the stats. Init sets it up from the before card and skips it when it
    /// is unassigned. afterResult may preset it with the after card and switch to that card.
    /// </summary>
    public CardSprite CardSprite;

    private MC_CardList mCardList;

    // 結果表示するカードの入力良き情報保持
    private static UserCard beforeResultCardData;
    /// <summary>
    /// Both snapshots are written by ShowCardMixResult and read by Init, showResult and
    /// afterResult. Because they are static, every instance of this page shares them, and they stay
    /// set after the page is destroyed.
    /// </summary>
    private static UserCard afterResultCardData;
    // カード強化演出表示用のパラメータ
    private static CardEnhanceResultType enhanceResultType;

    // 結果を表示済みかどうか
    private bool isShowResult;
    // カード強化演出用のエフェクトインスタンス保持
    private GameObject enhanceEffectObj;
    // ぼーん演出用のエフェクトインスタンス保持
    private GameObject powerChangeEffectObj;

    /// <summary>
    /// Looked up by name in Init. When it is not found, neither effect setup method creates
    /// anything.
    /// </summary>
    private GameObject touchParticleCameraObj;

    // 結果表示項目ラベルそれぞれの参照一覧（resultMode参照）
    private Text beforeAttLabel;
    private Text beforeDefLabel;
    private Text beforeHpLabel;
    private Text beforeCardLevelLabel;
    //--矢印部分
    private Text arrowAttLabel;
    private Text arrowDefLabel;
    private Text arrowHpLabel;
    private Text arrowCardLevelLabel;
    //--変化後の後値部分
    private Text afterAttLabel;
    private Text afterDefLabel;
    private Text afterHpLabel;
    private Text afterCardLevelLabel;
    // ボックス内経験値
    private Text boxLevelValueLabel;
    private Text boxMaxLevelValueLabel;
    //--限界突破部分
    private Text boxMixValueLabel;
    private Text boxMixMaxValueLabel;
    // スキル説明テキスト
    private Text skillDetailLabel;
    // スキル名テキスト
    private Text skillNameLabel;
    // スキルレベルテキスト
    private Text skilllvLabel;
    // この文字列はスキルあり無しに関わらず表示する
    private Text expValueLabel;
    // 経験値プログレスバー
    private Slider expBarSlider;
    // 名前テキスト
    private Text cardNameLabel;
    // expBar上のexp
    private GameObject expValueObject;
    // okボタンテキスト
    private Text okButtonLabel;
    // okボタン
    private Button okButton;

    // ok（スキップボタン）を押して表示スキップされたかどうか
    private bool isShowResultSkip = false;

    private void Start()
    {

    }

    private void Update()
    { 
   
    }

    /// <summary>
    /// おおまかなUIの初期化を行う
    /// </summary>
    public void InitView()
    {
        // Every sprite in this method comes from this one bundle and is loaded by a ResourceName
        // constant plus ".png". InitView must run before any Set method, because it fills the
        // label fields that those methods write to.
        AssetBundle uiAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiAssetPath);

        // Reused across all sections, so it always holds the sprite loaded most recently. The Def,
        // Hp and Level frames below depend on this.
        Sprite sprite = null;

        #region Background

        // 背景
        GameObject background = base.gameObject.transform.Find("Background").gameObject;
        if(background != null)
        {
            Image backgroundImage = background.GetComponent<Image>();
            if(backgroundImage != null)
            {
                sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.Background));
                backgroundImage.sprite = sprite;
            }
        }
        #endregion

        #region CardData & CardDataTexts

        // Stat table with one row each for Attack, Def, Hp and Level, bound in that order. Each
        // row has a caption Text plus BeforeValue, Arrow and AfterValue children.
        GameObject cardDataTexts = base.gameObject.transform.Find("CardDataTexts").gameObject;
        if(cardDataTexts != null)
        {
            Image cardDataTextBackground = cardDataTexts.GetComponent<Image>();
            if(cardDataTextBackground != null)
            {
                sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardDataBackground));
                cardDataTextBackground.sprite = sprite;
            }

            #region Attack

            // The Text components of BeforeValue, Arrow and AfterValue are kept in fields so the
            // Set, Hide and Show methods can reach them later without searching again.
            GameObject statusFrame = cardDataTexts.transform.Find("CardDataFrame_Att").gameObject;
            if(statusFrame != null)
            {
                GameObject child;

                child = statusFrame.transform.Find("Text").gameObject;
                if(child != null)
                {
                    Text labelText = child.GetComponent<Text>();
                    if(labelText != null)
                    {
                        // Captions come from the common text table by key, so the displayed
                        // wording is set in that table, not here.
                        labelText.text = Singleton<MC_CommonText>.getInstance.Get("Attack");
                    }
                }

                Image frameImage = statusFrame.GetComponent<Image>();
                if(frameImage != null)
                {
                    sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardDataStatusBackground));
                    frameImage.sprite = sprite;
                }

                child = statusFrame.transform.Find("BeforeValue").gameObject;
                if(child != null)
                {
                    beforeAttLabel = child.GetComponent<Text>();
                }
                child = statusFrame.transform.Find("Arrow").gameObject;
                if(child != null)
                {
                    arrowAttLabel = child.GetComponent<Text>();
                    // The arrow glyph is fixed here. After this, its visibility is controlled only
                    // through its x scale.
                    arrowAttLabel.text = "→";
                }

                child = statusFrame.transform.Find("AfterValue").gameObject;
                if(child != null)
                {
                    afterAttLabel = child.GetComponent<Text>();
                }
            }

            #endregion

            #region Def

            statusFrame = cardDataTexts.transform.Find("CardDataFrame_Def").gameObject;
            if(statusFrame != null)
            {
                GameObject child;

                child = statusFrame.transform.Find("Text").gameObject;
                if(child != null)
                {
                    Text labelText = child.GetComponent<Text>();
                    if(labelText != null)
                    {
                        labelText.text = Singleton<MC_CommonText>.getInstance.Get("Def");
                    }
                }

                // ステータス1枚絵を当てる
                Image frameImage = statusFrame.GetComponent<Image>();
                if(frameImage != null)
                {
                    // Nothing is loaded here: sprite still holds the status background loaded in
                    // the Attack block, as long as that block found its Image. Moving the Attack
                    // region, or adding another load between the two blocks, would change this
                    // frame's art.
                    frameImage.sprite = sprite;
                }

                child = statusFrame.transform.Find("BeforeValue").gameObject;
                if(child != null)
                {
                    beforeDefLabel = child.GetComponent<Text>();
                }
                child = statusFrame.transform.Find("Arrow").gameObject;
                if(child != null)
                {
                    arrowDefLabel = child.GetComponent<Text>();
                    arrowDefLabel.text = "→";
                }
                child = statusFrame.transform.Find("AfterValue").gameObject;
                if(child != null)
                {
                    afterDefLabel = child.GetComponent<Text>();
                }
            }

            #endregion

            #region Hp

            statusFrame = cardDataTexts.transform.Find("CardDataFrame_Hp").gameObject;
            if(statusFrame != null)
            {
                GameObject child;

                child = statusFrame.transform.Find("Text").gameObject;
                if(child != null)
                {
                    Text labelText = child.GetComponent<Text>();
                    if(labelText != null)
                    {
                        labelText.text = Singleton<MC_CommonText>.getInstance.Get("HP");
                    }
                }

                // ステータス1枚絵を当てる
                Image frameImage = statusFrame.GetComponent<Image>();
                if(frameImage != null)
                {
                    // Uses the same reused status sprite as the Def row.
                    frameImage.sprite = sprite;
                }

                child = statusFrame.transform.Find("BeforeValue").gameObject;
                if(child != null)
                {
                    beforeHpLabel = child.GetComponent<Text>();
                }
                child = statusFrame.transform.Find("Arrow").gameObject;
                if(child != null)
                {
                    arrowHpLabel = child.GetComponent<Text>();
                    arrowHpLabel.text = "→";
                }
                child = statusFrame.transform.Find("AfterValue").gameObject;
                if(child != null)
                {
                    afterHpLabel = child.GetComponent<Text>();
                }
            }

            #endregion

            #region Level

            statusFrame = cardDataTexts.transform.Find("CardDataFrame_Level").gameObject;
            if(statusFrame != null)
            {
                GameObject child;

                child = statusFrame.transform.Find("Text").gameObject;
                if(child != null)
                {
                    Text labelText = child.GetComponent<Text>();
                    if(labelText != null)
                    {
                        labelText.text = Singleton<MC_CommonText>.getInstance.Get("Level");
                    }
                }

                // ステータス1枚絵を当てる
                Image frameImage = statusFrame.GetComponent<Image>();
                if(frameImage != null)
                {
                    // Uses the same reused status sprite as the Def and Hp rows.
                    frameImage.sprite = sprite;
                }

                child = statusFrame.transform.Find("BeforeValue").gameObject;
                if(child != null)
                {
                    beforeCardLevelLabel = child.GetComponent<Text>();
                }
                child = statusFrame.transform.Find("Arrow").gameObject;
                if(child != null)
                {
                    arrowCardLevelLabel = child.GetComponent<Text>();
                    if(arrowCardLevelLabel != null)
                    {
                        arrowCardLevelLabel.text = "→";
                    }
                }
                child = statusFrame.transform.Find("AfterValue").gameObject;
                if(child != null)
                {
                    afterCardLevelLabel = child.GetComponent<Text>();
                }
            }

            #endregion
        }

        #endregion

        #region Level Box

        Transform cardLevelBox = base.gameObject.transform.Find("CardLevelBox");
        if(cardLevelBox != null)
        {
            Image cardLevelBoxImage = cardLevelBox.GetComponent<Image>();
            if(cardLevelBoxImage != null)
            {
                sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardLevelBox));
                cardLevelBoxImage.sprite = sprite;
            }

            // Limit-break counter. SetBoxCardMixValue writes PowerValue and MaxPowerValue, and
            // stepBoxCardMixValue steps PowerValue. The separator is fixed text.
            Transform powerValueTexts = cardLevelBox.transform.Find("PowerValueTexts");
            if(powerValueTexts != null)
            {
                GameObject child = powerValueTexts.transform.Find("PowerValue").gameObject;
                if(child != null)
                {
                    boxMixValueLabel = child.GetComponent<Text>();
                }
                child = powerValueTexts.transform.Find("Separate").gameObject;
                if(child != null)
                {
                    Text text = child.GetComponent<Text>();
                    if(text != null)
                    {
                        text.text = "/";
                    }
                }
                child = powerValueTexts.transform.Find("MaxPowerValue").gameObject;
                if(child != null)
                {
                    boxMixMaxValueLabel = child.GetComponent<Text>();
                }
            }
            // Level counter with the same layout. The level and max-level step coroutines parse
            // and rewrite the LevelValue and MaxLevelValue labels.
            Transform levelValueTexts = cardLevelBox.transform.Find("LevelValueTexts");
            if(levelValueTexts != null)
            {
                GameObject child = levelValueTexts.transform.Find("Text").gameObject;
                if(child != null)
                {
                    Text text = child.GetComponent<Text>();
                    if(text != null)
                    {
                        text.text = Singleton<MC_CommonText>.getInstance.Get("Level");
                    }
                }
                child = levelValueTexts.transform.Find("LevelValue").gameObject;
                if(child != null)
                {
                    boxLevelValueLabel = child.GetComponent<Text>();
                }
                child = levelValueTexts.transform.Find("Separate").gameObject;
                if(child != null)
                {
                    child.GetComponent<Text>().text = "/";
                }
                child = levelValueTexts.transform.Find("MaxLevelValue").gameObject;
                if(child != null)
                {
                    boxMaxLevelValueLabel = child.GetComponent<Text>();
                }
            }
        }

        #endregion

        #region SkillData

        Transform skillTexts = base.gameObject.transform.Find("SkillTexts");
        if(skillTexts != null)
        {
            Image skillTextsImage = skillTexts.GetComponent<Image>();
            if(skillTextsImage != null)
            {
                sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardDataSkillBackground));
                skillTextsImage.sprite = sprite;
            }

            GameObject child = skillTexts.transform.Find("CardDetailFrame_Skill").gameObject;
            if(child != null)
            {
                Image skillIconImage = child.GetComponent<Image>();
                if(skillIconImage != null)
                {
                    sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.SkillIcon));
                    skillIconImage.sprite = sprite;
                }
            }

            // SetSkill shows or hides these three skill labels depending on whether the card has a
            // skill and a skill level.
            child = skillTexts.transform.Find("CardDetail_SkillDetail").gameObject;
            if(child != null)
            {
                skillDetailLabel = child.GetComponent<Text>();
            }
            child = skillTexts.transform.Find("CardDetail_SkillName").gameObject;
            if(child != null)
            {
                skillNameLabel = child.GetComponent<Text>();
            }
            child = skillTexts.transform.Find("CardDetail_SkillLv").gameObject;
            if(child != null)
            {
                skilllvLabel = child.GetComponent<Text>();
            }
        }

        #endregion

        #region EXP Bar

        Transform expTexts = base.gameObject.transform.Find("ExpTexts");

        if(null != expTexts)
        {
            Transform expBar = expTexts.transform.Find("ExpBar");
            if(null != expBar)
            {
                // The Slider is kept in a field for SetExpBarValue. The sprites below only dress
                // its background, fill and frame.
                expBarSlider = expBar.GetComponent<Slider>();
                GameObject expBarText = expBar.transform.Find("Text").gameObject;

                if(null != expBarText)
                {
                    Text text = expBarText.GetComponent<Text>();
                    if(null != text)
                    {
                        text.text = Singleton<MC_CommonText>.getInstance.Get("ExpLabel");
                    }
                }

                GameObject expBarBackground = expBar.transform.Find("Background").gameObject;
                if(null != expBarBackground)
                {
                    Image mainBackImage = expBarBackground.GetComponent<Image>();
                    if(mainBackImage != null)
                    {
                        sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.ExpBarBackground));
                        mainBackImage.sprite = sprite;
                    }
                }

                // The fill image is reached through the Fill Area child, one level below the bar.
                GameObject expBarForeground = expBar.transform.Find("Fill Area").transform.Find("Foreground").gameObject;
                if(null != expBarForeground)
                {
                    Image foreImage = expBarForeground.GetComponent<Image>();
                    if(foreImage != null)
                    {
                        sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.ExpBarForeground));
                        foreImage.sprite = sprite;
                    }
                }

                GameObject expBarMainBackground = expBar.transform.Find("MainBackground").gameObject;
                if(null != expBarMainBackground)
                {
                    Image mainImage = expBarMainBackground.GetComponent<Image>();
                    if(mainImage != null)
                    {
                        sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.ExpBarMainBackground));
                        mainImage.sprite = sprite;
                    }
                }
            }

            // The whole ExpOnExpBar object is kept, not just its Text, because ShowExpValueLabel
            // and HideExpValueLabel toggle its active state.
            expValueObject = expTexts.transform.Find("ExpOnExpBar").gameObject;
            if(null != expValueObject)
            {
                GameObject expValue = expValueObject.transform.Find("ExpValue").gameObject;
                if(null != expValue)
                {
                    expValueLabel = expValue.GetComponent<Text>();
                }
            }
        }
        #endregion

        #region CardName

        GameObject cardNameObj = base.gameObject.transform.Find("CardName").gameObject;
        if(cardNameObj != null)
        {
            Image backImage = cardNameObj.GetComponent<Image>();
            if(backImage != null)
            {
                sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardNameHeader));
                backImage.sprite = sprite;
            }

            cardNameObj = cardNameObj.transform.Find("Text").gameObject;
            if(cardNameObj != null)
            {
                cardNameLabel = cardNameObj.GetComponent<Text>();
            }

        }

        #endregion

        #region OkButton

        GameObject okButtonObj = base.gameObject.transform.Find("OkButton").gameObject;
        if(okButtonObj != null)
        {
            // The Button is kept so that afterResult can block clicks while the card-swap effect
            // plays.
            okButton = okButtonObj.GetComponent<Button>();

            Image okButtonImage = okButtonObj.GetComponent<Image>();
            if(okButtonImage != null)
            {
                sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.OkButton));
                okButtonImage.sprite = sprite;
            }

            okButtonObj = okButtonObj.transform.Find("Text").gameObject;
            if(okButtonObj != null)
            {
                okButtonLabel = okButtonObj.GetComponent<Text>();
            }
        }

        #endregion

        // Reset so that a re-initialised page starts with skipping off. Init also clears it
        // explicitly before the animation starts.
        isShowResultSkip = false;
    }

    /// <summary>
    /// 結果表示の初期化を行い、演出を開始する
    /// </summary>
    public void Init()
    {
        // Requires the static before and after cards to be set first, since every step below reads
        // them. The order is: bind labels, write the before values and the before/after stat
        // pairs, hide the after labels, then start the animation coroutine.
        CardPowerObj = GameObject.Find("CardPower");
        touchParticleCameraObj = GameObject.Find("Front_Camera");

        // 各UI項目の初期化
        InitView();

        //--カード名
        SetName(beforeResultCardData.Name);
        //--Box部分
        SetBoxCardMixValue(beforeResultCardData.LimitBreakCount, beforeResultCardData.MaxLimitBreakCount);
        SetBoxCardLevelValue(beforeResultCardData.Level, beforeResultCardData.MaxLevel);
        //--カードステータス
        SetAtt(beforeResultCardData.Attack, afterResultCardData.Attack);
        SetDef(beforeResultCardData.Defense, afterResultCardData.Defense);
        SetHp(beforeResultCardData.Hp, afterResultCardData.Hp);
        SetLevel(beforeResultCardData.Level, afterResultCardData.Level);
        // スキル
        SetSkill(beforeResultCardData);
        // The card image and its attribute icon are built from the before card. AssetName must
        // parse as an int, or int.Parse throws.
        if (this.CardSprite != null)
        {
            this.CardSprite.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, int.Parse( beforeResultCardData.AssetName));
            MC_Master.createAttributeIcon( (int)beforeResultCardData.Attribute, "m", CardSprite.gameObject, SpriteAlignment.TopLeft, 0, 0, 46);
        }
        // 経験値
        SetExpText(GetExpText(afterResultCardData));
        // 経験値バー
        SetExpBarValue(beforeResultCardData.Exp, beforeResultCardData.LevelBeginExp, beforeResultCardData.LevelEndExp);
        // Okボタン
        SetOkButtonLabelText(Singleton<MC_CommonText>.getInstance.Get("Skip"));

        // フラグ初期化
        isShowResult = false;

        // 開始前に隠す
        HideExpValueLabel();
        // The four after groups are collapsed to zero width so that showResult can grow them back.
        // The exp value object is hidden for the same reason.
        HideAnimateAfterAttLabel();
        HideAnimateAfterDefLabel();
        HideAnimateAfterHpLabel();
        HideAnimateAfterLevelLabel();
        // Skipping starts off. OnOkButtonClick turns it on if OK is pressed before the result has
        // been shown.
        SetShowResultSkipFlag(false);

        // コンポーネント更新後に演出開始
        StartCoroutine(animateShowResult());
    }

    /// <summary>
    /// レベル表示ボックスの最大値、最大値上限をセットする
    /// </summary>
    /// <param name="level">左：表示値</param>
    /// <param name="maxLevel">右：最大値</param>
    public void SetBoxCardLevelValue(int level, int maxLevel)
    {
        // Both values are written as plain integers so the step methods can parse them back. For
        // example, (12, 50) shows 12 / 50.
        boxLevelValueLabel.text = level.ToString();
        boxMaxLevelValueLabel.text = maxLevel.ToString();
    }
    /// <summary>
    /// レベル表示を+1する
    /// </summary>
    private void stepBoxCardLevelValue()
    {
        // Reads the number back from the label, not from card data, so the step builds on whatever
        // is currently shown. For example, "12" becomes "13". If the text is not an integer, the
        // label is left unchanged.
        int currentValue = -1;
        if (int.TryParse(boxLevelValueLabel.text, out currentValue))
        {
            boxLevelValueLabel.text = (++currentValue).ToString();
        }
    }
    /// <summary>
    /// 最大レベルに値を足す
    /// </summary>
    private void stepBoxCardMaxLevelValue()
    {
        int currentValue = -1;
        // Adds MaxLevelStepValue (10) to the shown maximum. For example, "50" becomes "60". Text
        // that is not numeric is left as it is.
        if (int.TryParse(boxMaxLevelValueLabel.text, out currentValue))
        {
            boxMaxLevelValueLabel.text = (currentValue + MaxLevelStepValue).ToString();
        }
    }
    /// <summary>
    /// 限界突破回数表示ボックスの現在初期値、最大値上限をセットする
    /// </summary>
    /// <param name="power">左：表示値</param>
    /// <param name="maxMix">右：最大値</param>
    public void SetBoxCardMixValue(int power, int maxMix)
    {
        // Written as integers so stepBoxCardMixValue can parse them. For example, (2, 4) shows 2 /
        // 4.
        boxMixValueLabel.text = power.ToString();
        boxMixMaxValueLabel.text = maxMix.ToString();
    }
    /// <summary>
    /// 限界突破回数表示を+1する
    /// </summary>
    private void stepBoxCardMixValue()
    {
        int currentValue = -1;
        // Same read, increment and write as the level step: "2" becomes "3".
        if (int.TryParse(boxMixValueLabel.text, out currentValue))
        {
            boxMixValueLabel.text = (++currentValue).ToString();
        }
    }

    /// <summary>
    /// 経験値ラベルに表示する文字列をセットする
    /// </summary>
    public void SetExpText(string text)
    {
        // Init passes the text built by GetExpText for the after card.
        expValueLabel.text = text;
    }
    /// <summary>
    /// カードステータスの攻撃力値をセットする
    /// </summary>
    /// <param name="beforeValue">変更前の攻撃力値</param>
    /// <param name="afterValue">変更後の攻撃力値</param>
    public void SetAtt(int beforeValue, int afterValue)
    {
        // ステータス変更前に値がセットされているためとりあえず変更語に適用しておく
        // ここから、演出進行によって表示値を変えていく
        beforeAttLabel.text = beforeValue.ToString();
        // Both sides are written now even though Init hides the after label by scale, so the value
        // is already in place when it slides in.
        afterAttLabel.text = afterValue.ToString();
        // Red marks a changed stat and black an unchanged one. For example, 120 to 150 shows 150
        // in red, and 120 to 120 shows it in black.
        afterAttLabel.color = beforeValue == afterValue ? Color.black : Color.red;
    }
    /// <summary>
    /// カードステータスの防御力値をセットする
    /// </summary>
    /// <param name="beforeValue">変更前の防御力値</param>
    /// <param name="afterValue">変更後の防御力値</param>
    public void SetDef(int beforeValue, int afterValue)
    {
        // ステータス変更前に値がセットされているためとりあえず変更語に適用しておく
        // ここから、演出進行によって表示値を変えていく
        beforeDefLabel.text = beforeValue.ToString();
        afterDefLabel.text = afterValue.ToString();
        afterDefLabel.color = beforeValue == afterValue ? Color.black : Color.red;
    }
    /// <summary>
    /// カードステータスのHp値をセットする
    /// </summary>
    /// <param name="beforeValue">変更前のHp値</param>
    /// <param name="afterValue">変更後のHp値</param>
    public void SetHp(int beforeValue, int afterValue)
    {
        // ステータス変更前に値がセットされているためとりあえず変更語に適用しておく
        // ここから、演出進行によって表示値を変えていく
        beforeHpLabel.text = beforeValue.ToString();
        afterHpLabel.text = afterValue.ToString();
        afterHpLabel.color = beforeValue == afterValue ? Color.black : Color.red;
    }
    /// <summary>
    /// カードステータスのレベルをセットする
    /// </summary>
    /// <param name="beforeValue">変更前のレベル値</param>
    /// <param name="afterValue">変更後のレベル値</param>
    public void SetLevel(int beforeValue, int afterValue)
    {
        // ステータス変更前に値がセットされているためとりあえず変更語に適用しておく
        // ここから、演出進行によって表示値を変えていく
        beforeCardLevelLabel.text = beforeValue.ToString();
        afterCardLevelLabel.text = afterValue.ToString();
        // Same colour rule as attack. For example, level 10 to 13 shows 13 in red.
        afterCardLevelLabel.color = beforeValue == afterValue ? Color.black : Color.red;
    }

    /// <summary>
    /// 名前文字列の表示をセットする
    /// </summary>
    /// <param name="text"></param>
    public void SetName(string text)
    {
        cardNameLabel.text = text;
    }
    /// <summary>
    /// スキルの表示をセットする
    /// </summary>
    /// <param name="cardData">入力良きカード情報</param>
    public void SetSkill(UserCard cardData)
    {
        // With no skill name, the name, detail and level labels are all hidden. showResult calls
        // this again with the after card, which can turn them back on.
        if(string.IsNullOrEmpty( cardData.SkillName))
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
            // A level of -1 hides only the level label; the name and detail still show.
            if (cardData.SkillLevel == -1)
            {
                skilllvLabel.gameObject.SetActive(false);
            }else
            {
                skilllvLabel.gameObject.SetActive(true);
                // The "LV." prefix must match the one stepSkillLevelValue strips before parsing.
                skilllvLabel.text = "LV." + cardData.SkillLevel;
            }
        }
    }
    /// <summary>
    /// スキルレベルを +1 する
    /// </summary>
    private void stepSkillLevelValue()
    {
        int currentValue = -1;
        // Removes the "LV." text and parses the rest, so "LV.3" becomes "LV.4". If the label holds
        // anything that does not parse, it stays unchanged.
        if(int.TryParse(skilllvLabel.text.Replace("LV.",string.Empty), out currentValue))
        {
            skilllvLabel.text = "LV." + (++currentValue).ToString();
        }
    }

    /// <summary>
    /// 経験値バーの表示値をセットする
    /// </summary>
    /// <param name="exp">現在の経験値</param>
    /// <param name="beginExp">該当レベル開始値</param>
    /// <param name="endExp">該当レベル終了値</param>
    public void SetExpBarValue(float exp, float beginExp, float endExp)
    {
        if(null != expBarSlider)
        {
        }
    }

    /// <summary>
    /// 経験値ラベルを見えるようにする
    /// </summary>
    public void ShowExpValueLabel()
    {
        // Toggles the whole ExpOnExpBar object, so the value label and its container appear
        // together.
        expValueObject.SetActive(true);
    }
    /// <summary>
    /// 経験値ラベルを見えないようにする
    /// </summary>
    public void HideExpValueLabel()
    {
        expValueObject.SetActive(false);
    }

    /// <summary>
    /// Okボタンのラベルをセットする
    /// </summary>
    /// <param name="text"></param>
    public void SetOkButtonLabelText(string text)
    {
        okButtonLabel.text = text;
    }

    /// <summary>
    /// Okボタンを押しても演出をスキップされないフラグをセットする
    /// </summary>
    /// <param name="skip"></param>
    public void SetShowResultSkipFlag(bool skip)
    {
        // Read by animateScaleLabel and the StepAnimate coroutines. Once it is true, they stop
        // animating, skip their callbacks and leave their polling loops.
        isShowResultSkip = skip;
    }

    public void SetOkButtonEnable(bool enable)
    {
        // afterResult uses this to block OK while the card swap runs, so the page cannot be left
        // or skipped mid-effect.
        okButton.interactable = enable;
    }

    // ラベルを消す
    /// <summary>
    /// 矢印ラベルと後値ラベル群をセットで見えなくする
    /// </summary>
    /// <param name="arrowLabel">矢印ラベル</param>
    /// <param name="afterValueLabel">後値ラベル</param>
    private  void hideAnimateAfterLabel(Text arrowLabel, Text afterValueLabel)
    {
        // Only x is set to zero, keeping y and z, so showAnimateSlideInLabel can stretch the label
        // back out horizontally. The label stays active in the hierarchy.
        arrowLabel.transform.localScale = new Vector3(0, arrowLabel.transform.localScale.y, arrowLabel.transform.localScale.z);
        afterValueLabel.transform.localScale = new Vector3(0, afterValueLabel.transform.localScale.y, afterValueLabel.transform.localScale.z);

    }
    /// <summary>
    /// 矢印ラベルと後値ラベルの「攻撃力」の群を見えなくする
    /// </summary>
    public void HideAnimateAfterAttLabel()
    {
        hideAnimateAfterLabel(arrowAttLabel, afterAttLabel);
    }
    /// <summary>
    /// 矢印ラベルと後値ラベルの「防御力」の群を見えなくする
    /// </summary>
    public void HideAnimateAfterDefLabel()
    {
        hideAnimateAfterLabel(arrowDefLabel, afterDefLabel);
    }
    /// <summary>
    /// 矢印ラベルと後値ラベルの「Hp」の群を見えなくする
    /// </summary>
    public void HideAnimateAfterHpLabel()
    {
        hideAnimateAfterLabel(arrowHpLabel, afterHpLabel);
    }
    /// <summary>
    /// 矢印ラベルと後値ラベルの「レベル」の群を見えなくする
    /// </summary>
    public void HideAnimateAfterLevelLabel()
    {
        hideAnimateAfterLabel(arrowCardLevelLabel, afterCardLevelLabel);
    }

    // ラベルを表示
    /// <summary>
    /// 矢印ラベルと後値ラベルをセットで表示する
    /// </summary>
    /// <param name="arrowLabel">矢印ラベル</param>
    /// <param name="afterLabel">後値ラベル</param>
    /// <param name="delay">演出遅延時間（秒）</param>
    private void showAnimateSlideInLabel(Text arrowLabel, Text afterLabel, float delay)
    {
        // The arrow starts growing after delay and takes 0.8 s. The value label starts 0.7 s
        // later, so the two overlap by 0.1 s. For example, delay 0.3 grows the arrow over 0.3 to
        // 1.1 s and the value over 1.0 to 1.8 s.
        iTween.ScaleTo(arrowLabel.gameObject, iTween.Hash("time", 0.8f, "delay", delay, "x", 1.0f));
        iTween.ScaleTo(afterLabel.gameObject, iTween.Hash("time", 0.8f, "delay", delay + 0.7f, "x", 1.0f));
    }
    /// <summary>
    /// 矢印ラベルと後値ラベルの「攻撃力」の群を表示する
    /// </summary>
    /// <param name="delay">演出遅延時間（秒）</param>
    public void ShowAnimateAfterAttLabel(float delay)
    {
        showAnimateSlideInLabel(arrowAttLabel, afterAttLabel, delay);
    }
    /// <summary>
    /// 矢印ラベルと後値ラベルの「防御力」の群を表示する
    /// </summary>
    /// <param name="delay">演出遅延時間（秒）</param>
    public void ShowAnimateAfterDefLabel(float delay)
    {
        showAnimateSlideInLabel(arrowDefLabel, afterDefLabel, delay);
    }
    /// <summary>
    /// 矢印ラベルと後値ラベルの「Hp」の群を表示する
    /// </summary>
    /// <param name="delay">演出遅延時間（秒）</param>
    public void ShowAnimateAfterHpLabel(float delay)
    {
        showAnimateSlideInLabel(arrowHpLabel, afterHpLabel, delay);
    }
    /// <summary>
    /// 矢印ラベルと後値ラベルの「レベル」の群を表示する
    /// </summary>
    /// <param name="delay">演出遅延時間（秒）</param>
    public void ShowAnimateAfterLevelLabel(float delay)
    {
        showAnimateSlideInLabel(arrowCardLevelLabel, afterCardLevelLabel, delay);
    }

    /// <summary>
    /// 共通数値変化演出用コルーチン
    /// </summary>
    /// <param name="targetLabel">演出対象ラベル</param>
    /// <param name="delay">演出遅延時間（秒）</param>
    /// <param name="callBack">数値に演出を加えた後、直後に+1加算処理を行う</param>
    /// <returns></returns>
    private IEnumerator animateScaleLabel(Text targetLabel, float delay, Action callBack)
    {
        // Queues three 0.2 s tweens at delay, delay + 0.2 and delay + 0.4: shrink to 0.5,
        // overshoot to 1.5, then settle at 1.0. The wait equals their total, so with delay 0.5 the
        // callback runs at 1.1 s.
        if (!isShowResultSkip)
        {
            iTween.ScaleTo(targetLabel.gameObject, iTween.Hash("time", 0.2f, "delay", delay, "x", 0.5f, "y", 0.5f));
            iTween.ScaleTo(targetLabel.gameObject, iTween.Hash("time", 0.2f, "delay", delay + 0.2f, "x", 1.5f, "y", 1.5f));
            iTween.ScaleTo(targetLabel.gameObject, iTween.Hash("time", 0.2f, "delay", delay + 0.2f + 0.2f, "x", 1.0f, "y", 1.0f));

            yield return new WaitForSeconds(delay + 0.2f + 0.2f + 0.2f);
        }

        // Checked again after the wait, so a skip pressed in the meantime prevents the increment
        // and the label keeps its old text.
        if (!isShowResultSkip && callBack != null)
        {
            callBack();
        }
    }
    /// <summary>
    /// 数値の表示値を追加で演出を加えるコルーチン実装部
    /// 変更前後でUIの表示値を使ってpolling処理をしているので、演出スキップ時はループを抜ける
    /// </summary>
    /// <param name="delay"></param>
    /// <returns></returns>
    public IEnumerator StepAnimateScaleBoxMixLabel(float delay)
    {
        // The text before stepping is kept so the loop below can tell when the callback has
        // changed it.
        string beforeValue = boxMixValueLabel.text;

        // The scale animation runs as its own coroutine; this one only waits for its result.
        StartCoroutine(animateScaleLabel(boxMixValueLabel, delay, stepBoxCardMixValue));

        // Polls once per frame until the shown text differs or skip is set. With a successful
        // increment, this happens about delay + 0.6 s later.
        while (!isShowResultSkip && beforeValue == boxMixValueLabel.text)
        {
            yield return null;
        }

        // ラベルの拡縮は結果表示後には元の大きさに戻しておく
        boxMixValueLabel.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// 数値の表示値を追加で演出を加えるコルーチン実装部
    /// 変更前後でUIの表示値を使ってpolling処理をしているので、演出スキップ時はループを抜ける
    /// </summary>
    /// <param name="delay"></param>
    /// <returns></returns>
    public IEnumerator StepAnimateScaleBoxLevelLabel(float delay)
    {
        string beforeValue = boxLevelValueLabel.text;

        StartCoroutine(animateScaleLabel(boxLevelValueLabel, delay, stepBoxCardLevelValue));

        while (!isShowResultSkip && beforeValue == boxLevelValueLabel.text)
        {
            yield return null;
        }

        // ラベルの拡縮は結果表示後には元の大きさに戻しておく
        boxLevelValueLabel.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// 数値の表示値を追加で演出を加えるコルーチン実装部
    /// 変更前後でUIの表示値を使ってpolling処理をしているので、演出スキップ時はループを抜ける
    /// </summary>
    /// <param name="delay"></param>
    /// <returns></returns>
    public IEnumerator StepAnimateScaleBoxMaxLevelLabel(float delay)
    {
        // Same pattern as the limit-break step, but the callback adds MaxLevelStepValue instead of
        // 1.
        string beforeValue = boxMaxLevelValueLabel.text;

        StartCoroutine(animateScaleLabel(boxMaxLevelValueLabel, delay, stepBoxCardMaxLevelValue));

        while (!isShowResultSkip && beforeValue == boxMaxLevelValueLabel.text)
        {
            yield return null;
        }

        // ラベルの拡縮は結果表示後には元の大きさに戻しておく
        boxMaxLevelValueLabel.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// 数値の表示値を追加で演出を加えるコルーチン実装部
    /// 変更前後でUIの表示値を使ってpolling処理をしているので、演出スキップ時はループを抜ける
    /// </summary>
    /// <param name="delay"></param>
    /// <returns></returns>
    public IEnumerator StepAnimateScaleSkillLevelLabel(float delay)
    {
        // Same pattern. The stored text includes the "LV." prefix, and the comparison uses the
        // text with that prefix.
        string beforeValue = skilllvLabel.text;

        StartCoroutine(animateScaleLabel(skilllvLabel, delay, stepSkillLevelValue));

        while (!isShowResultSkip && beforeValue == skilllvLabel.text)
        {
            yield return null;
        }

        // ラベルの拡縮は結果表示後には元の大きさに戻しておく
        skilllvLabel.transform.localScale =  Vector3.one;
    }

    // ポップエフェクトインスタンス
    /// <summary>
    /// ポップエフェクトをセットする
    /// </summary>
    private void setEnhanceEffect()
    {
        // Needs the camera object found in Init. Without it, no effect is created and
        // enhanceEffectObj stays null; the skip path and OnDestroy check for that null.
        if( touchParticleCameraObj!= null)
        {
            string path = string.Empty;
            // The enhance type stored by ShowCardMixResult selects which of the three effect
            // prefabs is loaded.
            switch (enhanceResultType)
            {
                case CardEnhanceResultType.Large:
                    path = ResourceName.LargeEnhanceEffectName;
                    break;
                case CardEnhanceResultType.Medium:
                    path = ResourceName.MediumEnhanceEffectName;
                    break;
                case CardEnhanceResultType.Small:
                    path = ResourceName.SmallEnhanceEffectName;
                    break;
            }

            AssetBundle uiAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiAssetPath);
            GameObject effect = uiAssetBundle.LoadAsset<GameObject>(string.Format("{0}.prefab", path));

            // エフェクト実行
            enhanceEffectObj = (GameObject)UnityEngine.Object.Instantiate(effect);
            // The callback sets the FG sorting layer on each object passed to it that has a
            // Renderer, and always returns true.
            MC_Master.setMaterial_Shader(enhanceEffectObj, 9, delegate(GameObject go) {
                if (go.GetComponent<Renderer>())
                {
                    go.GetComponent<Renderer>().sortingLayerName = "FG";
                }
                return true;
            });
            enhanceEffectObj.transform.parent = age.goLayout.transform;
            enhanceEffectObj.SetActive(false);
        }
    }
    /// <summary>
    /// Builds the limit-break swap effect the same way as setEnhanceEffect, but from one fixed
    /// prefab. afterResult calls this and later activates the instance.
    /// </summary>
    private void setMixChangeEffect()
    { 
        if( touchParticleCameraObj!= null)
        {
            AssetBundle uiAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiAssetPath);
            GameObject effect = uiAssetBundle.LoadAsset<GameObject>(string.Format("{0}.prefab", ResourceName.PowerChangeEffectName));

            // エフェクト実行
            powerChangeEffectObj = (GameObject)UnityEngine.Object.Instantiate(effect);
            MC_Master.setMaterial_Shader(powerChangeEffectObj, 9, delegate(GameObject go) {
                if (go.GetComponent<Renderer>())
                {
                    go.GetComponent<Renderer>().sortingLayerName = "FG";
                }
                return true;
            });
            powerChangeEffectObj.transform.parent = age.goLayout.transform;
            powerChangeEffectObj.SetActive(false);
        }
    }

    /// <summary>
    /// 結果表示演出開始処理
    /// </summary>
    /// <returns></returns>
    private IEnumerator animateShowResult()
    {
        // Delays showResult until the end of the frame in which Init ran. A skip before then stops
        // this coroutine, and OnOkButtonClick calls showResult itself, so showResult runs once
        // either way.
        yield return new WaitForEndOfFrame();
        showResult();
    }
    /// <summary>
    /// 結果表示処理
    /// </summary>
    private void showResult()
    {
                // Overwrites the before values written in Init with the after card's values, so
                // the box counters jump straight to their final numbers.
                SetExpBarValue(afterResultCardData.Exp, afterResultCardData.LevelBeginExp, afterResultCardData.LevelEndExp);
        ShowExpValueLabel();

                SetBoxCardLevelValue(afterResultCardData.Level, afterResultCardData.MaxLevel);
        SetBoxCardMixValue(afterResultCardData.LimitBreakCount, afterResultCardData.MaxLimitBreakCount);
        // The stat groups slide in 0.1 s apart from top to bottom, with delays 0, 0.1, 0.2 and
        // 0.3. The last value label finishes at 1.8 s.
        ShowAnimateAfterAttLabel(0.0f);
                ShowAnimateAfterDefLabel(0.1f);
                ShowAnimateAfterHpLabel(0.2f);
                ShowAnimateAfterLevelLabel(0.3f);
        // The skill labels switch to the after card, which may show or hide them if the skill
        // changed.
        SetSkill(afterResultCardData);
        // Started after the labels, so any card swap runs alongside the slide-in.
        StartCoroutine(afterResult());

        // From here on, the OK button leaves the page instead of skipping.
        isShowResult = true;

        // 結果表示はOk表示に戻す
        SetOkButtonLabelText(Singleton<MC_CommonText>.getInstance.Get("OkButtonText"));
    }

    /// <summary>
    /// 演出終了後にセットを行う処理群
    /// </summary>
    /// <returns></returns>
    private IEnumerator afterResult()
    {
        // The swap runs only in Power mode when the card Id differs between the two snapshots.
        // Otherwise this coroutine ends at once.
        if(resultMode == CardStrengthenResultMode.Power 
            && beforeResultCardData.Id != afterResultCardData.Id)
        {

            //ボタンを押せない様にする
            SetOkButtonEnable(false);

            //エフェクトをセットする
            setMixChangeEffect();

            //カードの生成をおこなう
            CardSprite.CardSize = MC_Def.CardSpriteSize.Medium;
            // The card data is preset and polled until ready before the effect starts, so the new
            // image can be switched in later without waiting.
            CardSprite.PresetCardData(afterResultCardData);
            while (!CardSprite.IsPresetReady)
            {
                yield return null;
            }
            yield return new WaitForSeconds(0.5f);

            //演出開始
            if (powerChangeEffectObj != null)
            {
                // Timeline after ready: a 0.5 s pause, then the effect and sound start. The card
                // is hidden 0.5 s later, and after 1.2 s more the preset data is switched in and
                // the card is shown again, about 2.2 s in total.
                powerChangeEffectObj.SetActive(true);
                Singleton<MC_Sound>.getInstance.loadPlaySE(ResourceName.PowerChangeSoundName);
                yield return new WaitForSeconds(0.5f); 
                CardSprite.gameObject.SetActive(false);
                yield return new WaitForSeconds(1.2f);
                CardSprite.SwitchCardData();
                CardSprite.gameObject.SetActive(true);
            }

            // The name updates even when the effect object was not created, but in that case the
            // card image is not switched.
            SetName(afterResultCardData.Name);
            //ボタンを押せる様に戻す
            SetOkButtonEnable(true);
        }

        yield break;
    }


    /// <summary>
    /// 保持しているエフェクトを削除する
    /// </summary>
    private void OnDestroy()
    {
        // Both effect instances are parented to age.goLayout rather than to this page, so this
        // cleanup is what removes them when the page is destroyed.
        if (enhanceEffectObj != null)
        {
            Destroy(enhanceEffectObj);
        }
        if (powerChangeEffectObj != null)
        {
            Destroy(powerChangeEffectObj);
        }
    }


    // 結果シーン用のセットアップ処理

    private static CardStrengthenResultMode resultMode = CardStrengthenResultMode.Power;

    /// <summary>
    /// 変更結果の表示を開始する
    /// </summary>
    /// <param name="beforeCardData">入力前のカード</param>
    /// <param name="afterCardData">入力後のカード</param>
    /// <param name="type">結果エフェクトタイプ</param>
    /// <param name="mode">結果表示モード</param>
    public void ShowCardMixResult(UserCard beforeCardData, UserCard afterCardData, CardEnhanceResultType type, CardStrengthenResultMode mode)
    {
        // Stored in static fields before Init, so that Init and the later coroutines can read
        // them.
        beforeResultCardData = beforeCardData;
        afterResultCardData = afterCardData;

        enhanceResultType = type;
        resultMode = mode;
        Init();
    }
    /// <summary>
    /// 変更結果シーンでのokボタンの挙動
    /// 強化結果の演出中や演出終了時で挙動は分かれる
    /// </summary>
    public void OnOkButtonClick()
    {
        // isShowResult decides whether the click leaves the page or skips the animation.
        if(isShowResult)
        {
            switch(resultMode)
            {
                // Only Power mode has a return path. In any other mode, the click does nothing
                // once the result is shown.
                case CardStrengthenResultMode.Power:
                    CardPowerObj.SetActive(true);
                    iTween.MoveTo(CardPowerObj,new Vector3(0f,0f,0f),0.2f);
                    // 強化画面を再初期化する
                    CardPowerObj.GetComponent<CardPower>().Init();
                    // Destroying the page triggers OnDestroy, which removes any remaining effect
                    // instances.
                    Destroy(gameObject);
                    break;
            }
        }
        else
        {
            // カード変更演出スキップ
            SetShowResultSkipFlag(true);
            // 全てのコルーチンを止めて、演出からいきなり終了状態まで持っていくイメージ
            StopAllCoroutines();
            // Only the enhance effect is removed here. The swap effect belongs to afterResult,
            // which has not started while isShowResult is false.
            if(enhanceEffectObj != null)
            {
                enhanceEffectObj.SetActive(false);
                Destroy(enhanceEffectObj);
            }
            // Jumps straight to the final state. Because the skip flag is set, any step animation
            // started afterwards stops at once.
            showResult();
        }
    }

    /// <summary>
    /// 現在値が初期値と最大値の間をどれだけ進行しているか指標を作る
    /// </summary>
    /// <param name="nowValue">現在値</param>
    /// <param name="startValue">初期値</param>
    /// <param name="endValue">最大値</param>
    /// <returns>0：まだ進行していない　～　1：最大値にある</returns>
    public float CalcUiSliderValue(float nowValue, float startValue, float endValue)
    {
        // For example, now 150, start 100 and end 300 give 50 / 200 = 0.25. When now equals start,
        // the result is 0 and no division happens.
        var progress = nowValue - startValue;
        if (progress > 0f)
        {
            progress /= (endValue - startValue);
        }
        return progress;
    }

    /// <summary>
    /// 経験値ラベルに表示する文字列を返す
    /// </summary>
    /// <param name="cardData">データ取得に使うカード情報</param>
    /// <returns></returns>
    public string GetExpText(UserCard cardData)
    {
        // Returns empty text for a null card. At max level it shows the ExpMax text instead of
        // numbers; otherwise, for example, Exp 350 and LevelEndExp 500 give "350/500".
        string text = string.Empty;

        if (cardData != null)
        {
            // レベルがマックスだった場合はマックス表示文をセットする
            if (cardData.Level == cardData.MaxLevel)
            {
                text = Singleton<MC_CommonText>.getInstance.Get("ExpMax");
            }
            else
            {
                text = cardData.Exp + "/" + cardData.LevelEndExp;
            }
        }

        return text;
    }

    /// <summary>
    /// Asset names inside the uiparts bundle. Callers append ".png" for sprites or ".prefab" for
    /// effects.
    /// </summary>
    private struct ResourceName
    {
        public const string Background              = "_UI_Background";
        public const string CardNameHeader          = "_UI_Title_Background";

        public const string CardLevelBox            = "_UI_LevelBox";

        public const string ExpBarMainBackground    = "Card_Detail_Gauge_EXP";
        public const string ExpBarBackground        = "Card_Detail_Gauge_EXP_Background";
        public const string ExpBarForeground        = "Card_Detail_Gauge_EXP_Foreground";

        public const string CardDataBackground      = "Player_Detail_Background";
        public const string CardDataStatusBackground= "Card_Detail_Background_Cost";
        public const string CardDataSkillBackground = "Card_Detail_Background_Text";
        public const string SkillIcon               = "Card_Detail_Text_Skill";

        public const string OkButton                = "_UI_Dialog_Button_OK";
        
        public const string LevelUpSoundName        = "CardMix_LevelUp";

        public const string SmallEnhanceEffectName  = "Effect_Enhance_S";
        public const string MediumEnhanceEffectName = "Effect_Enhance_M";
        public const string LargeEnhanceEffectName  = "Effect_Enhance_L";

        /// <summary>
        /// The effect prefab and the sound share this name. The prefab is loaded from the bundle,
        /// and the sound through MC_Sound.
        /// </summary>
        public const string PowerChangeEffectName   = "LimitBreak_Change";
        public const string PowerChangeSoundName    = "LimitBreak_Change";
    }

    private const string UiAssetPath = "uiparts";
    /// <summary>
    /// The amount stepBoxCardMaxLevelValue adds to the shown maximum level on each step.
    /// </summary>
    public const int MaxLevelStepValue = 10;
}
