/*
 * Declares a component type with no members beyond ArcMonoBehaviour.
 */
using UnityEngine;

public class CardSellView : ArcMonoBehaviour
{
}
