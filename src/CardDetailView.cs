/*
 * Drives a card detail screen. Init finds named child objects under this object, plus a label
 * under the NavigationBar of the CommonRootController singleton, and stores their UILabel,
 * UISlider and UI2DSprite components in fields. It also starts coroutines that load background
 * sprites from the UIParts bundle path and assign each one when its load calls back, so
 * backgrounds appear after Init has returned. Callers then push card values into the stored labels
 * through the Set methods, fade the panel with the TweenAlpha on this object, and move and scale a
 * card object with the iTween coroutines. Init must run before the setters, because most of them
 * write straight into fields that only Init fills.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using BrireFen.AssetBundleSystem;

/// <summary>
/// CardDetailViewクラス
/// </summary>
public class CardDetailView : ArcMonoBehaviour
{
    //定数

    private const string UiAssetPath = "UIParts";
    /// <summary>
    /// SetBoxCardLimitBreakValue writes this text into the maximum limit-break label.
    /// </summary>
    private const string MaxLimitBreak = "4";

    //リソース名文字列
    private struct ResourceName
    {
        /// <summary>
        /// Asset names passed to AssetBundleResources together with UiAssetPath; Init picks one for
        /// each sprite or prefab it loads.
        /// </summary>
        public const string CardDetailBackground          = "Player_Detail_Background";
        /// <summary>
        /// Shared by all four status frames (Att, Def, Hp and Cost), so they all load the same
        /// background.
        /// </summary>
        public const string CardDetailStatusBackground    = "Card_Detail_Background_Cost";
        public const string CardDetailSkillBackground     = "Card_Detail_Background_Text";
        public const string CardDetailIllustratorBackground = "Card_Detail_Background_Illustrator";
        public const string CardDetailTextSkill           = "Card_Detail_Text_Skill";
        public const string CardNameHeader                = "_UI_Title_Background";
        public const string CardLevelBox                  = "_UI_LevelBox";
        public const string ExpBarMainBackground          = "Card_Detail_Gauge_EXP";
        public const string ExpBarBackground              = "Card_Detail_Gauge_EXP_Background";
        public const string ExpBarForeground              = "Card_Detail_Gauge_EXP_Foreground";
        /// <summary>
        /// Prefab name for the loading overlay, also used as the name of the instance created from
        /// it.
        /// </summary>
        public const string CardLoading                   = "CardLoading";
    }

    //private 変数
    private TweenAlpha   detailPanel;
    //詳細ラベル
    private UILabel      priceLabel;
    /// <summary>
    /// Status labels under DetailLabels, each looked up only if its frame object exists; a label
    /// stays null if its frame or child is missing.
    /// </summary>
    private UILabel      costLabel;
    private UILabel      attLabel;
    private UILabel      creatorLabel;
    private UILabel      defLabel;
    private UILabel      hpLabel;
    private UILabel      cardLvLabel;
    //スキル
    private UILabel      skillDetailLabel;
    private UILabel      skillNameLabel;
    private UILabel      skilllvLabel;
    //経験値
    private UILabel      expValueLabel;
    private UISlider     expBarSlider;
    /// <summary>
    /// This label does not belong to this object: Init takes it from the shared NavigationBar, so
    /// SetName changes text outside this view.
    /// </summary>
    private UILabel      nameLabel;
    //カードグラフィック
    private UI2DSprite   cardGraphic;
    /// <summary>
    /// Value labels inside CardLevelBox, written by SetBoxCardLevelValue and
    /// SetBoxCardLimitBreakValue.
    /// </summary>
    private UILabel      boxLevelValueLabel;
    private UILabel      boxLevelMaxValueLabel;
    private UILabel      boxLimitBreakValueLabel;
    private UILabel      boxLimitBreakMaxValueLabel;

    private GameObject expValueObject;
    /// <summary>
    /// Kept so ShowLvBox can show or hide the whole level box at once.
    /// </summary>
    private GameObject cardLevelBoxObj;
    /// <summary>
    /// Stays null until the CardLoading prefab has loaded and been instantiated, which can happen
    /// after Init returns.
    /// </summary>
    private GameObject cardLoadingObject;

    ///<summary>
    /// 初期化。
    ///</summary>
    public void Init()
    {
        // Fade target for increaseAlpha and decreaseAlpha; it must sit on this same GameObject.
        detailPanel = gameObject.GetComponent<TweenAlpha>();
        
        GameObject go;
        UILabel label;

        // Every lookup below is guarded, so a missing child only leaves its field null here; the
        // error surfaces later when a setter uses that field.
        GameObject detailLabelsObject = GameObjectExtensions.SearchChild(gameObject, "DetailLabels");
        if (detailLabelsObject != null)
        {
            UI2DSprite detailLabelsSprite = detailLabelsObject.GetComponent<UI2DSprite>();
            if (detailLabelsSprite != null)
            {
                // LoadSprite runs as its own coroutine and passes the loaded sprite to the lambda,
                // which captures the local component; Init does not wait for it.
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath,
                            ResourceName.CardDetailBackground,
                            (objSprite)=>
                            {
                                detailLabelsSprite.sprite2D = objSprite;
                            }
                    ));
            }
            // Each status block pairs a frame that gets the shared status background with its
            // value label; the label search sits inside the frame check, so without the frame the
            // label is never found.
            go = GameObjectExtensions.SearchChild(detailLabelsObject, "CardDetailFrame_Att");
            if (go != null)
            {
                UI2DSprite frameSprite = go.GetComponent<UI2DSprite>();
                if (frameSprite != null)
                {
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath,
                                ResourceName.CardDetailStatusBackground,
                                (objSprite) =>
                                {
                                    frameSprite.sprite2D = objSprite;
                                }
                        ));
                }
                // The value label is searched from detailLabelsObject, not from the frame, so it
                // may sit anywhere under DetailLabels.
                go = GameObjectExtensions.SearchChild(detailLabelsObject, "CardDetail_Att");
                if (go != null)
                {
                    attLabel    = go.GetComponent<UILabel>();
                }
            }
            go = GameObjectExtensions.SearchChild(detailLabelsObject, "CardDetailFrame_Def");
            if (go != null)
            {
                UI2DSprite frameSprite = go.GetComponent<UI2DSprite>();
                if (frameSprite != null)
                {
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath,
                            ResourceName.CardDetailStatusBackground,
                            (objSprite) =>
                            {
                                frameSprite.sprite2D = objSprite;
                            }
                        ));
                }
                go = GameObjectExtensions.SearchChild(detailLabelsObject, "CardDetail_Def");
                if (go != null)
                {
                    defLabel    = go.GetComponent<UILabel>();
                }
            }
            go = GameObjectExtensions.SearchChild(detailLabelsObject, "CardDetailFrame_Hp");
            if (go != null)
            {
                UI2DSprite frameSprite = go.GetComponent<UI2DSprite>();
                
                if (frameSprite != null)
                {
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath,
                            ResourceName.CardDetailStatusBackground,
                            (objSprite) =>
                            {
                                frameSprite.sprite2D = objSprite;
                            }
                        ));
                }
                go = GameObjectExtensions.SearchChild(detailLabelsObject, "CardDetail_Hp");
                if (go != null)
                {
                    hpLabel     = go.GetComponent<UILabel>();
                }
            }
            go = GameObjectExtensions.SearchChild(detailLabelsObject, "CardDetailFrame_Cost");
            if (go != null)
            {
                UI2DSprite frameSprite = go.GetComponent<UI2DSprite>();
                
                if (frameSprite != null)
                {
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath,
                            ResourceName.CardDetailStatusBackground,
                            (objSprite) =>
                            {
                                frameSprite.sprite2D = objSprite;
                            }
                        ));
                }
                go = GameObjectExtensions.SearchChild(detailLabelsObject, "CardDetail_Cost");
                if (go != null)
                {
                    costLabel   = go.GetComponent<UILabel>();
                }
            }
            // The creator frame uses the illustrator background instead of the status background.
            go = GameObjectExtensions.SearchChild(detailLabelsObject, "CardDetailFrame_Creator");
            if (go != null)
            {
                UI2DSprite frameSprite = go.GetComponent<UI2DSprite>();
                
                if (frameSprite != null)
                {
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath,
                            ResourceName.CardDetailIllustratorBackground,
                            (objSprite) =>
                            {
                                frameSprite.sprite2D = objSprite;
                            }
                        ));
                }
                go = GameObjectExtensions.SearchChild(detailLabelsObject, "CardDetail_Creator");
                if (go != null)
                {
                    creatorLabel    = go.GetComponent<UILabel>();
                }
            }
            // Price and level labels have no frame object and are looked up directly.
            go = GameObjectExtensions.SearchChild(detailLabelsObject, "CardDetail_Price");
            if (go != null)
            {
                priceLabel      = go.GetComponent<UILabel>();
            }
            go = GameObjectExtensions.SearchChild(detailLabelsObject, "CardDetail_Lv");
            if (go != null)
            {
                cardLvLabel     = go.GetComponent<UILabel>();
            }
        }

        // Skill area: background sprites plus the name, detail and level labels that SetSkill
        // shows or hides.
        GameObject skillLabelObject = GameObjectExtensions.SearchChild(gameObject, "SkillLabels");
        if (skillLabelObject != null)
        {
            UI2DSprite skillLabelsSprite = skillLabelObject.GetComponent<UI2DSprite>();
            
            if (skillLabelsSprite != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath,
                        ResourceName.CardDetailSkillBackground,
                        (objSprite) =>
                        {
                            skillLabelsSprite.sprite2D = objSprite;
                        }
                        ));
            }
            // The skill frame gets its own text-skill sprite, separate from the area background.
            go = GameObjectExtensions.SearchChild(skillLabelObject, "CardDetailFrame_Skill");
            if (go != null)
            {
                UI2DSprite skillFrameSprite = go.GetComponent<UI2DSprite>();
                if (skillFrameSprite != null)
                {
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath,
                            ResourceName.CardDetailTextSkill,
                            (objSprite)=>
                            {
                                skillFrameSprite.sprite2D = objSprite;
                            }
                        ));
                }
            }

            UI2DSprite skilllLabelsSprite = skillLabelObject.GetComponent<UI2DSprite>();
            
            if (skilllLabelsSprite != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath,
                                ResourceName.CardDetailSkillBackground,
                                (objSprite) =>
                                {
                                    skilllLabelsSprite.sprite2D = objSprite;
                                }
                        ));
            }
            // These three labels must all be found for SetSkill to work, because it touches every
            // one of them.
            go = GameObjectExtensions.SearchChild(skillLabelObject, "CardDetail_SkillDetail");
            if (go != null)
            {
                skillDetailLabel = go.GetComponent<UILabel>();
            }
            go = GameObjectExtensions.SearchChild(skillLabelObject, "CardDetail_SkillName");
            if (go != null)
            {
                skillNameLabel = go.GetComponent<UILabel>();
            }
            go = GameObjectExtensions.SearchChild(skillLabelObject, "CardDetail_SkillLv");
            if (go != null)
            {
                skilllvLabel = go.GetComponent<UILabel>();
            }
        }

        //カードレベルボックス
        cardLevelBoxObj = GameObjectExtensions.SearchChild(gameObject, "CardLevelBox");
        // The level box background loads from the _UI_LevelBox asset; the label groups below are
        // searched only if the box exists.
        if (cardLevelBoxObj != null)
        {
            UI2DSprite ui2dSpriteLevel = cardLevelBoxObj.GetComponent<UI2DSprite>();
            if (ui2dSpriteLevel != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath,
                            ResourceName.CardLevelBox, 
                            (r)=>
                            {
                                ui2dSpriteLevel.sprite2D = r;
                            }));
            }
            //限界突破ラベル

            go = GameObjectExtensions.SearchChild(cardLevelBoxObj, "LimitBreakValueLabels");
            // Only the current value and maximum labels are stored; the separator is filled in
            // once here.
            if (go != null)
            {
                GameObject child = GameObjectExtensions.SearchChild(go, "LimitBreakValue");
                if (child != null)
                {
                    boxLimitBreakValueLabel    = child.GetComponent<UILabel>();
                }
                // The separator text is set only here, while the labels around it change through
                // the setters.
                child = GameObjectExtensions.SearchChild(go, "Separate");
                if (child != null)
                {
                    label = child.GetComponent<UILabel>();
                    if (label != null)
                    {
                        label.text = "/";
                    }
                }
                child = GameObjectExtensions.SearchChild(go, "MaxLimitBreakValue");
                if (child != null)
                {
                    boxLimitBreakMaxValueLabel    = child.GetComponent<UILabel>();
                }
            }

            //カードレベルラベル
            go = GameObjectExtensions.SearchChild(cardLevelBoxObj, "LevelValueLabels");
            if (go != null)
            {
                // The caption text comes from CommonText under the key Level, not from card data.
                GameObject child = GameObjectExtensions.SearchChild(go, "Label");
                if (child != null)
                {
                    label = child.GetComponent<UILabel>();
                    if (label != null)
                    {
                        label.text = CommonText.Get("Level");
                    }
                }
                child = GameObjectExtensions.SearchChild(go, "LevelValue");
                if (child != null)
                {
                    boxLevelValueLabel    = child.GetComponent<UILabel>();
                }
                child = GameObjectExtensions.SearchChild(go, "Separate");
                if (child != null)
                {
                    label = child.GetComponent<UILabel>();
                    // Once this is set, level values read as value, "/", maximum.
                    label.text = "/";
                }
                child = GameObjectExtensions.SearchChild(go, "MaxLevelValue");
                if (child != null)
                {
                    boxLevelMaxValueLabel    = child.GetComponent<UILabel>();
                }
            }
        }

        GameObject expLabelObject = GameObjectExtensions.SearchChild(gameObject, "ExpLabels");
        if (expLabelObject != null)
        {
            // Gauge parts; the three sprites are loaded separately for the background, fill and
            // outer frame.
            GameObject expBarObject = GameObjectExtensions.SearchChild(expLabelObject, "ExpBar");
            if (expBarObject != null)
            {
                // expBarSlider stays null if ExpBar has no UISlider; SetExpBarValue checks for
                // that case.
                expBarSlider = expBarObject.GetComponent<UISlider>();
                GameObject child = GameObjectExtensions.SearchChild(expBarObject, "Label");
                if (child != null)
                {
                    label = child.GetComponent<UILabel>();
                    if (label != null)
                    {
                        // Caption text comes from CommonText under the key ExpLabel.
                        label.text = CommonText.Get("ExpLabel");
                    }
                }
                child = GameObjectExtensions.SearchChild(expBarObject, "Background");
                if (child != null)
                {
                    UI2DSprite ui2dSpriteExpBarBack = child.GetComponent<UI2DSprite>();
                    if (ui2dSpriteExpBarBack != null)
                    {
                        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath,
                            ResourceName.ExpBarBackground,
                            (r)=>
                            {
                                ui2dSpriteExpBarBack.sprite2D = r;
                            }));
                    }
                }
                child = GameObjectExtensions.SearchChild(expBarObject, "Foreground");
                if (child != null)
                {
                    UI2DSprite ui2dSpriteExpBarFore = child.GetComponent<UI2DSprite>();
                    if (ui2dSpriteExpBarFore != null)
                    {
                        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath,
                                        ResourceName.ExpBarForeground,
                                        (r)=>
                                        {
                                            ui2dSpriteExpBarFore.sprite2D = r;
                                        }));
                    }
                }
                child = GameObjectExtensions.SearchChild(expBarObject, "MainBackground");
                if (child != null)
                {
                    UI2DSprite ui2dSpriteExpBarMainBack = child.GetComponent<UI2DSprite>();
                    if (ui2dSpriteExpBarMainBack != null)
                    {
                        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath,
                                        ResourceName.ExpBarMainBackground,
                                        (r)=>
                                        {
                                            ui2dSpriteExpBarMainBack.sprite2D = r;
                                        }));
                    }
                }
            }
            // The numeric experience text lives in ExpOnExpBar, a sibling of the bar, and is
            // written by SetExpText.
            expValueObject = GameObjectExtensions.SearchChild(expLabelObject, "ExpOnExpBar");
            if (expValueObject != null)
            {
                GameObject child = GameObjectExtensions.SearchChild(expValueObject, "ExpValue");
                if (child != null)
                {
                    expValueLabel = child.GetComponent<UILabel>();
                }
            }
        }
        // Searched from the CommonRootController singleton, so that singleton must exist before
        // Init runs.
        GameObject navigationObject = GameObjectExtensions.SearchChild(SingletonMonoBehaviour<CommonRootController>.Instance.gameObject, "NavigationBar");
        if (navigationObject != null)
        {
            GameObject child = GameObjectExtensions.SearchChild(navigationObject, "Label");
            if (child != null)
            {
                nameLabel = child.GetComponent<UILabel>();
            }
        }
        GameObject cardGraphicObject = GameObjectExtensions.SearchChild(gameObject, "CardGraphicSprite");
        if (cardGraphicObject != null)
        {
            cardGraphic = cardGraphicObject.GetComponent<UI2DSprite>();
        }
        // Runs last because setCardLoadingObject needs cardGraphic as the parent of the loading
        // overlay; if cardGraphic was not found, no overlay is created.
        StartCoroutine(setCardLoadingObject());
    }

    ///<summary>
    /// カードLvBox内のレベルの表示を設定します。
    ///</summary>
    public void SetBoxCardLevelValue(int level, int maxLevel)
    {
        // Both numbers are shown as plain integers; for example level 12 and maxLevel 50 show 12
        // and 50 on either side of the "/" set in Init.
        boxLevelValueLabel.text = level.ToString();
        boxLevelMaxValueLabel.text = maxLevel.ToString();
    }

    ///<summary>
    /// カードLvBox内の限界突破数の表示を設定します。
    ///</summary>
    public void SetBoxCardLimitBreakValue(int limitBreak, int maxLimitBreak)
    {
        // The current count comes from the argument; the maximum label gets the MaxLimitBreak
        // constant text.
        boxLimitBreakValueLabel.text = limitBreak.ToString();
        boxLimitBreakMaxValueLabel.text = MaxLimitBreak;
    }

    ///<summary>
    /// カードレベル表示を設定。
    ///</summary>
    public void SetCardLv(string text)
    {
        // Like the other string setters, this assumes Init found the label, because the field is
        // used without a null check.
        cardLvLabel.text = text;
    }

    ///<summary>
    /// 経験値テキスト表示を設定。
    ///</summary>
    public void SetExpText(string text)
    {
        expValueLabel.text = text;
    }

    ///<summary>
    /// 売値の表示を設定。
    ///</summary>
    public void SetPrice(string text)
    {
        priceLabel.text = text;
    }

    ///<summary>
    /// コストの表示を設定。
    ///</summary>
    public void SetCost(string text)
    {
        costLabel.text = text;
    }

    ///<summary>
    /// 攻撃力の表示を設定。
    ///</summary>
    public void SetAtt(string text)
    {
        attLabel.text = text;
    }

    ///<summary>
    /// 作者の表示を設定。
    ///</summary>
    public void SetCreator(string text)
    {
        creatorLabel.text = text;
    }

    ///<summary>
    /// 防御力の表示を設定。
    ///</summary>
    public void SetDef(string text)
    {
        defLabel.text = text;
    }

    ///<summary>
    /// 体力の表示を設定。
    ///</summary>
    public void SetHp(string text)
    {
        hpLabel.text = text;
    }

    ///<summary>
    /// カード名表示を設定。
    ///</summary>
    public void SetName(string text)
    {
        // Writes to the navigation bar label found in Init, so the name shows outside this panel.
        nameLabel.text = text;
    }

    ///<summary>
    /// スキル関連の表示を設定。
    ///</summary>
    public void SetSkill(UserCard cardData)
    {
        // A null or empty skill name hides all three skill labels and returns; the other fields of
        // cardData are not read in that case.
        if (String.IsNullOrEmpty(cardData.SkillName))
        {
            skillNameLabel.gameObject.SetActive(false);
            skillDetailLabel.gameObject.SetActive(false);
            skilllvLabel.gameObject.SetActive(false);
            return;
        }
        // The level label is left out here because its visibility depends on SkillLevel below.
        skillNameLabel.gameObject.SetActive(true);
        skillDetailLabel.gameObject.SetActive(true);
        skillNameLabel.text = cardData.SkillName;
        skillDetailLabel.text = cardData.SkillExplain;
        // A value of -1 means no skill level is shown; any other value, for example 3, is shown as
        // "LV.3".
        if (cardData.SkillLevel == -1)
        {
            skilllvLabel.gameObject.SetActive(false);
        }
        else
        {
            skilllvLabel.gameObject.SetActive(true);
            skilllvLabel.text = "LV." + cardData.SkillLevel.ToString();
        }
    }

    ///<summary>
    /// カードスプライトの設定
    ///</summary>
    public void SetCardGraphic(Sprite sprite)
    {
        cardGraphic.sprite2D = sprite;
    }

    ///<summary>
    /// 詳細パネルのフェードイン
    ///</summary>
    public void increaseAlpha()
    {
        // Fades from transparent to opaque over 0.5 seconds; ResetToBeginning before PlayForward
        // restarts from the new start value even if an earlier fade is still running.
        detailPanel.from = 0.0f;
        detailPanel.to = 1.0f;
        detailPanel.duration = 0.5f;
        detailPanel.ResetToBeginning();
        detailPanel.PlayForward();
    }

    ///<summary>
    /// 詳細パネルのフェードアウト
    ///</summary>
    public void decreaseAlpha()
    {
        // Fades out in 0.25 seconds, half the fade-in time, using the same restart order as
        // increaseAlpha.
        detailPanel.from = 1.0f;
        detailPanel.to = 0.0f;
        detailPanel.duration = 0.25f;
        detailPanel.ResetToBeginning();
        detailPanel.PlayForward();
    }

    ///<summary>
    /// 経験値バー表示を設定。
    ///</summary>
    public void SetExpBarValue(float exp, float beginExp, float endExp)
    {
        if (expBarSlider != null)
        {
            // Fraction of the current level's range: exp 150 with beginExp 100 and endExp 300
            // gives (150 - 100) / (300 - 100) = 0.25.
            float progress = (exp - beginExp) / (endExp - beginExp);
            expBarSlider.value = progress;
        }
    }

    /// <summary>
    /// レベルボックスを表示するかを指定
    /// </summary>
    public void ShowLvBox(bool iSShow){
        // Assumes Init found CardLevelBox, since the field is used without a null check.
        cardLevelBoxObj.SetActive(iSShow);
    }
    
    /// <summary>
    /// 読み込み画面の表示を指定
    /// </summary>
    public void SetCardLoadingActive(bool isActive){
        // A call made before the overlay prefab has loaded is ignored, so an early show request
        // has no effect.
        if(cardLoadingObject != null)
        {
            cardLoadingObject.SetActive(isActive);
        }
    }

    //cardGraphic上に表示させるオブジェクトを生成
    private IEnumerator setCardLoadingObject()
    {
        // Without a card graphic the coroutine ends at once and cardLoadingObject stays null.
        if (cardGraphic != null)
        {
            // Yielding on the inner coroutine keeps this coroutine running until the prefab load
            // has called back.
            yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadPrefab(UiAssetPath,
                        ResourceName.CardLoading,
                        (r)=>
                        {
                            // Instantiate already gives cardGraphic's object as the parent; the
                            // lines below rename the overlay, reset its transform and hide it.
                            cardLoadingObject = Instantiate(r, cardGraphic.gameObject) as GameObject;
                            cardLoadingObject.name = ResourceName.CardLoading;
                            cardLoadingObject.transform.parent = cardGraphic.transform;  
                            // Zero position and unit scale put the overlay at the centre of the
                            // card graphic at the graphic's own scale.
                            cardLoadingObject.transform.localPosition = Vector3.zero;
                            cardLoadingObject.transform.localScale = Vector3.one;
                            // Starts hidden; callers show it with SetCardLoadingActive(true).
                            cardLoadingObject.SetActive(false);
                        }
                ));
        }
    }

    ///<summary>
    /// カードグラフィックの拡大アニメーションです。
    ///</summary>
    public IEnumerator AnimateCardSpriteExpand(GameObject targetObj, EventDelegate.Callback callback)
    {
        // The move, scale and rotation tweens start together; the move ends at local (0, -200) and
        // the scale at 150 after 0.5 seconds.
        iTween.MoveTo(targetObj, iTween.Hash("islocal", true, "x", 0f, "y", -200f, "time", 0.5f,
                                             "easetype", iTween.EaseType.easeInOutCubic));
        iTween.ScaleTo(targetObj, iTween.Hash("islocal", true, "x", 150f, "y", 150f, "time", 0.5f,
                                              "easetype", iTween.EaseType.easeInExpo));
        // RotateBy turns by 1 on the y axis relative to the current rotation; the contraction
        // later uses RotateTo to bring y back to 0.
        iTween.RotateBy(targetObj, iTween.Hash("y", 1f, "time", 0.5f,
                                               "easetype", iTween.EaseType.easeOutQuart));
        //待機
        yield return new WaitForSeconds(0.5f);

        // Snaps to the final scale so the result does not depend on where the tween stopped; z is
        // set to 1 because ScaleTo was only given x and y.
        targetObj.transform.localScale = new Vector3(150, 150, 1);
        if (targetObj.collider != null)
        {
            targetObj.collider.transform.localScale = targetObj.transform.localScale;
        }

        // The callback runs only after the animation and the scale snap, so callers can rely on
        // the final scale.
        if (callback != null)
        {
            callback();
        }

    }

    ///<summary>
    /// カードグラフィックの縮小アニメーションです。
    ///</summary>
    public IEnumerator AnimateCardSpriteContraction(GameObject targetObj, EventDelegate.Callback callback)
    {
        // Reverses the expansion: back to local (0, 0), scale 65, and y rotation set to 0.
        iTween.MoveTo(targetObj, iTween.Hash("islocal", true, "x", 0f, "y", 0f, "time", 0.5f,
                                             "easetype", iTween.EaseType.easeInOutCubic));
        iTween.ScaleTo(targetObj, iTween.Hash("islocal", true, "x", 65f, "y", 65f, "time", 0.5f,
                                              "easetype", iTween.EaseType.easeOutExpo));
        // The rotation takes 0.4 seconds, so it ends before the 0.5-second wait below.
        iTween.RotateTo(targetObj, iTween.Hash("y", 0f, "time", 0.4f,
                                               "easetype", iTween.EaseType.easeOutQuart));
        //待機
        yield return new WaitForSeconds(0.5f);

        // Snaps to the resting scale of 65 with z at 1, matching the value the expansion started
        // from if it began at rest.
        targetObj.transform.localScale = new Vector3(65, 65, 1);
        if (targetObj.collider != null)
        {
            targetObj.collider.transform.localScale = targetObj.transform.localScale;
        }

        // Called after the contraction has settled, in the same way as in AnimateCardSpriteExpand.
        if (callback != null)
        {
            callback();
        }

    }
}
