/*
 * Pairs a set of character types with a sort type and order, serializable so Unity can store it.
 */
using UnityEngine;
using UnityEngine.UI;
using static MC_DeckSort;


[System.Serializable]
public class DeckSortCondition
{
    public CharacterType[] CharacterTypes;
    public DeckSortType SortType;
    public SortOrder Order;
}
