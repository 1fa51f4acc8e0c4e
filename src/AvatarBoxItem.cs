/*
 * Holds an item id and a parent scene name on a game object.
 */
using UnityEngine;

public class AvatarBoxItem : MonoBehaviour {
    public int ItemId;
    public string ParentSceneName;
}
