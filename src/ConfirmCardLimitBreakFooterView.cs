/*
 * Sets up the footer of the card limit-break confirmation dialog. Init walks the children of
 * CardLimitBreakFooter by name, starts asset-bundle sprite loads for the background, the button
 * and the icons, sets fixed captions from the shared text table, and caches the value labels and
 * the experience slider in private fields. The setter methods then write card and cost figures
 * into those cached references, and each one skips a reference that Init could not find. Init must
 * run before the setters, because until then every cached field is null and the setters write
 * nothing. The Turn methods only change whether the footer is active.
 */
using UnityEngine;
using BrireFen.AssetBundleSystem;

/// <summary>
/// カード・上限解放確認Viewのフッター画面
/// </summary>
public class ConfirmCardLimitBreakFooterView : ArcMonoBehaviour {

	/// <summary>
	/// Sprite names requested from the asset bundle under UiAssetPath; the cost frame is shared by
	/// the expense panel and the get-exp panel.
	/// </summary>
	public struct ResourceName {
		public const string CardEnhanceCardIconCoin = "Card_Enhance_Card_Icon_Coin";
		public const string UIDialogSButtonYes = "_UI_Dialog_S_Button_Yes";
		public const string CardEnhanceCardCostFrame = "Card_Enhance_Card_Cost_Frame";
		public const string CardEnhanceCardIconEXP = "Card_Enhance_Card_Icon_EXP";
		public const string FooterBackground = "_UI_Dialog_S_Background";
		public const string UIHeaderGaugeExp = "Card_Enhance_Gauge_EXP";
		public const string UIHeaderGaugeExpBackground = "Card_Enhance_Gauge_EXP_Background";
		public const string UIHeaderGaugeExpForeground = "Card_Enhance_Gauge_EXP_Foreground";
	}

	/// <summary>
	/// Asset path passed as the first argument to every LoadSprite call in this class.
	/// </summary>
	private const string UiAssetPath = "UIParts";
	
	public GameObject CardLimitBreakFooter;										// カード・上限解放確認Viewのフッター
	private UILabel cardLimitBreakUntilLevelUpValueLabel;						// カード・上限解放確認Viewのフッターのレベルアップまで値ラベル
	private UILabel cardLimitBreakExpenseValueLabel;							// カード・上限解放確認Viewのフッターの消費値ラベル
	private UILabel cardLimitBreakGetExpValueLabel;								// カード・上限解放確認Viewのフッターの獲得値ラベル
	private UILabel cardLimitBreakLvOnExpBarValueLabel;							// カード・上限解放確認Viewのフッターのレベルゲージ上の値ラベル
	private UILabel cardLimitBreakExpOnExpBarBaseValueLabel;					// カード・上限解放確認Viewのフッターの経験値ゲージ上の値ラベル
	private UISlider cardLimitBreakExpSlider;									// カード・上限解放確認Viewのフッターのゲージスライダー

	/// <summary>
	/// Finds each expected child by name and does nothing for one that is missing, so a footer
	/// prefab without a panel still initializes; if no CardLimitBreakFooter is assigned, no field
	/// is set.
	/// </summary>
	public void Init() {
		if (CardLimitBreakFooter != null) {

			GameObject go = null;
			UILabel uil = null;

			go = CardLimitBreakFooter.gameObject.SearchChild("Background");
			if (go != null) {
				UI2DSprite s = go.GetComponent<UI2DSprite>();
				if (s != null) {
					
					// The lambda captures s, so the sprite goes to this specific component
					// whenever the loader invokes the callback, which may be after Init has
					// returned.
					StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.FooterBackground, objSprite => s.sprite2D = objSprite));
				}
			}

			go = CardLimitBreakFooter.gameObject.SearchChild("LimitBreakCardButton");
			if (go != null) {
				UI2DSprite s = go.GetComponent<UI2DSprite>();
				if (s != null) {
					
					StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.UIDialogSButtonYes, objSprite => s.sprite2D = objSprite));
				}
				
				// Reuses go to step into the button's Label child; the caption comes from the
				// shared text table by key.
				go = go.SearchChild("Label");
				if (go != null) {
					UILabel l = go.GetComponentInChildren<UILabel>();
					if(l != null) {
						l.text = CommonText.Get("CardLimitBreak");
					}
				}
			}
			
			var expenseGo = CardLimitBreakFooter.gameObject.SearchChild("Expense");
			if (expenseGo != null) {
				go = expenseGo.SearchChild("Background");
				if (go != null) {
					UI2DSprite s = go.GetComponent<UI2DSprite>();
					if (s != null) {
						StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.CardEnhanceCardCostFrame, objSprite => s.sprite2D = objSprite));
					}
				}
				
				go = expenseGo.SearchChild("Coin");
				if (go != null) {
					UI2DSprite s = go.GetComponent<UI2DSprite>();
					if (s != null) {
						StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.CardEnhanceCardIconCoin, objSprite => s.sprite2D = objSprite));
					}
				}
				
				go = expenseGo.SearchChild("Value");
				if (go != null) {
					// GetComponentInChildren also checks the Value object itself, so the label may
					// sit on it or on any descendant.
					cardLimitBreakExpenseValueLabel = go.GetComponentInChildren<UILabel>();
				}
			}
			
			var getExpGo =  CardLimitBreakFooter.gameObject.SearchChild("GetExp");
			if (getExpGo != null) {
				go = getExpGo.SearchChild("Background");
				if (go != null) {
					UI2DSprite s = go.GetComponent<UI2DSprite>();
					if (s != null) {
						StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.CardEnhanceCardCostFrame, objSprite => s.sprite2D = objSprite));
					}
				}
				
				go = getExpGo.SearchChild("Exp");
				if (go != null) {
					UI2DSprite s = go.GetComponent<UI2DSprite>();
					if (s != null) {
						StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.CardEnhanceCardIconEXP, objSprite => s.sprite2D = objSprite));
					}
				}
				
				go = getExpGo.SearchChild("Value");
				if (go != null) {
					cardLimitBreakGetExpValueLabel = go.GetComponentInChildren<UILabel>();
				}
			}
			
			go = CardLimitBreakFooter.gameObject.SearchChild("UntilLevelUp");
			if (go != null) {
				go = go.SearchChild("Value");
				if (go != null) {
					cardLimitBreakUntilLevelUpValueLabel = go.GetComponentInChildren<UILabel>();
				}
			}
			
			var lvOnExpBarGo = CardLimitBreakFooter.gameObject.SearchChild("LvOnExpBar");
			if (lvOnExpBarGo != null) {
				go = lvOnExpBarGo.SearchChild("Label");
				if (go != null) {
					uil = go.GetComponentInChildren<UILabel>();
					if (uil != null) {
						uil.text = CommonText.Get("LevelHead");
					}
				}

				go = lvOnExpBarGo.SearchChild("Value");
				if (go != null) {
					cardLimitBreakLvOnExpBarValueLabel = go.GetComponentInChildren<UILabel>();
				}
			}
			
			go = CardLimitBreakFooter.gameObject.SearchChild("ExpOnExpBar");
			if (go != null) {
				var goRef = go.SearchChild("Value");
				if (goRef != null) {
					cardLimitBreakExpOnExpBarBaseValueLabel = goRef.GetComponentInChildren<UILabel>();
				}
				goRef = null;
			}
			
			go = CardLimitBreakFooter.gameObject.SearchChild("ExpBar");
			if (go != null) {
				// Cached for SetCardLimitBreakUntilLevelUpValue, which sets the gauge fill from
				// the card's experience.
				cardLimitBreakExpSlider = go.GetComponent<UISlider>();

				// The Background, Foreground and MainBackground children each receive a separate
				// gauge sprite.
				UI2DSprite expBarBackgroundSprite = go.SearchChild("Background").GetComponent<UI2DSprite>();
				if (expBarBackgroundSprite != null) {
					StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, 
						ResourceName.UIHeaderGaugeExpBackground, objSprite => expBarBackgroundSprite.sprite2D = objSprite));
				}

				UI2DSprite expBarForegroundSprite = go.SearchChild("Foreground").GetComponent<UI2DSprite>();
				if (expBarForegroundSprite != null) {
					StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, 
						ResourceName.UIHeaderGaugeExpForeground, objSprite => expBarForegroundSprite.sprite2D = objSprite));
				}

				UI2DSprite expBarMainBackgroundSprite = go.SearchChild("MainBackground").GetComponent<UI2DSprite>();
				if (expBarMainBackgroundSprite != null) {
					StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, 
						ResourceName.UIHeaderGaugeExp, objSprite => expBarMainBackgroundSprite.sprite2D = objSprite));
				}
			}
		}
	}
	
	/// <summary>
	/// Both toggles use CardLimitBreakFooter directly, so it must be assigned in the inspector
	/// before they are called.
	/// </summary>
	public void TurnOnCardLimitBreakFooter() {
		CardLimitBreakFooter.SetActive(true);
	}
	
	public void TurnOffCardLimitBreakFooter() {
		CardLimitBreakFooter.SetActive(false);
	}
	
	/// <summary>
	/// Fills the level-up section from one card. The remaining exp is LevelEndExp minus Exp with
	/// the unit text appended, so LevelEndExp 500 and Exp 320 display 180 followed by the unit. The
	/// slider value comes from Common.CalcUiSliderValue, given the current exp and the level's
	/// begin and end exp. The level label gets the level number and the exp-bar label gets
	/// CardModel's exp text. cardData is used without a null check, so callers must pass a card.
	/// </summary>
	public void SetCardLimitBreakUntilLevelUpValue(UserCard cardData) {
		if (cardLimitBreakUntilLevelUpValueLabel != null) {
			cardLimitBreakUntilLevelUpValueLabel.text = (cardData.LevelEndExp - cardData.Exp) + CommonText.Get("Unit_Exp");
		}
		if (cardLimitBreakExpSlider != null) {
			cardLimitBreakExpSlider.value = Common.CalcUiSliderValue(cardData.Exp, cardData.LevelBeginExp, cardData.LevelEndExp);
		}
		if (cardLimitBreakLvOnExpBarValueLabel != null) {
			cardLimitBreakLvOnExpBarValueLabel.text = cardData.Level.ToString();
		}
		if (cardLimitBreakExpOnExpBarBaseValueLabel != null) {
			cardLimitBreakExpOnExpBarBaseValueLabel.text = CardModel.GetExpText(cardData);
		}
	}
	
	/// <summary>
	/// Writes the raw integer with no formatting or unit; the expense and get-exp setters are
	/// independent of each other and of the card setter.
	/// </summary>
	public void SetCardLimitBreakExpenseValue(int val) {
		if (cardLimitBreakExpenseValueLabel != null) {
			cardLimitBreakExpenseValueLabel.text = val.ToString();
		}
	}
	
	public void SetCardLimitBreakGetExpValue(int val) {
		if (cardLimitBreakGetExpValueLabel != null) {
			cardLimitBreakGetExpValueLabel.text = val.ToString();
		}
	}
}
