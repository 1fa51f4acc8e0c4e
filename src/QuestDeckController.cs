/*
 * Builds the quest deck from locally stored temporary deck data, placing each card in a ten-slot
 * array at the index given by deckQueue for its DECKORDER.
 */
using UnityEngine;
using BrireFen.WebApi;

public class QuestDeckController : ArcMonoBehaviour {

	public UserCard[] UserCards { get; private set; }

	private void Awake()
	{
	}

	public void Init()
	{
	    UserCards = getDeckCards();
	}

	private int[] deckQueue = { 0, 0, 1, 2, 3, 4, 6, 7, 8, 9, 5 };

	private UserCard[] getDeckCards()
	{
		var tempDeck = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_DECK>();
		// With no data, UserCards is null, not an empty array. Slots with no matching entry stay
		// null.
		if(tempDeck == null || tempDeck.Count == 0)
			return null;
		var userCards   = new UserCard[10];

		for(var i = 0; i < tempDeck.Count; i++) {
			// Example: DECKORDER 10 maps to slot 5. Orders 0 and 1 both map to slot 0, so the
			// later entry in the list wins. An order outside 0 to 10 throws.
			userCards[deckQueue[tempDeck[i].DECKORDER]] = new UserCard(tempDeck[i]);
		}
		return userCards;
	}
}
