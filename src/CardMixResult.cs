/*
 * Shows the outcome of a card mix. ShowCardMixResult stores the before and after card data in
 * static fields, and Init builds the view, fills it with the before values and starts the
 * animateShowResult coroutine. That coroutine plays a result effect, fills the experience bar once
 * per gained level while stepping the level box, and then calls showResult. showResult reveals the
 * after values and starts afterResult, which swaps the card image when the card Id changed. The
 * flags isShowResult and isShowResultSkip link the coroutines to the OK button: the first press
 * skips straight to showResult, and a press after the result is shown returns to the CardMix page
 * and destroys this one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;


/// <summary>
/// Result page for a card mix. Every label and control it writes is cached by InitView, so InitView
/// has to run before any of the Set, Show, Hide or step methods below.
/// </summary>
public class CardMixResult : PageBase
{
	// ===========================================================================
	// Structures
	// ===========================================================================
	private struct ResourceName
	{
		/// <summary>
		/// Base names of assets in the uiparts bundle. InitView adds ".png" to the sprite names and
		/// the effect loaders add ".prefab". LevelUpSoundName and LimitBreakChangeSoundName are
		/// passed to MC_Sound as sound keys instead.
		/// </summary>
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
		public const string LevelUpSoundName = "CardMix_LevelUp";
		public const string SmallEnhanceEffectName = "Effect_Enhance_S";
		public const string MediumEnhanceEffectName = "Effect_Enhance_M";
		public const string LargeEnhanceEffectName = "Effect_Enhance_L";
		public const string LimitBreakChangeEffectName = "LimitBreak_Change";
		public const string LimitBreakChangeSoundName = "LimitBreak_Change";
	}

	// ===========================================================================
	// Variables
	// ===========================================================================
	public GameObject CardMixObj;
	/// <summary>
	/// Card image. Init sets it up from the before data, and afterResult switches it to the after
	/// data when the card Id changes.
	/// </summary>
	public CardSprite CardSprite;
	private MC_CardList mCardList = null;
	// Before Parameter
	private static UserCard beforeResultCardData = null;
	// After Parameter
	private static UserCard afterResultCardData = null;
	/// <summary>
	/// These fields are static, so the data stored by ShowCardMixResult is shared by every instance
	/// and outlives this page. enhanceResultType picks the effect prefab and voice, and resultMode
	/// decides both the card swap in afterResult and what the OK button does. Init reads the before
	/// and after cards directly, so it throws if either is still null.
	/// </summary>
	private static CardEnhanceResultType enhanceResultType = CardEnhanceResultType.None;
	private static CardStrengthenResultMode resultMode = CardStrengthenResultMode.NormalMix;
	// show flag
	private bool isShowResult = false;
	// effect
	private GameObject enhanceEffectObj = null;
	/// <summary>
	/// These effect instances are parented to another transform rather than to this page, which is
	/// why OnDestroy destroys them explicitly.
	/// </summary>
	private GameObject limitBreakChangeEffectObj = null;
	/// <summary>
	/// Used only as a presence check: when no Front_Camera object was found, neither effect is
	/// created.
	/// </summary>
	private GameObject touchParticleCameraObj = null;
	// UI Component Object
	private Text beforeAttLabel = null;
	/// <summary>
	/// Filled by InitView. For each stat, the arrow and after labels form a pair that is collapsed
	/// to zero width in Init and slid back in by showResult.
	/// </summary>
	private Text beforeDefLabel = null;
	private Text beforeHpLabel = null;
	private Text beforeCardLevelLabel = null;
	private Text arrowAttLabel = null;
	private Text arrowDefLabel = null;
	private Text arrowHpLabel = null;
	private Text arrowCardLevelLabel = null;
	private Text afterAttLabel = null;
	private Text afterDefLabel = null;
	private Text afterHpLabel = null;
	private Text afterCardLevelLabel = null;
	private Text boxLevelValueLabel = null;
	private Text boxMaxLevelValueLabel = null;
	private Text boxMixValueLabel = null;
	private Text boxMixMaxValueLabel = null;
	private Text skillDetailLabel = null;
	private Text skillNameLabel = null;
	private Text skilllvLabel = null;
	private Text expValueLabel = null;
	private Slider expBarSlider = null;
	private Text cardNameLabel = null;
	private GameObject expValueObject = null;
	private Text okButtonLabel = null;
	private Button okButton = null;
	// flags
	private bool isShowResultSkip = false;
	// constant
	private const string UiAssetPath = "uiparts";
	/// <summary>
	/// Amount stepBoxCardMaxLevelValue adds to the displayed max level on each call, e.g. "40"
	/// becomes "50".
	/// </summary>
	public const int MaxLevelStepValue = 10;

	void Start()
	{
	}
	void Update()
	{
	}

	/// <summary>
	/// Looks up named children of this page, gives them sprites from the uiparts bundle and
	/// localized captions from MC_CommonText, and caches the Text, Slider and Button components for
	/// later use. Values are written by the Set methods afterwards.
	/// </summary>
	public void InitView()
	{
		// Every sprite loaded below comes from this one bundle.
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiAssetPath);
		GameObject obj = null;
		GameObject baseObj = null;
		Sprite spr = null;
		Text baseText = null;

		// Base Background
		baseObj = gameObject.transform.Find("Background").gameObject;
		if (baseObj != null) {
			Image img = (Image)baseObj.GetComponent<Image>();
			if (img != null) {
				spr = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.Background));
				img.sprite = spr;
			}
		}

		// Card Data Texts
		baseObj = gameObject.transform.Find("CardDataTexts").gameObject;
		if (baseObj != null) {
			// Base Background
			Image img = (Image)baseObj.GetComponent<Image>();
			if (img != null) {
				spr = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardDataBackground));
				img.sprite = spr;
			}

			// Att
			GameObject cardDataObj = baseObj.transform.Find("CardDataFrame_Att").gameObject;
			if (cardDataObj != null) {
				// Title
				obj = cardDataObj.transform.Find("Text").gameObject;
				if (obj != null) {
					baseText = (Text)obj.GetComponent< Text>();
					if (baseText != null) {
						baseText.text = Singleton<MC_CommonText>.getInstance.Get("Attack");
					}
				}

				// Background
				Image bkImg = (Image)cardDataObj.GetComponent< Image>();
				if (bkImg != null) {
					// spr keeps this status background sprite until the Level frame is done. The
					// Def, Hp and Level frames reuse it, so any load inserted before them would
					// change their backgrounds too.
					spr = assetBundle.LoadAsset< Sprite>(string.Format("{0}.png", ResourceName.CardDataStatusBackground));
					bkImg.sprite = spr;
				}
				obj = cardDataObj.transform.Find("BeforeValue").gameObject;
				if (obj != null) {
					beforeAttLabel = (Text)obj.GetComponent< Text>();
				}
				obj = cardDataObj.transform.Find("Arrow").gameObject;
				if (obj != null) {
					arrowAttLabel = (Text)obj.GetComponent< Text>();
					arrowAttLabel.text = "→";
				}
				obj = cardDataObj.transform.Find("AfterValue").gameObject;
				if (obj != null) {
					afterAttLabel = (Text)obj.GetComponent< Text>();
				}
			}

			// Def
			cardDataObj = baseObj.transform.Find("CardDataFrame_Def").gameObject;
			if (cardDataObj != null) {
				// Title
				obj = cardDataObj.transform.Find("Text").gameObject;
				if (obj != null) {
					baseText = (Text)obj.GetComponent< Text>();
					if (baseText != null) {
						baseText.text = Singleton<MC_CommonText>.getInstance.Get("Def");
					}
				}
				
				// Background
				Image bkImg = (Image)cardDataObj.GetComponent< Image>();
				if (bkImg != null) {
					// Do not load sprite, because this sprite was been loaded.
					bkImg.sprite = spr;
				}
				obj = cardDataObj.transform.Find("BeforeValue").gameObject;
				if (obj != null) {
					beforeDefLabel = (Text)obj.GetComponent< Text>();
				}
				obj = cardDataObj.transform.Find("Arrow").gameObject;
				if (obj != null) {
					arrowDefLabel = (Text)obj.GetComponent< Text>();
					arrowDefLabel.text = "→";
				}
				obj = cardDataObj.transform.Find("AfterValue").gameObject;
				if (obj != null) {
					afterDefLabel = (Text)obj.GetComponent< Text>();
				}
			}

			// Hp
			cardDataObj = baseObj.transform.Find("CardDataFrame_Hp").gameObject;
			if (cardDataObj != null) {
				// Title
				obj = cardDataObj.transform.Find("Text").gameObject;
				if (obj != null) {
					baseText = (Text)obj.GetComponent< Text>();
					if (baseText != null) {
						baseText.text = Singleton<MC_CommonText>.getInstance.Get("HP");
					}
				}
				
				// Background
				Image bkImg = (Image)cardDataObj.GetComponent< Image>();
				if (bkImg != null) {
					// Do not load sprite, because this sprite was been loaded.
					bkImg.sprite = spr;
				}
				obj = cardDataObj.transform.Find("BeforeValue").gameObject;
				if (obj != null) {
					beforeHpLabel = (Text)obj.GetComponent< Text>();
				}
				obj = cardDataObj.transform.Find("Arrow").gameObject;
				if (obj != null) {
					arrowHpLabel = (Text)obj.GetComponent< Text>();
					arrowHpLabel.text = "→";
				}
				obj = cardDataObj.transform.Find("AfterValue").gameObject;
				if (obj != null) {
					afterHpLabel = (Text)obj.GetComponent< Text>();
				}
			}

			// Card Level
			cardDataObj = baseObj.transform.Find("CardDataFrame_Level").gameObject;
			if (cardDataObj != null) {
				// Title
				obj = cardDataObj.transform.Find("Text").gameObject;
				if (obj != null) {
					baseText = (Text)obj.GetComponent< Text>();
					if (baseText != null) {
						baseText.text = Singleton<MC_CommonText>.getInstance.Get("Level");
					}
				}
				
				// Background
				Image bkImg = (Image)cardDataObj.GetComponent< Image>();
				if (bkImg != null) {
					// Do not load sprite, because this sprite was been loaded.
					bkImg.sprite = spr;
				}
				obj = cardDataObj.transform.Find("BeforeValue").gameObject;
				if (obj != null) {
					beforeCardLevelLabel = (Text)obj.GetComponent< Text>();
				}
				obj = cardDataObj.transform.Find("Arrow").gameObject;
				if (obj != null) {
					arrowCardLevelLabel = (Text)obj.GetComponent< Text>();
					if(arrowCardLevelLabel != null){
						arrowCardLevelLabel.text = "→";
					}
				}
				obj = cardDataObj.transform.Find("AfterValue").gameObject;
				if (obj != null) {
					afterCardLevelLabel = (Text)obj.GetComponent< Text>();
				}
			}
		}

		// Level Box
		Transform trns = gameObject.transform.Find("CardLevelBox");
		if (trns != null) {
			GameObject cardLevelBox = trns.gameObject;
			// Background
			Image cardLevelBoxImg = (Image)cardLevelBox.GetComponent<Image>();
			if (cardLevelBoxImg != null) {
				spr = assetBundle.LoadAsset< Sprite>(string.Format("{0}.png", ResourceName.CardLevelBox));
				cardLevelBoxImg.sprite = spr;
			}
			// Limit Break Count
			Transform lbTrns = cardLevelBox.transform.Find("LimitBreakValueTexts");
			if (lbTrns != null) {
				obj = lbTrns.transform.Find("LimitBreakValue").gameObject;
				if (obj != null) {
					boxMixValueLabel = (Text)obj.GetComponent< Text>();
				}
				obj = lbTrns.transform.Find("Separate").gameObject;
				if (obj != null) {
					baseText = (Text)obj.GetComponent< Text>();
					if (baseText != null) {
						baseText.text = "/";
					}
				}
				obj = lbTrns.transform.Find("MaxLimitBreakValue").gameObject;
				if (obj != null) {
					boxMixMaxValueLabel = (Text)obj.GetComponent< Text>();
				}
			}
			// Card Level
			Transform lvTrns = cardLevelBox.transform.Find("LevelValueTexts");
			if (lvTrns != null) {
				obj = lvTrns.transform.Find("Text").gameObject;
				if (obj != null) {
					baseText = (Text)obj.GetComponent< Text>();
					if (baseText != null) {
						baseText.text = Singleton<MC_CommonText>.getInstance.Get("Level");
					}
				}
				// This value is incremented once per gained level during the gauge animation, then
				// replaced with the after level in showResult.
				obj = lvTrns.transform.Find("LevelValue").gameObject;
				if (obj != null) {
					boxLevelValueLabel = (Text)obj.GetComponent< Text>();
				}
				obj = lvTrns.transform.Find("Separate").gameObject;
				if (obj != null) {
					obj.GetComponent< Text>().text = "/";
				}
				obj = lvTrns.transform.Find("MaxLevelValue").gameObject;
				if (obj != null) {
					boxMaxLevelValueLabel = (Text)obj.GetComponent< Text>();
				}
			}
		}
		// Skill
		Transform skillTextsTrns = gameObject.transform.Find("SkillTexts");
		if (skillTextsTrns != null) {
			GameObject skillObj = skillTextsTrns.gameObject;
			
			// Background
			Image bkImg = (Image)skillObj.GetComponent< Image>();
			if (bkImg != null) {
				spr = assetBundle.LoadAsset< Sprite>(string.Format("{0}.png", ResourceName.CardDataSkillBackground));
				bkImg.sprite = spr;
			}
			
			// Title
			obj = skillObj.transform.Find("CardDetailFrame_Skill").gameObject;
			if (obj != null) {
				bkImg = (Image)obj.GetComponent<Image>();
				if (bkImg != null) {
					spr = assetBundle.LoadAsset< Sprite>(string.Format("{0}.png", ResourceName.SkillIcon));
					bkImg.sprite = spr;
				}
			}
			obj = skillObj.transform.Find("CardDetail_SkillDetail").gameObject;
			if (obj != null) {
				skillDetailLabel = (Text)obj.GetComponent< Text>();
			}
			obj = skillObj.transform.Find("CardDetail_SkillName").gameObject;
			if (obj != null) {
				skillNameLabel = (Text)obj.GetComponent< Text>();
			}
			obj = skillObj.transform.Find("CardDetail_SkillLv").gameObject;
			if (obj != null) {
				skilllvLabel = (Text)obj.GetComponent< Text>();
			}
		}
		// Exp
		Transform expTextsTrns = gameObject.transform.Find("ExpTexts");
		if (expTextsTrns != null) {
			Transform expBarTrns = expTextsTrns.transform.Find("ExpBar");
			if (expBarTrns != null) {
				expBarSlider = expBarTrns.GetComponent< Slider>();
				// Expbar title
				obj = expBarTrns.transform.Find("Text").gameObject;
				if (obj != null) {
					baseText = (Text)obj.GetComponent< Text>();
					if (baseText != null) {
						baseText.text = Singleton<MC_CommonText>.getInstance.Get("ExpLabel");
					}
				}
				// Background
				obj = expBarTrns.transform.Find("Background").gameObject;
				if (obj != null) {
					Image imgGauge = (Image)obj.GetComponent< Image>();
					if (imgGauge != null) {
						spr = assetBundle.LoadAsset< Sprite>(string.Format("{0}.png", ResourceName.ExpBarBackground));
						imgGauge.sprite = spr;
					}
				}
				// Foreground
				obj = expBarTrns.transform.Find("Fill Area").transform.Find("Foreground").gameObject;
				if (obj != null) {
					Image imgGauge = (Image)obj.GetComponent< Image>();
					if (imgGauge != null) {
						spr = assetBundle.LoadAsset< Sprite>(string.Format("{0}.png", ResourceName.ExpBarForeground));
						imgGauge.sprite = spr;
					}
				}
				// Main Background
				obj = expBarTrns.transform.Find("MainBackground").gameObject;
				if (obj != null) {
					Image imgGauge = (Image)obj.GetComponent< Image>();
					if (imgGauge != null) {
						spr = assetBundle.LoadAsset< Sprite>(string.Format("{0}.png", ResourceName.ExpBarMainBackground));
						imgGauge.sprite = spr;
					}
				}
			}
			// Exp value
			expValueObject = expTextsTrns.transform.Find("ExpOnExpBar").gameObject;
			if (expValueObject != null) {
				obj = expValueObject.transform.Find("ExpValue").gameObject;
				if (obj != null) {
					expValueLabel = (Text)obj.GetComponent< Text>();
				}
			}
		}
		// Card Name
		obj = gameObject.transform.Find("CardName").gameObject;
		if (obj != null) {
			Image img = (Image)obj.GetComponent< Image>();
			if (img != null) {
				spr = assetBundle.LoadAsset< Sprite>(string.Format("{0}.png", ResourceName.CardNameHeader));
				img.sprite = spr;
			}
			obj = obj.transform.Find("Text").gameObject;
			if (obj != null) {
				cardNameLabel = (Text)obj.GetComponent< Text>();
			}
		}

		// Ok Button
		obj = gameObject.transform.Find("OkButton").gameObject;
		if (obj != null) {
			okButton = (Button)obj.GetComponent<Button>();
			Image imgGauge = (Image)obj.GetComponent< Image>();
			if (imgGauge != null) {
				spr = assetBundle.LoadAsset< Sprite>(string.Format("{0}.png", ResourceName.OkButton));
				imgGauge.sprite = spr;
			}
			obj = obj.transform.Find("Text").gameObject;
			if (obj != null) {
				okButtonLabel = (Text)obj.GetComponent< Text>();
			}
		}
		// Clears any skip request so a freshly built view starts its animation unskipped.
		isShowResultSkip = false;
	}

	/// <summary>
	/// Precondition: ShowCardMixResult or an earlier call must have set the static card data. Init
	/// shows the before state, hides the after values, and starts the result coroutine.
	/// </summary>
	public void Init()
	{
		// GameObject.Find only returns active objects, so CardMix must still be active here.
		// OnOkButtonClick later reactivates it before calling its Init.
		CardMixObj = GameObject.Find("CardMix");
		touchParticleCameraObj = GameObject.Find("Front_Camera");
		
		InitView();
		
		SetName(beforeResultCardData.Name);
		SetBoxCardMixValue(beforeResultCardData.LimitBreakCount, beforeResultCardData.MaxLimitBreakCount);
		SetBoxCardLevelValue(beforeResultCardData.Level, beforeResultCardData.MaxLevel);
		SetAtt(beforeResultCardData.Attack, afterResultCardData.Attack);
		SetDef(beforeResultCardData.Defense, afterResultCardData.Defense);
		SetHp(beforeResultCardData.Hp, afterResultCardData.Hp);
		SetLevel(beforeResultCardData.Level, afterResultCardData.Level);
		SetSkill(beforeResultCardData);

		if (CardSprite != null)
		{
			// AssetName is parsed as an int here, so a non-numeric asset name throws
			// FormatException.
			CardSprite.GetComponent<MC_Card>().setup( MC_Def.E_CARD_TYPE.CARD_M, int.Parse( beforeResultCardData.AssetName ) );
			// card: attribute
            MC_Master.createAttributeIcon((int)beforeResultCardData.Attribute, "m", CardSprite.gameObject, SpriteAlignment.TopLeft, 0, 0, 46);
		}

		// The text is built from the after card but stays hidden by HideExpValueLabel until
		// showResult.
		SetExpText(GetExpText(afterResultCardData));
		SetExpBarValue(beforeResultCardData.Exp, beforeResultCardData.LevelBeginExp, beforeResultCardData.LevelEndExp);
		SetOkButtonLabelText(Singleton<MC_CommonText>.getInstance.Get("Skip"));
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
	/// Writes the current and maximum level into the level box. The step methods read the current
	/// text back later, so it has to stay a plain integer.
	/// </summary>
	public void SetBoxCardLevelValue(int level, int maxLevel)
	{
		boxLevelValueLabel.text = level.ToString();
		boxMaxLevelValueLabel.text = maxLevel.ToString();
	}

	/// <summary>
	/// Increments the displayed level by parsing the label text, e.g. "5" becomes "6". If the text
	/// does not parse, the label is left unchanged.
	/// </summary>
	private void stepBoxCardLevelValue()
	{
		int nowValue = -1;
		if (int.TryParse(boxLevelValueLabel.text, out nowValue)) {
			boxLevelValueLabel.text = (++nowValue).ToString();
		}
	}

	/// <summary>
	/// Adds MaxLevelStepValue to the parsed max level text. Non-numeric text is left as it is.
	/// </summary>
	private void stepBoxCardMaxLevelValue()
	{
		int nowValue = -1;
		if (int.TryParse(boxMaxLevelValueLabel.text, out nowValue)) {
			boxMaxLevelValueLabel.text = (nowValue + MaxLevelStepValue).ToString();
		}
	}

	public void SetBoxCardMixValue(int limitBreak, int maxMix)
	{
		boxMixValueLabel.text = limitBreak.ToString();
		boxMixMaxValueLabel.text = maxMix.ToString();
	}

	/// <summary>
	/// Same parse-and-increment as the level box, applied to the limit break count label.
	/// </summary>
	private void stepBoxCardMixValue()
	{
		int nowValue = -1;
		if (int.TryParse(boxMixValueLabel.text, out nowValue)) {
			boxMixValueLabel.text = (++nowValue).ToString();
		}
	}

	public void SetExpText(string text)
	{
		expValueLabel.text = text;
	}

	/// <summary>
	/// The after value turns red when it differs from the before value and stays black otherwise.
	/// SetDef, SetHp and SetLevel follow the same rule.
	/// </summary>
	public void SetAtt(int beforeValue, int afterValue)
	{
		beforeAttLabel.text = beforeValue.ToString();
		afterAttLabel.text = afterValue.ToString();
		afterAttLabel.color = (beforeValue == afterValue)? Color.black : Color.red;
	}

	public void SetDef(int beforeValue, int afterValue)
	{
		beforeDefLabel.text = beforeValue.ToString();
		afterDefLabel.text = afterValue.ToString();
		afterDefLabel.color = (beforeValue == afterValue)? Color.black : Color.red;
	}

	public void SetHp(int beforeValue, int afterValue)
	{
		beforeHpLabel.text = beforeValue.ToString();
		afterHpLabel.text = afterValue.ToString();
		afterHpLabel.color = (beforeValue == afterValue)? Color.black : Color.red;
	}

	public void SetLevel(int beforeValue, int afterValue)
	{
		beforeCardLevelLabel.text = beforeValue.ToString();
		afterCardLevelLabel.text = afterValue.ToString();
		afterCardLevelLabel.color = (beforeValue == afterValue)? Color.black : Color.red;
	}

	public void SetName(string text)
	{
		cardNameLabel.text = text;
	}

	/// <summary>
	/// An empty or null skill name hides all three skill labels. Otherwise name and detail are
	/// shown, and the level label appears only when SkillLevel is not -1, formatted as "LV." plus
	/// the number.
	/// </summary>
	public void SetSkill(UserCard cardData)
	{
		if (string.IsNullOrEmpty(cardData.SkillName)) {
			skillNameLabel.gameObject.SetActive(false);
			skillDetailLabel.gameObject.SetActive(false);
			skilllvLabel.gameObject.SetActive(false);
		} else {
			skillNameLabel.gameObject.SetActive(true);
			skillDetailLabel.gameObject.SetActive(true);
			skillNameLabel.text = cardData.SkillName;
			skillDetailLabel.text = cardData.SkillExplain;
			if (cardData.SkillLevel == -1) {
				skilllvLabel.gameObject.SetActive(false);
			} else {
				skilllvLabel.gameObject.SetActive(true);
				skilllvLabel.text = "LV." + cardData.SkillLevel;
			}
		}
	}

	/// <summary>
	/// Strips the "LV." prefix, parses the rest and writes it back one higher, e.g. "LV.3" becomes
	/// "LV.4".
	/// </summary>
	private void stepSkillLevelValue()
	{
		int level = -1;
		if (int.TryParse(skilllvLabel.text.Replace("LV.", string.Empty), out level)) {
			skilllvLabel.text = "LV." + (++level);
		}
	}

	public void SetExpBarValue(float exp, float beginExp, float endExp)
	{
		if (expBarSlider != null) {
		}
	}

	public void ShowExpValueLabel()
	{
		expValueObject.SetActive(true);
	}

	public void HideExpValueLabel()
	{
		expValueObject.SetActive(false);
	}

	public void SetOkButtonLabelText(string text)
	{
		okButtonLabel.text = text;
	}

	public void SetShowResultSkipFlag(bool skip)
	{
		isShowResultSkip = skip;
	}

	public void SetOkButtonEnable(bool enable)
	{
		okButton.interactable = enable;
	}

	/// <summary>
	/// Sets only the x scale to zero and keeps y and z. The label collapses horizontally, so
	/// showAnimateSlideInLabel can widen it back to 1.
	/// </summary>
	private void hideAnimateAfterLabel(Text arrowLabel, Text afterValueLabel)
	{
		arrowLabel.transform.localScale = new Vector3(0, arrowLabel.transform.localScale.y, arrowLabel.transform.localScale.z);
		afterValueLabel.transform.localScale = new Vector3(0, afterValueLabel.transform.localScale.y, afterValueLabel.transform.localScale.z);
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

	/// <summary>
	/// The arrow starts growing after delay and the value 0.7 s later, each over 0.8 s. With delay
	/// 0.3 the arrow runs from 0.3 to 1.1 s and the value from 1.0 to 1.8 s.
	/// </summary>
	private void showAnimateSlideInLabel(Text arrowLabel, Text afterLabel, float delay)
	{
		iTween.ScaleTo(arrowLabel.gameObject, iTween.Hash(
			"time", 0.8f,
			"delay", delay,
			"x", 1
		));

		iTween.ScaleTo(afterLabel.gameObject, iTween.Hash(
			"time", 0.8f,
			"delay", (delay + 0.7f),
			"x", 1
		));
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

	/// <summary>
	/// Pulses the label through scales 0.5, 1.5 and 1.0 over three 0.2 s tweens, waits until delay
	/// + 0.6 s has passed, and then runs callBack. If skip is already set when this starts, it
	/// neither tweens nor calls back.
	/// </summary>
	private IEnumerator animateScaleLabel(Text targetLabel, float delay, Action callBack)
	{
		if (isShowResultSkip == false) {
			iTween.ScaleTo(targetLabel.gameObject, iTween.Hash(
				"time", 0.2f,
				"delay", delay,
				"x", 0.5f,
				"y", 0.5f
			));
			iTween.ScaleTo(targetLabel.gameObject, iTween.Hash(
				"time", 0.2f,
				"delay", (delay + 0.2f),
				"x", 1.5f,
				"y", 1.5f
			));
			iTween.ScaleTo(targetLabel.gameObject, iTween.Hash(
				"time", 0.2f,
				"delay", (delay + 0.2f + 0.2f),
				"x", 1.0f,
				"y", 1.0f
			));
			yield return new WaitForSeconds(delay + 0.2f + 0.2f + 0.2f);
		}
		if (isShowResultSkip == false && callBack != null) {
			callBack();
		}
	}

	/// <summary>
	/// Records the text, starts the pulse, and polls every frame until the callback has changed the
	/// text or a skip is requested. The scale is then forced back to one. The other three
	/// StepAnimateScale methods work the same way on their own labels.
	/// </summary>
	public IEnumerator StepAnimateScaleBoxMixLabel(float delay)
	{
		string beforeValue = boxMixValueLabel.text;
		StartCoroutine(animateScaleLabel(boxMixValueLabel, delay, stepBoxCardMixValue));
		while (isShowResultSkip == false && beforeValue == boxMixValueLabel.text) {
			yield return null;
		}
		boxMixValueLabel.transform.localScale = Vector3.one;
	}

	public IEnumerator StepAnimateScaleBoxLevelLabel(float delay)
	{
		string beforeValue = boxLevelValueLabel.text;
		StartCoroutine(animateScaleLabel(boxLevelValueLabel, delay, stepBoxCardLevelValue));
		while (isShowResultSkip == false && beforeValue == boxLevelValueLabel.text) {
			yield return null;
		}
		boxLevelValueLabel.transform.localScale = Vector3.one;
	}

	public IEnumerator StepAnimateScaleBoxMaxLevelLabel(float delay)
	{
		string beforeValue = boxMaxLevelValueLabel.text;
		StartCoroutine(animateScaleLabel(boxMaxLevelValueLabel, delay, stepBoxCardMaxLevelValue));
		while (isShowResultSkip == false && beforeValue == boxMaxLevelValueLabel.text) {
			yield return null;
		}
		boxMaxLevelValueLabel.transform.localScale = Vector3.one;
	}

	public IEnumerator StepAnimateScaleSkillLevelLabel(float delay)
	{
		string beforeValue = skilllvLabel.text;
		StartCoroutine(animateScaleLabel(skilllvLabel, delay, stepSkillLevelValue));
		while (isShowResultSkip == false && beforeValue == skilllvLabel.text) {
			yield return null;
		}
		skilllvLabel.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Called with the number of levels gained, which is the after level minus the before level.
	/// Zero or a negative count skips the per-level loop. The voice plays once, whatever the count.
	/// </summary>
	public IEnumerator AnimateExpGauge(int levelUpCount, float afterExp, float afterBeginExp, float afterEndExp)
	{
		if (levelUpCount > 0){
			Singleton<MC_Sound>.getInstance.loadPlayCharaSE("vo_lv_up");
		}
		
		// Per gained level, the bar fills by 0.05 every 0.01 s up to 1.0, which takes at most 20
		// steps from empty. Then the level-up sound plays, the level box steps up by one, and the
		// bar resets to zero.
		for (int i = 0; i < levelUpCount; ++i) {
			while (isShowResultSkip == false && expBarSlider.value < 1.0f) {
				expBarSlider.value += 0.05f;
				yield return new WaitForSeconds(0.01f);
			}
			
			if (isShowResultSkip == false) {
				Singleton<MC_Sound>.getInstance.loadPlaySE(ResourceName.LevelUpSoundName);
			}
			yield return StartCoroutine(StepAnimateScaleBoxLevelLabel(0.0f));
			expBarSlider.value = 0.0f;
		}
		
		// After the level-ups, the bar fills from its current value toward the after card's
		// fraction within its level. A fraction of zero or less leaves it where it is.
		float endValue = CalcUiSliderValue(afterExp, afterBeginExp, afterEndExp);
		if (endValue > 0) {
			float stepValue = 0.05f;
			float leftValue = endValue - expBarSlider.value;
			// The loop only stops once the bar reaches endValue or a skip is requested; the
			// final step is the remainder and sets the bar to endValue. Example: endValue 0.12
			// steps 0.05, 0.05, then 0.02.
			while (isShowResultSkip == false && expBarSlider.value < endValue) {
				stepValue = (leftValue >= 0.05f)? 0.05f : leftValue;
				leftValue -= stepValue;
				expBarSlider.value = (leftValue <= 0f)? endValue : expBarSlider.value + stepValue;
				yield return new WaitForSeconds(0.01f);
			}
		}
	}

	/// <summary>
	/// Chooses the Large, Medium or Small effect prefab from enhanceResultType. Other values leave
	/// the name empty, and the method returns when no prefab loads. The instance starts inactive so
	/// animateShowResult can place it first.
	/// </summary>
	private void setEnhanceEffect()
	{
		if (touchParticleCameraObj != null) {
			string effectName = string.Empty;
			switch (enhanceResultType) {
			case CardEnhanceResultType.Large:
				effectName = ResourceName.LargeEnhanceEffectName;
				break;
			case CardEnhanceResultType.Medium:
				effectName = ResourceName.MediumEnhanceEffectName;
				break;
			case CardEnhanceResultType.Small:
				effectName = ResourceName.SmallEnhanceEffectName;
				break;
			default:
				break;
			}

			AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiAssetPath);
			GameObject effect = assetBundle.LoadAsset<GameObject>(string.Format("{0}.prefab", effectName));
			if (effect == null) {
				return;
			}
			enhanceEffectObj = GameObject.Instantiate(effect) as GameObject;
			// The callback moves every object that has a Renderer onto the "FG" sorting layer and
			// returns true.
			MC_Master.setMaterial_Shader( enhanceEffectObj, 9, ( GameObject go ) => {
				if( go.GetComponent<Renderer>() )
					go.GetComponent<Renderer>().sortingLayerName = "FG";
				return true;
			});
			enhanceEffectObj.transform.SetParent(age.goLayout.transform);
			enhanceEffectObj.SetActive(false);
		}
	}

	/// <summary>
	/// Builds the limit break change effect the same way. afterResult activates it while the card
	/// image is swapped.
	/// </summary>
	private void setMixChangeEffect()
	{
		if (touchParticleCameraObj != null) {
			AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiAssetPath);
			GameObject effect = assetBundle.LoadAsset<GameObject>(string.Format("{0}.prefab", ResourceName.LimitBreakChangeEffectName));
			limitBreakChangeEffectObj = GameObject.Instantiate(effect) as GameObject;
			MC_Master.setMaterial_Shader( limitBreakChangeEffectObj, 9, ( GameObject go ) => {
				if( go.GetComponent<Renderer>() )
					go.GetComponent<Renderer>().sortingLayerName = "FG";
				return true;
			});
			limitBreakChangeEffectObj.transform.SetParent(age.goLayout.transform);
			limitBreakChangeEffectObj.SetActive(false);
		}
	}

	/// <summary>
	/// Timeline: 0.5 s pause, then, if an effect exists, a voice, 3 s of the effect placed at the
	/// card graphic's local position, and its destruction. After that the gauge animation runs, and
	/// only then showResult. OnOkButtonClick can cut this short with StopAllCoroutines.
	/// </summary>
	private IEnumerator animateShowResult()
	{
		// Display Mix Success effect
		setEnhanceEffect();
		yield return new WaitForSeconds(0.5f);
		if (enhanceEffectObj != null) {
			if (enhanceResultType == CardEnhanceResultType.None) {
				Singleton<MC_Sound>.getInstance.loadPlayCharaSE("vo_synthesis_success");
			} else {
				Singleton<MC_Sound>.getInstance.loadPlayCharaSE("vo_synthesis_great_success");
			}
			enhanceEffectObj.transform.localPosition = transform.Find("CardGraphicSprite").transform.localPosition;
			enhanceEffectObj.SetActive(true);
			yield return new WaitForSeconds(3.0f);
			Destroy(enhanceEffectObj);
		}
		// show effect
		yield return StartCoroutine(AnimateExpGauge(afterResultCardData.Level - beforeResultCardData.Level,
		                                            afterResultCardData.Exp,
		                                            afterResultCardData.LevelBeginExp,
		                                            afterResultCardData.LevelEndExp));
		// show Result
		showResult();
	}

	/// <summary>
	/// Reached either at the end of animateShowResult or straight from a skip. It shows all after
	/// values and slides in the four after labels at 0.1 s intervals. Setting isShowResult then
	/// makes the next OK press leave the page.
	/// </summary>
	private void showResult()
	{
		SetExpBarValue(afterResultCardData.Exp, afterResultCardData.LevelBeginExp, afterResultCardData.LevelEndExp);
		ShowExpValueLabel();
		
		SetBoxCardLevelValue(afterResultCardData.Level, afterResultCardData.MaxLevel);
		SetBoxCardMixValue(afterResultCardData.LimitBreakCount, afterResultCardData.MaxLimitBreakCount);
		ShowAnimateAfterAttLabel(0.0f);
		ShowAnimateAfterDefLabel(0.1f);
		ShowAnimateAfterHpLabel(0.2f);
		ShowAnimateAfterLevelLabel(0.3f);
		
		SetSkill(afterResultCardData);

		// This is started after any StopAllCoroutines from a skip, so the card swap still runs
		// when the animation was skipped.
		StartCoroutine(afterResult());
		
		isShowResult = true;
		SetOkButtonLabelText(Singleton<MC_CommonText>.getInstance.Get("OkButtonText"));
	}

	/// <summary>
	/// Runs only in NormalMix mode when the card Id changed. The OK button stays disabled for the
	/// whole swap so the page cannot be left midway.
	/// </summary>
	private IEnumerator afterResult(){
		// if limit break success then change card sprite
		if (resultMode == CardStrengthenResultMode.NormalMix && 
		    beforeResultCardData.Id != afterResultCardData.Id) {
			// update button disable
			SetOkButtonEnable(false);
			// effect
			setMixChangeEffect();
			// update card sprite
			CardSprite.CardSize = global::MC_Def.CardSpriteSize.Medium;
			// The new card data is preloaded while the old image is still shown. The loop waits
			// for it before any effect starts.
			CardSprite.PresetCardData(afterResultCardData);
			while (CardSprite.IsPresetReady == false) {
				yield return null;
			}
			yield return new WaitForSeconds(0.5f);
			// start change effect
			if (limitBreakChangeEffectObj != null) {
				limitBreakChangeEffectObj.SetActive(true);
				Singleton<MC_Sound>.getInstance.loadPlaySE(ResourceName.LimitBreakChangeSoundName);
				yield return new WaitForSeconds(0.5f);
				// change sprite
				CardSprite.gameObject.SetActive(false);
				yield return new WaitForSeconds(1.2f);
				CardSprite.SwitchCardData();
				CardSprite.gameObject.SetActive(true);
			}
			// update name
			SetName(afterResultCardData.Name);
			// button enable
			SetOkButtonEnable(true);
		}
	}

	/// <summary>
	/// Needed because both effect instances are parented outside this page and would outlive it.
	/// </summary>
	void OnDestroy()
	{
		if (enhanceEffectObj != null) {
			Destroy(enhanceEffectObj);
		}

		if (limitBreakChangeEffectObj != null) {
			Destroy(limitBreakChangeEffectObj);
		}
	}

	// ==========================================================================
	// callback
	// ==========================================================================
	public void ShowCardMixResult( UserCard beforeCardData, UserCard afterCardData, CardEnhanceResultType type, CardStrengthenResultMode mode)
	{
		// Stored statically before Init, which reads them.
		beforeResultCardData = beforeCardData;
		afterResultCardData = afterCardData;
		enhanceResultType = type;
		resultMode = mode;
		Init();
	}

	/// <summary>
	/// Before the result is shown, a press is a skip: it raises the skip flag, stops the running
	/// coroutines, removes the enhance effect and jumps to showResult. After the result is shown,
	/// NormalMix returns to CardMix. Other modes do nothing.
	/// </summary>
	public void OnOkButtonClick()
	{
		if (isShowResult) {
			// Go to CardMix
			switch (resultMode) {
			case CardStrengthenResultMode.NormalMix:
				CardMixObj.SetActive(true);
				// Reactivates CardMix, moves it to the origin over 0.2 s and reinitializes it
				// before this page is destroyed.
				iTween.MoveTo(CardMixObj, new Vector3(0, 0, 0), 0.2f);
				CardMixObj.GetComponent<CardMix>().Init();
				GameObject.Destroy( gameObject );
				break;
			default:
				break;
			}
		} else {
			isShowResultSkip = true;
			StopAllCoroutines();
			if (enhanceEffectObj != null) {
				enhanceEffectObj.SetActive(false);
				Destroy(enhanceEffectObj);
			}
			showResult();
		}
	}

	// =======================================================================
	// function
	// =======================================================================
	/// <summary>
	/// Calcs the UI slider value.
	/// </summary>
	/// <returns>The UI slider value.</returns>
	/// <param name="nowValue">Now value.</param>
	/// <param name="startValue">Start value.</param>
	/// <param name="endValue">End value.</param>
	public float CalcUiSliderValue(float nowValue, float startValue, float endValue)
	{
		// Returns the position of nowValue between startValue and endValue as a fraction, e.g. 150
		// between 100 and 200 gives 0.5. A difference of zero or less is returned undivided, so
		// 100 between 100 and 200 gives 0.
		float result = nowValue - startValue;
		if (result > 0) {
			result /= (endValue - startValue);
		}
		return result;
	}

	/// <summary>
	/// Gets exp text value
	/// </summary>
	/// <param name="cardData">Card data.</param>
	/// <returns>The exp text.</returns>
	public string GetExpText(UserCard cardData)
	{
		// Returns an empty string for null, the localized "ExpMax" text at max level, and
		// otherwise "Exp/LevelEndExp", e.g. "350/500".
		string retVal = string.Empty;
		if (cardData != null) {
			if (cardData.Level == cardData.MaxLevel) {
				retVal = Singleton<MC_CommonText>.getInstance.Get("ExpMax");
			} else {
				retVal = cardData.Exp + "/" + cardData.LevelEndExp;
			}
		}
		
		return retVal;
	}
}
