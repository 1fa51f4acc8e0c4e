/*
 * Sets up the footer of the card-strengthen screen and fills in its numbers. Init walks the
 * CardStrengthenFooter hierarchy by child name, starts coroutine sprite loads from the "UIParts"
 * asset bundle for backgrounds, frames, icons and the experience gauge, and writes the fixed
 * captions. It also caches the value labels and the slider it finds. The Set methods later write
 * card numbers into those cached references and skip any that were not found, so Init has to run
 * first for anything to show. Each sprite is assigned in a callback when its load finishes, so
 * images can appear after Init returns.
 */
using BrireFen;
using BrireFen.AssetBundleSystem;
using UnityEngine;

/// <summary>
/// カード強化画面背面の画面部分表示管理
/// </summary>
public class ConfirmCardStrengthenFooterView : ArcMonoBehaviour
{
	#region Const・Enum類
	/// <summary>
	/// パス名
	/// </summary>
	const string UiAssetPath = "UIParts";
	
	/// <summary>
	/// リソースファイル名
	/// </summary>
	public struct ResourceName
	{
		// 素材カード以外
		public const string CardEnhanceCardIconCoin = "Card_Enhance_Card_Icon_Coin";
		/// <summary>
		/// Sprite for the strengthen confirm button; its caption text is written separately in
		/// Init.
		/// </summary>
		public const string UIDialogSButtonYes = "_UI_Dialog_S_Button_Yes";
		/// <summary>
		/// Shared by two frames: the consumed-coin block and the gained-experience block.
		/// </summary>
		public const string CardEnhanceCardCostFrame = "Card_Enhance_Card_Cost_Frame";
		public const string CardEnhanceCardIconEXP = "Card_Enhance_Card_Icon_EXP";
		
		// 背面
		public const string FooterBackground = "_UI_Dialog_S_Background";
		
		// 画面ヘッダ部分
		public const string UIHeaderGaugeExp = "Card_Enhance_Gauge_EXP";
		/// <summary>
		/// The Foreground and Background gauge sprites go to the ExpBar children of the same names,
		/// while UIHeaderGaugeExp goes to its MainBackground child.
		/// </summary>
		public const string UIHeaderGaugeExpForeground = "Card_Enhance_Gauge_EXP_Foreground";
		public const string UIHeaderGaugeExpBackground = "Card_Enhance_Gauge_EXP_Background";
	}
	#endregion
	#region public変数
	/// <summary>
	/// Root of the whole footer, set from outside. Init searches its descendants by name, and
	/// TurnOn/TurnOff toggle it, so it must be assigned before any of them is called.
	/// </summary>
	public GameObject CardStrengthenFooter;

	#endregion	
	#region private変数
	// 次のレベルまで
	private UILabel cardStrengthenUntilLevelUpValueLabel;
	
	// 消費G
	private UILabel cardStrengthenExpenseValueLabel;
	
	// 獲得経験値
	private UILabel cardStrengthenGetExpValueLabel;
	
	// ヘッダ部分
	private UILabel cardStrengthenLvOnExpBarValueLabel;
	/// <summary>
	/// Shows the text that CardModel.GetExpText builds for the card.
	/// </summary>
	private UILabel cardStrengthenExpOnExpBarBaseValueLabel;
	/// <summary>
	/// Gauge for the card's progress through its current level, updated in
	/// SetCardStrengthenUntilLevelUpValue.
	/// </summary>
	private UISlider cardStrengthenExpSlider;
	#endregion
	#region Overrideしたメソッド
	#endregion
	#region Public Method
	/// <summary>
	/// Must run before the Set methods, and does nothing if CardStrengthenFooter is null. A missing
	/// child skips only its own block, so the matching field stays null and the Set call that uses
	/// it does nothing.
	/// </summary>
	public void Init()
	{
		// GameObject系
		GameObject tempObj = null;
		// Label系
		UILabel tempLabel = null;

		if (CardStrengthenFooter != null)
		{
			// 背面
			tempObj = CardStrengthenFooter.gameObject.SearchChild("Background");
			if (tempObj != null)
			{
				UI2DSprite tempBackgroundUI2DSprite = tempObj.GetComponent<UI2DSprite>();
				if (tempBackgroundUI2DSprite != null)
				{
					// LoadSprite runs as a coroutine on this component, so the sprite arrives
					// later in the callback. The lambda captures the local sprite variable, which
					// keeps the right target even though tempObj is reused afterwards.
					StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
						, ResourceName.FooterBackground
						, objSprite =>
					{
						tempBackgroundUI2DSprite.sprite2D = objSprite;
					}));
				}
			}

			// 強化確定ボタン
			tempObj = CardStrengthenFooter.gameObject.SearchChild("StrengthenCardButton");
			if (tempObj != null)
			{
				UI2DSprite tempStrengthenCardButtonUI2DSprite = tempObj.GetComponent<UI2DSprite>();
				if (tempStrengthenCardButtonUI2DSprite != null)
				{
					StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
						, ResourceName.UIDialogSButtonYes
						, objSprite =>
					{
						tempStrengthenCardButtonUI2DSprite.sprite2D = objSprite;
					}));
				}

				// tempObj now points at the button's Label child, so the button object itself is
				// not referenced after this.
				tempObj = tempObj.SearchChild("Label");
				if (tempObj != null)
				{
					tempLabel = tempObj.GetComponentInChildren<UILabel>();
					if (tempLabel != null)
					{
						// Caption is looked up from CommonText by key.
						tempLabel.text = CommonText.Get("CardStrengthen");
					}
					tempLabel = null;
				}
			}
			
			// 消費G
			tempObj = CardStrengthenFooter.gameObject.SearchChild("Expense");
			if (tempObj != null)
			{
				// フレーム
				GameObject tempExpenseObj = tempObj;
				tempObj = tempExpenseObj.SearchChild("Background");
				if (tempObj != null)
				{
					UI2DSprite tempCardStrengthenExpenseFrameUI2DSprite = tempObj.GetComponent<UI2DSprite>();
					if (tempCardStrengthenExpenseFrameUI2DSprite != null)
					{
						StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
							, ResourceName.CardEnhanceCardCostFrame
							, objSprite =>
						{
							tempCardStrengthenExpenseFrameUI2DSprite.sprite2D = objSprite;
						}));
					}
				}
				
				// コインアイコン
				tempObj = tempExpenseObj.SearchChild("Coin");
				if (tempObj != null)
				{
					UI2DSprite tempCardStrengthenExpenseCoinUI2DSprite = tempObj.GetComponent<UI2DSprite>();
					if (tempCardStrengthenExpenseCoinUI2DSprite != null)
					{
						StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
							, ResourceName.CardEnhanceCardIconCoin
							, objSprite =>
						{
							tempCardStrengthenExpenseCoinUI2DSprite.sprite2D = objSprite;
						}));
					}
				}

				// 消費G値
				tempObj = tempExpenseObj.SearchChild("Value");
				if (tempObj != null)
				{
					// Cached for SetCardStrengthenExpenseValue; GetComponentInChildren also
					// accepts a UILabel on the Value object itself.
					cardStrengthenExpenseValueLabel = tempObj.GetComponentInChildren<UILabel>();
				}
				tempExpenseObj = null;
			}
			
			// 獲得経験値
			tempObj = CardStrengthenFooter.gameObject.SearchChild("GetExp");
			if (tempObj != null)
			{
				// フレーム
				GameObject tempGetExpObj = tempObj;
				tempObj = tempGetExpObj.SearchChild("Background");
				if (tempObj != null)
				{
					UI2DSprite tempCardStrengthenExpenseFrameUI2DSprite = tempObj.GetComponent<UI2DSprite>();
					if (tempCardStrengthenExpenseFrameUI2DSprite != null)
					{
						// Uses the same cost frame sprite as the Expense block.
						StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
							, ResourceName.CardEnhanceCardCostFrame
							, objSprite =>
						{
							tempCardStrengthenExpenseFrameUI2DSprite.sprite2D = objSprite;
						}));
					}
				}
				
				// 経験値アイコン
				tempObj = tempGetExpObj.SearchChild("Exp");
				if (tempObj != null)
				{
					UI2DSprite tempCardStrengthenGetExpUI2DSprite = tempObj.GetComponent<UI2DSprite>();
					if (tempCardStrengthenGetExpUI2DSprite != null)
					{
						StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
							, ResourceName.CardEnhanceCardIconEXP
							, objSprite =>
						{
							tempCardStrengthenGetExpUI2DSprite.sprite2D = objSprite;
						}));
					}
				}

				// 獲得経験値値
				tempObj = tempGetExpObj.SearchChild("Value");
				if (tempObj != null)
				{
					// Cached for SetCardStrengthenGetExpValue.
					cardStrengthenGetExpValueLabel = tempObj.GetComponentInChildren<UILabel>();
				}
				tempGetExpObj = null;
			}

			// 次のレベルまで
			tempObj = CardStrengthenFooter.gameObject.SearchChild("UntilLevelUp");
			if (tempObj != null)
			{
				// 次のレベルまで値
				tempObj = tempObj.SearchChild("Value");
				if (tempObj != null)
				{
					cardStrengthenUntilLevelUpValueLabel = tempObj.GetComponentInChildren<UILabel>();
				}
			}
			
			// ヘッダ値
			tempObj = CardStrengthenFooter.gameObject.SearchChild("LvOnExpBar");
			if (tempObj != null)
			{
				GameObject tempLvOnExpBarObj = tempObj;
				tempObj = tempLvOnExpBarObj.SearchChild("Label");
				if (tempObj != null)
				{
					tempLabel = tempObj.GetComponentInChildren<UILabel>();
					if (tempLabel != null)
					{
						// The LevelHead caption is fixed here, and the level number goes into the
						// Value label cached below.
						tempLabel.text = CommonText.Get("LevelHead");
					}
					tempLabel = null;
				}
			
				tempObj = tempLvOnExpBarObj.SearchChild("Value");
				if (tempObj != null)
				{
					cardStrengthenLvOnExpBarValueLabel = tempObj.GetComponentInChildren<UILabel>();
				}
				tempLvOnExpBarObj = null;
			}

			tempObj = CardStrengthenFooter.gameObject.SearchChild("ExpOnExpBar");
			if (tempObj != null)
			{
				GameObject tempValueObj = tempObj.SearchChild("Value");
				if (tempValueObj != null)
				{
					// Label that receives CardModel.GetExpText output.
					cardStrengthenExpOnExpBarBaseValueLabel = tempValueObj.GetComponentInChildren<UILabel>();
				}
				tempValueObj = null;
			}

			tempObj = CardStrengthenFooter.gameObject.SearchChild("ExpBar");
			if (tempObj != null)
			{
				// The slider is cached before the gauge sprites are looked up; its value is set
				// later from the card's experience.
				cardStrengthenExpSlider = tempObj.GetComponent<UISlider>();
				
				// 背景
				UI2DSprite expBarBackgroundSprite = tempObj.SearchChild("Background").GetComponent<UI2DSprite>();
				if (expBarBackgroundSprite != null)
				{
					StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
						, ResourceName.UIHeaderGaugeExpBackground
						, objSprite =>
					{
						expBarBackgroundSprite.sprite2D = objSprite;
					}));
				}
				
				// 前景
				UI2DSprite expBarForegroundSprite = tempObj.SearchChild("Foreground").GetComponent<UI2DSprite>();
				if (expBarForegroundSprite != null)
				{
					StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
						, ResourceName.UIHeaderGaugeExpForeground
						, objSprite =>
					{
						expBarForegroundSprite.sprite2D = objSprite;
					}));
				}
				
				// 背面
				UI2DSprite expBarMainBackgroundSprite = tempObj.SearchChild("MainBackground").GetComponent<UI2DSprite>();
				if (expBarMainBackgroundSprite != null)
				{
					StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
						, ResourceName.UIHeaderGaugeExp
						, objSprite =>
					{
						expBarMainBackgroundSprite.sprite2D = objSprite;
					}));
				}
				// UI系の開放
				expBarBackgroundSprite = null;
				expBarForegroundSprite = null;
				expBarMainBackgroundSprite = null;
			}
		}
	}

	/// <summary>
	/// Only toggles the footer object; it does not call Init or refresh any values.
	/// </summary>
	public void TurnOnCardStrengthenFooter()
	{
		CardStrengthenFooter.SetActive(true);
	}

	public void TurnOffCardStrengthenFooter()
	{
		CardStrengthenFooter.SetActive(false);
	}
	/// <summary>
	/// 次のレベルまで設定
	/// </summary>
	public void SetCardStrengthenUntilLevelUpValue(UserCard cardData)
	{
		// Each of the four outputs is checked on its own, so a partly found footer still updates
		// whatever Init cached.
		if (cardStrengthenUntilLevelUpValueLabel != null)
		{
			// Remaining experience is LevelEndExp minus Exp, followed by the Unit_Exp text. For
			// example, LevelEndExp 500 and Exp 320 show "180" plus that unit.
			cardStrengthenUntilLevelUpValueLabel.text = (cardData.LevelEndExp - cardData.Exp).ToString() + CommonText.Get("Unit_Exp");
		}

		if (cardStrengthenExpSlider != null)
		{
			// The current experience is passed together with the level's start and end thresholds,
			// so the bar reflects progress within the current level rather than total experience.
			cardStrengthenExpSlider.value = Common.CalcUiSliderValue(cardData.Exp, cardData.LevelBeginExp, cardData.LevelEndExp);	
		}

		if (cardStrengthenLvOnExpBarValueLabel != null)
		{
			cardStrengthenLvOnExpBarValueLabel.text = cardData.Level.ToString();
		}

		if (cardStrengthenExpOnExpBarBaseValueLabel != null)
		{
			cardStrengthenExpOnExpBarBaseValueLabel.text = CardModel.GetExpText(cardData);
		}
	}
	
	/// <summary>
	/// 消費G設定
	/// </summary>
	public void SetCardStrengthenExpenseValue(int val)
	{
		if (cardStrengthenExpenseValueLabel != null)
		{
			// Written as a plain integer with no unit, unlike the until-level-up label.
			cardStrengthenExpenseValueLabel.text = val.ToString();
		}
	}

	/// <summary>
	/// 獲得経験値設定
	/// </summary>
	public void SetCardStrengthenGetExpValue(int val)
	{
		if (cardStrengthenGetExpValueLabel != null)
		{
			// Also written as a plain integer with no unit text.
			cardStrengthenGetExpValueLabel.text = val.ToString();
		}
	}
	#endregion

	#region Private Method

	#endregion
}
