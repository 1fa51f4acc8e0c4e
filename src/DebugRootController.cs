/*
 * Loads the asset bundle resource database once, when the debug root object starts.
 */
using UnityEngine;
using BrireFen.AssetBundleSystem;

public class DebugRootController : ArcMonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadDb();
	}

	private void Update()
	{
	}
}
