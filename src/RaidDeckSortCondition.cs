/*
 * Serializable raid deck card sort settings: character filter, sort type and order.
 */
using System;
using UnityEngine;


/*レイド貸与カードソートタイプ*/
[Serializable]
public class RaidDeckSortCondition
{
	public CharacterType[] CharacterTypes;
	public MC_RaidDeckSort.RaidDeckSortType SortType;
	public MC_RaidDeckSort.SortOrder Order;
}
