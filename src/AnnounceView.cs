/*
 * Declares a view component that adds nothing beyond an empty constructor.
 */
using UnityEngine;

public class AnnounceView : ArcMonoBehaviour
{
	public AnnounceView()
	{
	}
}
