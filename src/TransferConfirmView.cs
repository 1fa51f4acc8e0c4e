/*
 * Declares no members of its own; everything comes from ArcMonoBehaviour.
 */
using UnityEngine;

public class TransferConfirmView : ArcMonoBehaviour {
}
