/*
 * Drives the body of the card limit-break confirmation dialog: the card being limit-broken with
 * its stats, and a row of material card slots. Init loads the shared stat-frame sprite for each
 * stat panel under LimitBreakCard, caches the card's CardSpriteComponent and the value label
 * inside each CardDataLabels entry, and loads the background of the material area.
 * SetLimitBreakCard then writes one card's stats into those labels. SetMaterialCard and
 * ClearMaterialCards reach material slots by child index under MaterialCards. Init must run first,
 * since SetLimitBreakCard uses the cached component and labels without null checks.
 */
using UnityEngine;

using BrireFen.AssetBundleSystem;

/// <summary>
/// カード・上限解放確認View
/// </summary>
public class ConfirmCardLimitBreakView : MonoBehaviour {

	/// <summary>
	/// Sprite names loaded from the asset bundle; the cost-detail background is reused for all six
	/// stat panels.
	/// </summary>
	public struct ResourceName {
		public const string CardEnhanceCardCostDetailBackground = "Card_Enhance_Card_CostDetail_Background";
		public const string CardEnhanceCardSelectCardBackground = "Card_Enhance_Card_SelectCard_Background";
		public const string CardNoSelectBackgroundS = "Card_NoSelect_Background_S";
	}

	private const string UiAssetPath = "UIParts";
	
	public GameObject LimitBreakCard;										// 上限解放するカードの情報表示
	public GameObject MaterialCards;										// 上限解放に必要な素材カードの情報表示
	
	private CardSpriteComponent limitBreakCardSpriteComponent;				// 上限解放するカード用のCardSpriteComponent
	private UILabel levelValueLabel;										// 上限解放するカード用のLv値ラベル
	private UILabel attackValueLabel;										// 上限解放するカード用のATK値ラベル
	private UILabel defenseValueLabel;										// 上限解放するカード用のDEF値ラベル
	private UILabel hpValueLabel;											// 上限解放するカード用のHP値ラベル
	private UILabel expValueLabel;											// 上限解放するカード用のEXP値ラベル
	private UILabel costValueLabel;											// 上限解放するカード用のコスト値ラベル
	private UILabel skillValueLabel;										// 上限解放するカード用のスキル値ラベル

	/// <summary>
	/// Missing children are skipped without any message, which leaves the matching field null;
	/// LimitBreakCard and MaterialCards are handled independently, so either one may be unassigned.
	/// </summary>
	public void Init() {
		GameObject go = null;

		if (LimitBreakCard != null) {
			go = LimitBreakCard.SearchChild("Attack");
			if (go != null) {
				UI2DSprite s = go.GetComponent<UI2DSprite>();
				if (s != null) {
					
					// Each stat panel's lambda captures its own s, so the six loads of the same
					// sprite each land on a different component.
					StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.CardEnhanceCardCostDetailBackground, objSprite => s.sprite2D = objSprite));
				}
			}
			
			go = LimitBreakCard.SearchChild("Defense");
			if (go != null) {
				UI2DSprite s = go.GetComponent<UI2DSprite>();
				if (s != null) {
					
					StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.CardEnhanceCardCostDetailBackground, objSprite => s.sprite2D = objSprite));
				}
			}
			
			go = LimitBreakCard.SearchChild("HP");
			if (go != null) {
				UI2DSprite s = go.GetComponent<UI2DSprite>();
				if (s != null) {
					
					StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.CardEnhanceCardCostDetailBackground, objSprite => s.sprite2D = objSprite));
				}
			}
			
			go = LimitBreakCard.SearchChild("Exp");
			if (go != null) {
				UI2DSprite s = go.GetComponent<UI2DSprite>();
				if (s != null) {
					
					StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.CardEnhanceCardCostDetailBackground, objSprite => s.sprite2D = objSprite));
				}
			}
			
			go = LimitBreakCard.SearchChild("Cost");
			if (go != null) {
				UI2DSprite s = go.GetComponent<UI2DSprite>();
				if (s != null) {
					
					StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.CardEnhanceCardCostDetailBackground, objSprite => s.sprite2D = objSprite));
				}
			}
			
			go = LimitBreakCard.SearchChild("Skill");
			if (go != null) {
				UI2DSprite s = go.GetComponent<UI2DSprite>();
				if (s != null) {
					
					StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.CardEnhanceCardCostDetailBackground, objSprite => s.sprite2D = objSprite));
				}
			}
			
			// Cached for SetLimitBreakCard, which sets its size and card data.
			go = LimitBreakCard.SearchChild("CardGraphicSprite");
			if(go != null) {
				limitBreakCardSpriteComponent = go.GetComponentInChildren<CardSpriteComponent>();
			}
			
			// Each stat under CardDataLabels has a Value child, and the label found there is
			// cached for the matching private setter.
			GameObject gocdl = LimitBreakCard.SearchChild("CardDataLabels");
			if (gocdl != null) {
				go = gocdl.SearchChild("Level");
				if(go != null) {
					go = go.SearchChild("Value"); 
					if (go != null) {
						levelValueLabel = go.GetComponentInChildren<UILabel>();
					}
				}
				
				go = gocdl.SearchChild("Attack");
				if(go != null) {
					go = go.SearchChild("Value"); 
					if (go != null) {
						attackValueLabel = go.GetComponentInChildren<UILabel>();
					}
				}
				
				go = gocdl.SearchChild("Defense");
				if(go != null) {
					go = go.SearchChild("Value"); 
					if (go != null) {
						defenseValueLabel = go.GetComponentInChildren<UILabel>();
					}
				}
				
				go = gocdl.SearchChild("HP");
				if(go != null) {
					go = go.SearchChild("Value"); 
					if (go != null) {
						hpValueLabel = go.GetComponentInChildren<UILabel>();
					}
				}
				
				go = gocdl.SearchChild("Exp");
				if(go != null) {
					go = go.SearchChild("Value"); 
					if (go != null) {
						expValueLabel = go.GetComponentInChildren<UILabel>();
					}
				}
				
				go = gocdl.SearchChild("Cost");
				if(go != null) {
					go = go.SearchChild("Value"); 
					if (go != null) {
						costValueLabel = go.GetComponentInChildren<UILabel>();
					}
				}
				
				var goRef = gocdl.SearchChild("Skill");
				if(goRef != null) {
					go = goRef.SearchChild("Value"); 
					if (go != null) {
						skillValueLabel = go.GetComponentInChildren<UILabel>();
					}
				}
			}
		}
		
		if (MaterialCards != null) {
			// The background is looked up under this view's own object, not under MaterialCards,
			// although it only loads when MaterialCards is assigned.
			go = gameObject.SearchChild("Background");
			if (go != null) {
				UI2DSprite s = go.GetComponent<UI2DSprite>();
				if (s != null) {
					
					StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.CardEnhanceCardSelectCardBackground, objSprite => s.sprite2D = objSprite));
				}
			}
		}
	}
	
	/// <summary>
	/// 上限解放するカードの設定
	/// </summary>
	public void SetLimitBreakCard(UserCard cardData) {
		// A null card leaves every label and the card image unchanged. Otherwise the image is set
		// to medium size before its data is set, and the seven stats go to their labels; the skill
		// label shows SkillLevel, not a skill name.
		if (cardData != null) {
			limitBreakCardSpriteComponent.CardSize = CardSpriteSize.Medium;
			limitBreakCardSpriteComponent.SetCardData(cardData);

			setlimitBreakCardLevelValue(cardData.Level);
			setlimitBreakCardAttackValue(cardData.Attack);
			setlimitBreakCardDefenseValue(cardData.Defense);
			setlimitBreakCardHpValue(cardData.Hp);
			setlimitBreakCardExpValue(cardData.Exp);
			setlimitBreakCardCostValue(cardData.Cost);
			setlimitBreakCardSkillValue(cardData.SkillLevel);
		}
	}
	
	/// <summary>
	/// These setters use their label directly, so a label that Init did not find makes
	/// SetLimitBreakCard throw.
	/// </summary>
	private void setlimitBreakCardLevelValue(int val) {
		levelValueLabel.text = val.ToString();
	}
	
	private void setlimitBreakCardAttackValue(int val) {
		attackValueLabel.text = val.ToString();
	}
	
	private void setlimitBreakCardDefenseValue(int val) {
		defenseValueLabel.text = val.ToString();
	}
	
	private void setlimitBreakCardHpValue(int val) {
		hpValueLabel.text = val.ToString();
	}
	
	private void setlimitBreakCardExpValue(int val) {
		expValueLabel.text = val.ToString();
	}
	
	private void setlimitBreakCardCostValue(int val) {
		costValueLabel.text = val.ToString();
	}
	
	private void setlimitBreakCardSkillValue(int val) {
		skillValueLabel.text = val.ToString();
	}
	
	/// <summary>
	/// 素材カードの設定
	/// </summary>
	public void SetMaterialCard(int index, UserCard cardData) {
		// index selects a direct child of MaterialCards, so index 2 is the third slot; a null
		// cardData is passed straight to SetCardData. Nothing happens when MaterialCards is
		// unassigned.
		if (MaterialCards != null) {
			Transform tr = MaterialCards.transform.GetChild(index);
			if (tr != null) {
				// The card component may be on the slot itself or on any descendant; when none is
				// found, an error is logged and the slot is left as it was.
				CardSpriteComponent csc = tr.GetComponentInChildren<CardSpriteComponent>();
				if (csc != null) {
					csc.SetCardData(cardData);
				}
				else {
					// 下記が表示されたら、素材カード用CardSpriteのImage情報の取得に失敗しています。
					Debug.LogError("素材カード設定: CardSpriteComponentの取得に失敗しました。");
				}
			}
			else {
				// 下記が表示されたら、インデックスが存在しないものを指定しています。
				Debug.LogError("素材カード設定: 存在しないインデックスが指定されました。");
			}
		}
	}
	
	/// <summary>
	/// 素材カード全部を削除する
	/// </summary>
	public void ClearMaterialCards() {
		// Walks every direct child of MaterialCards, clears its card data and switches the slot to
		// its no-select background; slots without a CardSpriteComponent are skipped.
		Transform tr;
		CardSpriteComponent csc;
		for (int i = 0; i < MaterialCards.transform.childCount; i++) {
			tr = MaterialCards.transform.GetChild(i);
			if (tr != null) {
				csc = tr.GetComponentInChildren<CardSpriteComponent>();
				if (csc != null) {
					csc.SetCardData(null);
					csc.SetNoSelectCardbackground();
				}
			}
		}
	}
}
