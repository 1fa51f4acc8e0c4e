using UnityEngine;

/// <summary>
/// Holds the cloak sprite renderer and its matching outline renderer.
/// </summary>
public class AvatarCloakComponent : ArcMonoBehaviour
{
    public SpriteRenderer Wear_Cloak;
    public SpriteRenderer Wear_Cloak_Outline;

    // Use this for initialization
	void Start () 
    {
        
	}
	
    // Update is called once per frame
	void Update () 
    {
        
	}
}
