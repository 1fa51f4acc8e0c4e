/*
 * Values 0 to 10 parallel CardSortType, but Id here is 11, not 12.
 */
using System;

public enum CardViewLabelType
{
	None,
	Attack,
	Defense,
	HP,
	Strengthen,
	Cost,
	Rarity,
	Favorite,
	GotDate,
	Level,
	BookId,
	Id,
	Name,
	Type,
}
