using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Card detail (prefab Graphics/Card/Prefab/CardDetail), opened over a card or deck page that slid itself away:
/// the card's picture, name, level, stats, illustrator and skill. Its back button closes it and slides the page
/// of eCardListType back in.
/// </summary>
public class CardDetail : MonoBehaviour
{
	/// <summary> The list of the page that opened the detail </summary>
	public MC_CardList.CardListType eCardListType;

	/// <summary> The favourite button is shown </summary>
	public bool IsShowFavoriteButton
	{
		get { return transform.Find("FavoriteButton").gameObject.activeSelf; }
		set { transform.Find("FavoriteButton").gameObject.SetActive(value); }
	}

	/// <summary>
	/// Shows the card; isShowBackButton shows the back button (a page that slid away waits for it).
	/// </summary>
	public void ShowCardDetail(UserCard cardData, bool isShowBackButton = false)
	{
		CardSprite cardSprite = transform.Find("CardDetail_image").GetComponent<CardSprite>();
		cardSprite.SetCardData(cardData);
		cardSprite.SetCardSprite(cardData.AssetPath, cardData.AssetName, MC_Def.CardSpriteSize.Large);

		setText("CardName", cardData.Name);
		setText("Level", string.Concat(cardData.Level, "/", cardData.MaxLevel));
		setText("Cost", cardData.Cost.ToString());
		setText("ATK", cardData.Attack.ToString());
		setText("DEF", cardData.Defense.ToString());
		setText("HP", cardData.Hp.ToString());
		setText("Author", cardData.Illustrator);
		setText("SkillName", cardData.SkillName);
		setText("SkillDesc", cardData.SkillExplain);

		transform.Find("BackButton").gameObject.SetActive(isShowBackButton);
		Button backButton = transform.Find("BackButton").GetComponent<Button>();
		backButton.onClick.RemoveAllListeners();
		backButton.onClick.AddListener(onClickBackButton);
	}

	private void setText(string sLabel, string sText)
	{
		transform.Find("CardDetail_" + sLabel + "_Label").GetComponent<Text>().text = sText;
	}

	/// <summary>
	/// Back: closes the detail and slides the page that opened it back in.
	/// </summary>
	private void onClickBackButton()
	{
		gameObject.SetActive(false);
		Home cHome = GetComponentInParent<Home>();
		switch (eCardListType)
		{
			case MC_CardList.CardListType.CardLimitBreak:
			case MC_CardList.CardListType.CardLimitBreakConfirm:
			case MC_CardList.CardListType.CardLimitBreakSelect:
				cHome.GetComponentInChildren<CardLimitBreak>().SetActive(true);
				break;
			case MC_CardList.CardListType.CardStrengthen:
			case MC_CardList.CardListType.CardStrengthenConfirm:
			case MC_CardList.CardListType.CardStrengthenSelect:
				cHome.GetComponentInChildren<CardMix>().SetActive(true);
				break;
			case MC_CardList.CardListType.CardPower:
			case MC_CardList.CardListType.CardPowerConfirm:
			case MC_CardList.CardListType.CardPowerSelect:
				cHome.GetComponentInChildren<CardPower>().SetActive(true);
				break;
			case MC_CardList.CardListType.EditDeck:
			case MC_CardList.CardListType.EditDeckMulti:
			case MC_CardList.CardListType.EditDeckSelect:
				cHome.GetComponentInChildren<DeckEdit>().SetActive(true);
				break;
			case MC_CardList.CardListType.DeckSelect:
				cHome.GetComponentInChildren<DeckSelect>().SetActive(true);
				break;
		}
	}
}
