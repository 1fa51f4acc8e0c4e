/*
 * Holds a list of character types with a deck sort type and order, serializable for Unity.
 */
using UnityEngine;
[System.Serializable]
public class PvPDeckSortCondition
{
    public CharacterType[] CharacterTypes;
    public MC_DeckSort.DeckSortType SortType;
    public MC_DeckSort.SortOrder Order;
}
