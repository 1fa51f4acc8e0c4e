/*
 * Builds the strengthen confirmation panel and fills it with card data. Init searches the
 * StrengthenCard hierarchy, starts background sprite loads for the stat rows, and caches the card
 * sprite component and one value label per stat; when MaterialCards is assigned it also loads the
 * panel's own Background sprite. SetStrengthenCard then pushes a UserCard's image and stats into
 * those cached references through small private setters. SetMaterialCard and ClearMaterialCards
 * reach the material slots as direct children of MaterialCards. The setters write to the cached
 * labels directly, so Init must have found them before SetStrengthenCard is called.
 */
using BrireFen;
using BrireFen.AssetBundleSystem;
using UnityEngine;

/// <summary>
/// カード強化確認画面表示管理
/// </summary>
public class ConfirmCardStrengthenView : ArcMonoBehaviour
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
		/// <summary>
		/// Shared by the six stat nodes Attack, Defense, HP, Exp, Cost and Skill under
		/// StrengthenCard; the Level row gets no background here.
		/// </summary>
		public const string CardEnhanceCardCostDetailBackground = "Card_Enhance_Card_CostDetail_Background";
		
		/// <summary>
		/// Loaded onto this view's own Background child, not onto anything under MaterialCards.
		/// </summary>
		public const string CardEnhanceCardSelectCardBackground = "Card_Enhance_Card_SelectCard_Background";
		public const string CardNoSelectBackgroundS = "Card_NoSelect_Background_S";
	}
	#endregion
	#region public変数
	/// <summary>
	/// 強化対象カード親
	/// </summary>
	public GameObject StrengthenCard;
	/// <summary>
	/// 素材カード一覧親
	/// </summary>
	public GameObject MaterialCards;
	#endregion	
	#region private変数
	/// <summary>
	/// Draws the card being strengthened. Init finds it under CardGraphicSprite, and
	/// SetStrengthenCard uses it.
	/// </summary>
	private CardSpriteComponent strengthenCardSpriteComponent;
	
	// Label系
	private UILabel levelValueLabel;
	/// <summary>
	/// These labels, along with levelValueLabel, are written only by the private setters, using
	/// values from the UserCard passed to SetStrengthenCard.
	/// </summary>
	private UILabel attackValueLabel;
	private UILabel defenseValueLabel;
	private UILabel hpValueLabel;
	private UILabel expValueLabel;
	private UILabel costValueLabel;
	private UILabel skillValueLabel;
	#endregion
	#region Overrideしたメソッド
	#endregion
	#region Public Method
	/// <summary>
	/// Runs in three passes: stat backgrounds, then cached components and labels, then the panel
	/// background. The first two do nothing when StrengthenCard is null, and the last does nothing
	/// when MaterialCards is null.
	/// </summary>
	public void Init()
	{
		GameObject tempObj = null;

		if (StrengthenCard != null)
		{
			// First pass sets only backgrounds: the same cost-detail sprite is loaded for each
			// stat node found by name directly under StrengthenCard.
			tempObj = StrengthenCard.SearchChild("Attack");
			if (tempObj != null)
			{
				UI2DSprite tempUI2DSprite = tempObj.GetComponent<UI2DSprite>();
				if (tempUI2DSprite != null)
				{
					// Each block declares its own tempUI2DSprite, so every callback captures a
					// separate target even though the code is repeated.
					StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
						, ResourceName.CardEnhanceCardCostDetailBackground
						, objSprite =>
					{
						tempUI2DSprite.sprite2D = objSprite;
					}));
				}
			}

			tempObj = StrengthenCard.SearchChild("Defense");
			if (tempObj != null)
			{
				UI2DSprite tempUI2DSprite = tempObj.GetComponent<UI2DSprite>();
				if (tempUI2DSprite != null)
				{
					StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
						, ResourceName.CardEnhanceCardCostDetailBackground
						, objSprite =>
					{
						tempUI2DSprite.sprite2D = objSprite;
					}));
				}
			}

			tempObj = StrengthenCard.SearchChild("HP");
			if (tempObj != null)
			{
				UI2DSprite tempUI2DSprite = tempObj.GetComponent<UI2DSprite>();
				if (tempUI2DSprite != null)
				{
					StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
						, ResourceName.CardEnhanceCardCostDetailBackground
						, objSprite =>
					{
						tempUI2DSprite.sprite2D = objSprite;
					}));
				}
			}

			tempObj = StrengthenCard.SearchChild("Exp");
			if (tempObj != null)
			{
				UI2DSprite tempUI2DSprite = tempObj.GetComponent<UI2DSprite>();
				if (tempUI2DSprite != null)
				{
					StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
						, ResourceName.CardEnhanceCardCostDetailBackground
						, objSprite =>
					{
						tempUI2DSprite.sprite2D = objSprite;
					}));
				}
			}

			tempObj = StrengthenCard.SearchChild("Cost");
			if (tempObj != null)
			{
				UI2DSprite tempUI2DSprite = tempObj.GetComponent<UI2DSprite>();
				if (tempUI2DSprite != null)
				{
					StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
						, ResourceName.CardEnhanceCardCostDetailBackground
						, objSprite =>
					{
						tempUI2DSprite.sprite2D = objSprite;
					}));
				}
			}

			tempObj = StrengthenCard.SearchChild("Skill");
			if (tempObj != null)
			{
				UI2DSprite tempUI2DSprite = tempObj.GetComponent<UI2DSprite>();
				if (tempUI2DSprite != null)
				{
					StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
						, ResourceName.CardEnhanceCardCostDetailBackground
						, objSprite =>
					{
						tempUI2DSprite.sprite2D = objSprite;
					}));
				}
			}
		}

		// Second pass over the same root finds the card sprite component and the per-stat value
		// labels.
		if (StrengthenCard != null)
		{
			tempObj = StrengthenCard.gameObject.SearchChild("CardGraphicSprite") as GameObject;
			if (tempObj != null)
			{
				strengthenCardSpriteComponent = tempObj.GetComponentInChildren<CardSpriteComponent>();
			}
			
			
			// 下にあるParamラベル部分の取得
			GameObject cardDataLabelObject = StrengthenCard.gameObject.SearchChild("CardDataLabels");
			if (cardDataLabelObject != null)
			{
				// レベル値
				tempObj = cardDataLabelObject.SearchChild("Level");
				if (tempObj != null)
				{
					tempObj = tempObj.SearchChild("Value");
					if (tempObj != null)
					{
						levelValueLabel = tempObj.GetComponentInChildren<UILabel>();
					}
				}
				
				// 攻撃力
				tempObj = cardDataLabelObject.SearchChild("Attack");
				if (tempObj != null)
				{
					tempObj = tempObj.SearchChild("Value");
					if (tempObj != null)
					{
						attackValueLabel = tempObj.GetComponentInChildren<UILabel>();
					}
				}
				
				// 守備力
				tempObj = cardDataLabelObject.SearchChild("Defense");
				if (tempObj != null)
				{
					tempObj = tempObj.SearchChild("Value");
					if (tempObj != null)
					{
						defenseValueLabel = tempObj.GetComponentInChildren<UILabel>();
					}
				}
				
				// HP
				tempObj = cardDataLabelObject.SearchChild("HP");
				if (tempObj != null)
				{
					tempObj = tempObj.SearchChild("Value");
					if (tempObj != null)
					{
						hpValueLabel = tempObj.GetComponentInChildren<UILabel>();
					}
				}
				
				// 経験値
				tempObj = cardDataLabelObject.SearchChild("Exp");
				if (tempObj != null)
				{
					tempObj = tempObj.SearchChild("Value");
					if (tempObj != null)
					{
						expValueLabel = tempObj.GetComponentInChildren<UILabel>();
					}
				}
				
				// コスト
				tempObj = cardDataLabelObject.SearchChild("Cost");
				if (tempObj != null)
				{
					tempObj = tempObj.SearchChild("Value");
					if (tempObj != null)
					{
						costValueLabel = tempObj.GetComponentInChildren<UILabel>();
					}
				}
				
				// スキル
				GameObject skillObject = cardDataLabelObject.SearchChild("Skill");
				if (skillObject != null)
				{
					tempObj = skillObject.SearchChild("Value");
					if (tempObj != null)
					{
						skillValueLabel = tempObj.GetComponentInChildren<UILabel>();
					}
				}
			}

		}

		// MaterialCards only gates this step; the Background child is searched from this view's
		// own gameObject.
		if (MaterialCards != null)
		{
			// 背景設定
			tempObj = gameObject.SearchChild("Background");
			if (tempObj != null)
			{
				UI2DSprite tempSprite = tempObj.GetComponent<UI2DSprite>();
				if (tempSprite != null)
				{
					StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath
						, ResourceName.CardEnhanceCardSelectCardBackground
						, objSprite =>
					{
						tempSprite.sprite2D = objSprite;
					}));
				}
			}
		}
	}

	/// <summary>
	/// Does nothing for null cardData. Otherwise it sets the card image at Medium size and copies
	/// Level, Attack, Defense, Hp, Exp, Cost and SkillLevel into their labels.
	/// </summary>
	public void SetStrengthenCard(UserCard cardData)
	{
		if (cardData != null)
		{
			// Relies on Init having found strengthenCardSpriteComponent; the size is assigned
			// before the card data is passed in.
			strengthenCardSpriteComponent.CardSize = CardSpriteSize.Medium;
			strengthenCardSpriteComponent.SetCardData(cardData);

			// カードパラメータの設定
			setStrengthenCardLevelValue(cardData.Level);
			setStrengthenCardAttackValue(cardData.Attack);
			setStrengthenCardDefenseValue(cardData.Defense);
			setStrengthenCardHpValue(cardData.Hp);
			setStrengthenCardExpValue(cardData.Exp);
			setStrengthenCardCostValue(cardData.Cost);
			// The skill row shows the numeric SkillLevel, not a skill name.
			setStrengthenCardSkillValue(cardData.SkillLevel);
		}
	}
	
	/// <summary>
	/// 素材カードを設定
	/// </summary>
	/// <param name="index"></param>
	/// <param name="cardData"></param>
	public void SetMaterialCard(int index, UserCard cardData)
	{
		if (MaterialCards != null)
		{
			// index counts the direct children of MaterialCards in hierarchy order, so 0 is the
			// first slot. The card sprite is then looked up anywhere beneath that slot.
			Transform materialCardTransform = MaterialCards.transform.GetChild(index);
			if (materialCardTransform != null)
			{
				CardSpriteComponent cardSpriteComponent = materialCardTransform.GetComponentInChildren<CardSpriteComponent>();
				if (cardSpriteComponent != null)
				{
					cardSpriteComponent.SetCardData(cardData);
				}
				else
				{
					// Logs when the slot exists but has no CardSpriteComponent beneath it; nothing
					// else is changed.
					Debug.LogError("素材カード設定: CardSpriteComponentの取得に失敗しました。");
				}
			}
			else
			{
				Debug.LogError("素材カード設定: 存在しないインデックスが指定されました。");
			}
		}
	}

	/// <summary>
	/// Resets every child slot of MaterialCards: it passes null card data and switches the slot to
	/// the no-select background. Slots without a CardSpriteComponent are skipped, and MaterialCards
	/// must be assigned.
	/// </summary>
	public void ClearMaterialCards()
	{
		for (int i = 0; i < MaterialCards.transform.childCount; ++i)
		{
			Transform materialCardTransform = MaterialCards.transform.GetChild(i);
			if (materialCardTransform != null)
			{
				CardSpriteComponent cardSpriteComponent = materialCardTransform.GetComponentInChildren<CardSpriteComponent>();
				if (cardSpriteComponent != null)
				{
					cardSpriteComponent.SetCardData(null);
					cardSpriteComponent.SetNoSelectCardbackground();
				}
			}
		}
	}


	#endregion

	#region Private Method

	/// <summary>
	/// Each private setter formats an int with ToString and assigns it to its cached label; they
	/// are called only from SetStrengthenCard.
	/// </summary>
	private void setStrengthenCardLevelValue(int val)
	{
		levelValueLabel.text = val.ToString();
	}
	
	private void setStrengthenCardAttackValue(int val)
	{
		attackValueLabel.text = val.ToString();
	}

	private void setStrengthenCardDefenseValue(int val)
	{
		defenseValueLabel.text = val.ToString();
	}
	
	private void setStrengthenCardHpValue(int val)
	{
		hpValueLabel.text = val.ToString();
	}
	
	private void setStrengthenCardExpValue(int val)
	{
		expValueLabel.text = val.ToString();
	}
	
	private void setStrengthenCardCostValue(int val)
	{
		costValueLabel.text = val.ToString();
	}
	
	private void setStrengthenCardSkillValue(int val)
	{
		skillValueLabel.text = val.ToString();
	}
	#endregion
}
